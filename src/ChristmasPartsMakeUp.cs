/*
 * Each time this object's local x has grown by more than 20 since the last mark, and once the
 * tutorial is over with ChristmasData set, it swaps the second-to-last child of the object named
 * Pool for a randomly chosen Christmas part, if that child's collectible is enabled. The part
 * takes that child's local position and the child is hidden, as are the third-to-last and last
 * children when their collectibles are enabled. Any exception, such as a missing Pool or too few
 * children, is swallowed.
 */
using UnityEngine;
using Selrolor.MinisRun;
public class ChristmasPartsMakeUp : MonoBehaviour
{
    float startPosX;
    float duringLength;
    private Vector3 targetTrandform;
    private Transform poolTransform;
    private GameObject ChristmasPart;
    void Start()
    {
        startPosX = gameObject.transform.localPosition.x;
    }

    void Update()
    {
        if (TTCR_Tutorial.isTutorialOver && MidenoUIGlobal.ChristmasData)
        {

            duringLength = gameObject.transform.localPosition.x - startPosX;
            if (duringLength > 20)
            {
                // The mark resets before the attempt, so a failed or skipped swap waits for
                // another 20 units.
                startPosX = gameObject.transform.localPosition.x;
                Debug.LogError("MakeUp");
                int count;
                try
                {
                    count = GameObject.Find("Pool").transform.childCount;
                    // count is read before the new part is added as the last child of Pool, so
                    // count - 1 and count - 3 still name the children that were there before it.
                    GameObject g = GameObject.Find("Pool").transform.GetChild(count - 2).gameObject;
                    if (g.GetComponent<LevelElement>().Data.Collectible.IsEnabled)
                    {
                        this.targetTrandform = g.transform.localPosition;
                        // The int overload excludes 100, so values 1 to 24 pick part 1, and 25 to
                        // 49, 50 to 74 and 75 to 99 pick parts 2 to 4.
                        int randomNum = Random.Range(1, 100);
                        if (randomNum < 25)
                        {
                            ChristmasPart = Instantiate(Resources.Load("LevelElements/ChristmasPart1"), GameObject.Find("Pool").transform) as GameObject;
                        }
                        else if (randomNum < 50)
                        {
                            ChristmasPart = Instantiate(Resources.Load("LevelElements/ChristmasPart2"), GameObject.Find("Pool").transform) as GameObject;
                        }
                        else if (randomNum < 75)
                        {
                            ChristmasPart = Instantiate(Resources.Load("LevelElements/ChristmasPart3"), GameObject.Find("Pool").transform) as GameObject;
                        }
                        else
                        {
                            ChristmasPart = Instantiate(Resources.Load("LevelElements/ChristmasPart4"), GameObject.Find("Pool").transform) as GameObject;
                        }
                        if (GameObject.Find("Pool").transform.GetChild(count - 3).GetComponent<LevelElement>().Data.Collectible.IsEnabled)
                        {
                            GameObject.Find("Pool").transform.GetChild(count - 3).gameObject.SetActive(false);
                        }
                        if (GameObject.Find("Pool").transform.GetChild(count - 1).GetComponent<LevelElement>().Data.Collectible.IsEnabled)
                        {
                            GameObject.Find("Pool").transform.GetChild(count - 1).gameObject.SetActive(false);
                        }
                        g.SetActive(false);
                        ChristmasPart.transform.localPosition = targetTrandform;
                    }
                }
                catch
                {
                }

            }
        }
    }
}
