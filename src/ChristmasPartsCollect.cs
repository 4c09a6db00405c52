/*
 * Drives a spawned Christmas part: it destroys itself after 20 seconds of accumulated frame time,
 * and once the tutorial is over, a trigger contact from a layer-8 object sets the saved flag
 * matching the clone name of parts 1 to 4 and sets the Animator's isGet flag.
 */
using UnityEngine;
using Mideno.Common.UI;

public class ChristmasPartsCollect : MonoBehaviour
{
    float time;
    private void OnDisable()
    {
    }
    void Update()
    {
        time += Time.deltaTime;
        if (time > 20)
        {
            Destroy(gameObject);
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (TTCR_Tutorial.isTutorialOver)
        {
            Debug.Log(other.name);
            if (other.gameObject.layer == 8)
            {
                // Only names with the (Clone) suffix match, while the animation flag is set
                // regardless.
                if (gameObject.name == "ChristmasPart1(Clone)")
                {
                    MidenoUserPrefs.SetInt("Christmas_pics1", 1);
                }
                if (gameObject.name == "ChristmasPart2(Clone)")
                {
                    MidenoUserPrefs.SetInt("Christmas_pics2", 1);
                }
                if (gameObject.name == "ChristmasPart3(Clone)")
                {
                    MidenoUserPrefs.SetInt("Christmas_pics3", 1);
                }
                if (gameObject.name == "ChristmasPart4(Clone)")
                {
                    MidenoUserPrefs.SetInt("Christmas_pics4", 1);
                }
                gameObject.GetComponent<Animator>().SetBool("isGet", true);
            }
        }

    }
}
