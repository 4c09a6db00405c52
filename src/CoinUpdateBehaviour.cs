/*
 * Shows the coin total in a TextMeshPro label and subscribes to coin changes through a listener
 * entity created in Start. Each change rewrites the text, and a gain of more than 50 since the
 * previous update briefly pops the label's parent up in scale.
 */
using DG.Tweening;
using TMPro;
using Selrolor.MinisRun;
using UnityEngine;

public class CoinUpdateBehaviour : MonoBehaviour, ICoinListener
{
    private const string COINS_FORMAT = "{0}";
    private const int BIG_COINS_AMOUNT = 50;

    private Transform partToAnimate = null;
    private TextMeshProUGUI coins;
    private int lastCoins;
    private Tween jumpTweener;

    void Start()
    {
        coins = GetComponent<TextMeshProUGUI>();
        partToAnimate = coins.transform.parent;
        Contexts.sharedInstance.game.CreateEntity().AddCoinsListener(this);
        // lastCoins also starts at 0, so the label and the gain baseline agree before the first
        // change arrives.
        coins.text = 0.ToString();
    }
    public void CoinsChanged(int newScore)
    {
        coins.text = NumbersHelper.GetNumberSplitedBySpaces(newScore);
        
        // The difference is taken against the previous update, not the starting total. For
        // example, going from 100 to 160 gives 60 and pulses; going from 100 to 150 gives exactly
        // 50 and does not.
        if (newScore - lastCoins > BIG_COINS_AMOUNT)
        {
            // A pulse that is still playing is restarted rather than stacked, so the scale never
            // compounds past 1.3.
            if (jumpTweener != null && jumpTweener.IsPlaying())
                jumpTweener.Restart();
            else
                jumpTweener = partToAnimate.DOScale(1.3f, 0.1f).SetLoops(2, LoopType.Yoyo);
        }

        lastCoins = newScore;
    }
}
