/*
 * Mirrors each score change into a TextMeshPro label, formatted with the current culture's digit
 * grouping.
 */
using TMPro;
using Selrolor.MinisRun;
using UnityEngine;

public class ScoreUpdateBehaviour : MonoBehaviour, IScoreListener
{
    private TextMeshProUGUI score;
    
    void Start()
    {
        score = GetComponent<TextMeshProUGUI>();
        Contexts.sharedInstance.game.CreateEntity().AddScoreListener(this);
    }
    public void ScoreChanged(int newScore)
    {
        score.text = newScore.ToString("N0");
    }
}
