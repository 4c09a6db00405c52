/*
 * Drives the Christmas event button. Start resets the event progress kept in MidenoUserPrefs when
 * the day changes, reloads ChristmasData, and derives the claimable reward count from four picture
 * flags. It shows a badge when the claimable count exceeds the claimed count. Clicking the button
 * builds a ChristmasView panel under ScreenLayer and fills its photo wall, progress slider and
 * reward slots from the same prefs. The static haveChristmas flag is set on open and cleared by
 * the view's close button, and while it is set Update keeps the currency panel and banner hidden.
 */
using Mideno.Common;
using Mideno.Common.UI;
using Selrolor.MinisRun;
using System;
using UnityEngine;
using UnityEngine.UI;
public class ChristmasMod : MonoBehaviour
{
    ChristmasView m_christmasUI;
    #region 资料
    /// <summary>
    /// Number of non-zero picture flags; setPhotoWallState sets it and setCollectProcess shows it
    /// on the slider.
    /// </summary>
    private float process;
    private int CanGetRewardCount;
    /// <summary>
    /// Flags read from the Christmas_pics prefs in Start, where any non-zero value counts as a
    /// collected picture.
    /// </summary>
    private int Pics1;
    private int Pics2;
    private int Pics3;
    private int Pics4;

    const string Christmas_pics1 = "Christmas_pics1";
    const string Christmas_pics2 = "Christmas_pics2";
    const string Christmas_pics3 = "Christmas_pics3";
    const string Christmas_pics4 = "Christmas_pics4";
    const string getChristmasRewardCount = "getChristmasRewardCount";
    const string Christmas_canGetRewardCount = "Christmas_canGetRewardCount";



    /// <summary>
    /// Cached claimed and claimable counts. The claimable copy is read only in Start and is not
    /// refreshed when the button is clicked.
    /// </summary>
    private int getChristmasRewardCount_number;
    private int Christmas_canGetRewardCount_number;

    GameObject CurrencyAndExperienceScreen;
    #endregion

    public static bool haveChristmas = false;

    #region Start

    GameObject screenLayer;
    /// <summary>
    /// ScreenLayer child count taken in Start. It goes up by one when the panel opens, and the view
    /// takes one off when the panel closes.
    /// </summary>
    public static int ScreenLayerchildCount;
    private void Start()
    {
        

        screenLayer = GameObject.Find("ScreenLayer");        
        ScreenLayerchildCount = screenLayer.transform.childCount;

        // Only the day of month is stored. The reset runs when nothing is stored yet or today's
        // day number differs from the stored one, and it zeroes all six event prefs.
        if ((JKSaveUserPrefs.Instance.GetInt("LastDayDate", 0) == 0) ||
            (JKSaveUserPrefs.Instance.GetInt("LastDayDate", 0) != System.DateTime.Now.Day))
        {
            JKSaveUserPrefs.Instance.SetInt("LastDayDate", System.DateTime.Now.Day);
            MidenoUserPrefs.SetInt(Christmas_pics1, 0);
            MidenoUserPrefs.SetInt(Christmas_pics2, 0);
            MidenoUserPrefs.SetInt(Christmas_pics3, 0);
            MidenoUserPrefs.SetInt(Christmas_pics4, 0);
            MidenoUserPrefs.SetInt(getChristmasRewardCount, 0);
            MidenoUserPrefs.SetInt(Christmas_canGetRewardCount, 0);
        }
        Pics1 = MidenoUserPrefs.GetInt(Christmas_pics1);
        Pics2 = MidenoUserPrefs.GetInt(Christmas_pics2);
        Pics3 = MidenoUserPrefs.GetInt(Christmas_pics3);
        Pics4 = MidenoUserPrefs.GetInt(Christmas_pics4);

        // Cleared first because loading appends to this list; without the clear, each Start would
        // duplicate the reward entries.
        MidenoSingleton<ChristmasData>.Instance.midenoChristmasCollectCusumeData.Clear();
        MidenoSingleton<ChristmasData>.Instance.Init();
        // Must run after Pics1–Pics4 are read, because it saves their non-zero count as the
        // claimable count.
        refreshNotificationState();


        getChristmasRewardCount_number = MidenoUserPrefs.GetInt(getChristmasRewardCount);
        Christmas_canGetRewardCount_number = MidenoUserPrefs.GetInt(Christmas_canGetRewardCount);

        // The button removes its own object when the event data failed to load or the tutorial is
        // not over.
        if (!(MidenoSingleton<ChristmasData>.Instance.dataReady) || (!TTCR_Tutorial.isTutorialOver))
        {
            Debug.LogError("ChristmasData Error");
            Destroy(gameObject);
        }

        GetComponent<Button>().onClick.AddListener(() =>
        {
            // The claimed count is re-read here because comfirmReward may have raised it since
            // Start.
            getChristmasRewardCount_number = MidenoUserPrefs.GetInt(getChristmasRewardCount);

            m_christmasUI = new ChristmasView(GameObject.Find("ScreenLayer"));
            haveChristmas = true;
            AndroidManager.Instance.ActivityCall("ShowBanner", false);
            ScreenLayerchildCount++;
            
            // The currency screen's first child is cached so Update can keep hiding it while
            // haveChristmas is true.
            GameObject temp = GameObject.Find("CurrencyAndExperienceScreen(Clone)").transform.GetChild(0).gameObject;
            CurrencyAndExperienceScreen = temp;
            m_christmasUI.setMaxGoal(MidenoSingleton<ChristmasData>.Instance.maxGoal);
            MidenoUIGlobal.EntertheHelloween = true;
            // Order matters: setPhotoWallState computes process, and setCollectProcess then writes
            // it to the slider.
            setPhotoWallState();
            setCollectProcess();
            setReward();

            // The confirm button is offered only while a claimable reward is still unclaimed, for
            // example claimable 3 and claimed 1.
            if(Christmas_canGetRewardCount_number > getChristmasRewardCount_number)
            {
                m_christmasUI.setComfirmBtnState(true);
            }
            else
            {
                m_christmasUI.setComfirmBtnState(false);
            }
        });

        // Child 0 of the button serves as the badge. For example, it shows for claimable 2 and
        // claimed 0, and hides for claimable 2 and claimed 2.
        if (Christmas_canGetRewardCount_number> getChristmasRewardCount_number)
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
    #endregion

    /// <summary>
    /// Counts the non-zero picture flags and saves the result as Christmas_canGetRewardCount, so
    /// flags 1,0,1,1 save 3.
    /// </summary>
    private void refreshNotificationState()
    {
        CanGetRewardCount = 0;
        if (Pics1 !=0)
        {
            CanGetRewardCount++;
        }
        if (Pics2 != 0)
        {
            CanGetRewardCount++;
        }
        if (Pics3 !=0)
        {
            CanGetRewardCount++;
        }
        if (Pics4 !=0)
        {
            CanGetRewardCount++;
        }
        MidenoUserPrefs.SetInt(Christmas_canGetRewardCount, CanGetRewardCount);
    }

    /// <summary>
    /// Activates the 1-based photo wall slot for each non-zero flag and recounts process. For
    /// example, flags 1,0,1,0 show slots 1 and 3 and give process 2.
    /// </summary>
    private void setPhotoWallState()
    {
        CanGetRewardCount = 0;
        process = 0;
        if (Pics1 !=0)
        {
            m_christmasUI.setPhotoWallActive(1);
            process++;
            CanGetRewardCount++;
        }
        if (Pics2 !=0)
        {
            m_christmasUI.setPhotoWallActive(2);
            process++;
            CanGetRewardCount++;

        }
        if (Pics3 !=0)
        {
            m_christmasUI.setPhotoWallActive(3);
            process++;
            CanGetRewardCount++;
        }
        if (Pics4 !=0)
        {
            m_christmasUI.setPhotoWallActive(4);
            process++;
            CanGetRewardCount++;
        }
    }

    private void setCollectProcess()
    {        
        m_christmasUI.setProcess(process);
    }

    /// <summary>
    /// The sprites come from the ChristmasView component on this button object, which is passed on
    /// to setRewardIcon.
    /// </summary>
    private void setReward()
    {
        ChristmasView view = gameObject.GetComponent<ChristmasView>();
        int _Christmas_canGetRewardCount_number = MidenoUserPrefs.GetInt(Christmas_canGetRewardCount);
        int _getChristmasRewardCount_number = MidenoUserPrefs.GetInt(getChristmasRewardCount);

        for (int i = 0; i < MidenoSingleton<ChristmasData>.Instance.midenoChristmasCollectCusumeData.Count; i++)
        {
            // A Type string other than the four chest names leaves that slot's icons unchanged.
            if (MidenoSingleton<ChristmasData>.Instance.midenoChristmasCollectCusumeData[i].RewardItems == "chest_Common")
            {
                m_christmasUI.setRewardIcon(ChristmasView.rewardType.Common, i, view);
            }
            if (MidenoSingleton<ChristmasData>.Instance.midenoChristmasCollectCusumeData[i].RewardItems == "chest_Rare")
            {
                m_christmasUI.setRewardIcon(ChristmasView.rewardType.Rare, i, view);
            }
            if (MidenoSingleton<ChristmasData>.Instance.midenoChristmasCollectCusumeData[i].RewardItems == "chest_Epic")
            {
                m_christmasUI.setRewardIcon(ChristmasView.rewardType.Epic, i, view);
            }
            if (MidenoSingleton<ChristmasData>.Instance.midenoChristmasCollectCusumeData[i].RewardItems == "chest_Legendary")
            {
                m_christmasUI.setRewardIcon(ChristmasView.rewardType.Legendary, i, view);
            }
            // States are applied in the order close, current, open, so the last one that matches
            // wins. With claimable 3 and claimed 1, slot 0 is open, slots 1 and 2 are current and
            // slot 3 is closed.
            m_christmasUI.setRewardState(i, "close");
            if (i < _Christmas_canGetRewardCount_number)
            {
                m_christmasUI.setRewardState(i, "current");
            }
            if( i < _getChristmasRewardCount_number)
            {
                m_christmasUI.setRewardState(i, "open");
            }
        }
    }

    void Update()
    {
        // Pressing Q writes all four picture flags as 1 and the claimable count as 4. setReward
        // reads these values directly, and the Pics fields pick them up at the next Start.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            MidenoUserPrefs.SetInt(Christmas_pics1, 1);
            MidenoUserPrefs.SetInt(Christmas_pics2, 1);
            MidenoUserPrefs.SetInt(Christmas_pics3, 1);
            MidenoUserPrefs.SetInt(Christmas_pics4, 1);
            MidenoUserPrefs.SetInt(Christmas_canGetRewardCount, 4);
        }
        // Repeated every frame while the panel is open, so the currency panel and banner stay
        // hidden.
        if(haveChristmas)
        {
            CurrencyAndExperienceScreen.SetActive(false);
            AndroidManager.Instance.ActivityCall("ShowBanner", false);
        }
    }
}
