/*
 * Builds and updates the progress bar for the new-character collect activity. Start loads
 * milestones through the NewCharacterCollectMissionData singleton, sets the slider from saved
 * progress, spawns one reward marker per milestone and counts the milestones that progress has
 * reached. refreshButtonActive then marks each marker as claimed, claimable or locked and shows
 * either the claim button or the go button. MidenoUserPrefs holds the state: CharCollectProcess
 * stores progress and UserGetRewardCount stores the number of rewards claimed. ComFirmReward
 * grants the next reward, increments that count and refreshes the display.
 */
using Mideno.Common.UI;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class collectprocess : MonoBehaviour
{
    private Slider progressbar;
    private int UserCollectProgress;
    private int goalTarget;
    public Button getReward;
    private int Rewardcount;
    private int UserGetRewardCount;
    private string Reward;
    /// <summary>
    /// Reached milestones in data order. ComFirmReward indexes this list by the claimed count.
    /// </summary>
    private List<MidenoNewCharacterCollectMissionData> rewardType = new List<MidenoNewCharacterCollectMissionData>();
    public Button goButton;

    // Start is called before the first frame update
    void Start()
    {

        Rewardcount = 0;         //當前可獲得的獎勵
        MidenoUIGlobal.EntertheHelloween = true;
        // The list is emptied before Init because each parse appends to it.
        MidenoSingleton<NewCharacterCollectMissionData>.Instance.midenoNewCharacterCollectCusumeData.Clear();
        if (MidenoSingleton<NewCharacterCollectMissionData>.Instance.midenoNewCharacterCollectCusumeData != null) {

            MidenoSingleton<NewCharacterCollectMissionData>.Instance.midenoNewCharacterCollectCusumeData.Clear();
        }
        
        // Without activity info nothing is loaded or drawn, and progressbar stays unassigned.
        if (GlobalCenterData.Instance.activityInfo != null)
        {
            MidenoSingleton<NewCharacterCollectMissionData>.Instance.Init();   //加载数据
            UserGetRewardCount = MidenoUserPrefs.GetInt("UserGetRewardCount", 0); //當前已獲得
            progressbar = gameObject.GetComponent<Slider>(); //信息条
            goalTarget = MidenoSingleton<NewCharacterCollectMissionData>.Instance.maxGoal;  //目标
            setProgress();
            setRewardCount(UserCollectProgress);
            refreshButtonActive();
        }
    }

    //設置進度條
    void setProgress()
    {
        UserCollectProgress = MidenoUserPrefs.GetInt("CharCollectProcess", 0);
        progressbar.maxValue = goalTarget;
        progressbar.value = UserCollectProgress;
    }

    //設置按鈕可不可點
    void setButtonActive(Button btn, bool active)
    {
        btn.gameObject.SetActive(active);
    }

    //刷新按鈕
    void refreshButtonActive()
    {
        UserGetRewardCount = MidenoUserPrefs.GetInt("UserGetRewardCount", 0);
        GameObject.Find("newCharacterButton").GetComponent<newCharacterMissionState>().getRewardCount = UserGetRewardCount;
        if (UserGetRewardCount != 0)
        {
            // Child i of the second child is the marker for milestone i, counting from 1, and
            // child 0 is not treated as a marker. Example: with 2 claimed and markers at children
            // 1 to 4, children 1 and 2 open and children 3 and 4 close.
            for (int i = 1; i < transform.GetChild(1).childCount; i++)
            {
                if (i <= UserGetRewardCount)
                {
                    transform.GetChild(1).GetChild(i).GetComponent<setReward>().setOpenState();
                }
                else
                {
                    transform.GetChild(1).GetChild(i).GetComponent<setReward>().setCloseState();
                }
            }
        }

        // Once every milestone is claimed, both buttons, newCharacterButton and this bar's parent
        // are hidden.
        if ( UserGetRewardCount >= MidenoSingleton<NewCharacterCollectMissionData>.Instance.midenoNewCharacterCollectCusumeData.Count)
        {
            setButtonActive(getReward, false);
            setButtonActive(goButton, false);
            GameObject.Find("newCharacterButton").gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
        }
        else if (UserGetRewardCount < Rewardcount)
        {
            // Claimable markers follow the claimed ones. With 1 claimed and 3 reached, i runs 0 to
            // 1, so children 2 and 3 get the halo.
            for (int i = 0; i < Rewardcount-UserGetRewardCount; i++)
            {
                transform.GetChild(1).GetChild(UserGetRewardCount + 1+i).GetComponent<setReward>().setHaloState();
                setButtonActive(getReward, true);
                setButtonActive(goButton, false);
                MidenoUserPrefs.SetBool("cangetreward", true);
            }
        }
        else
        {
            setButtonActive(getReward, false);
            setButtonActive(goButton, true);
            MidenoUserPrefs.SetBool("cangetreward", false);
        }
    }

    //設置獎勵數量
    void setRewardCount(int userProgress)
    {
        foreach(MidenoNewCharacterCollectMissionData data in MidenoSingleton<NewCharacterCollectMissionData>.Instance.midenoNewCharacterCollectCusumeData)
        {
            setRewardPos(data.RateToPos,data.TargetGoal, data.RewardItems);
            Debug.Log(data.RewardItems);
            // Milestones are counted in list order. With progress 50 and targets 20, 40 and 60,
            // Rewardcount becomes 2.
            if (userProgress>= data.TargetGoal)
            {
                Rewardcount++;
                rewardType.Add(data);
            }
        }
    }

    public void ComFirmReward()
    {
        // The saved claimed count is the index of the next reward, so rewardType must be in the
        // same order as the markers.
        MidenoNewCharacterCollectMissionData csvData = rewardType[MidenoUserPrefs.GetInt("UserGetRewardCount", 0)];

        // RewardItems selects the grant path. A name starting with chest in any case grants a
        // chest by index, newCharacter grants a fixed character item with Index 7, and anything
        // else grants a grid reward sized by count.
        if (!csvData.RewardItems.StartsWith("chest", StringComparison.CurrentCultureIgnoreCase) && csvData.RewardItems!= "newCharacter")
        {
            ChestRewardData? rewardData =  MidenoUtil.instance.GetGridRewardData(csvData.RewardItems, csvData.count);
            MidenoUtil.instance.GiveChestReward(rewardData.Value);
        }
        else if (csvData.RewardItems== "newCharacter")
        {
            ChestRewardData rewardData = new ChestRewardData();
            rewardData.AmountMax = 1;
            rewardData.AmountMin = 1;
            rewardData.Probability = 100;
            rewardData.Group = GroupType.Parts;
            rewardData.Type = ItemType.Character;
            rewardData.Index = 7;
            rewardData.Rarity = MidenoUtil.instance.GetRarityByCharactorId(rewardData.Index);
            MidenoUtil.instance.GiveChestReward(rewardData);
        }
        else
        {
            int rewardIndex = MidenoUtil.instance.GetChestRewardIndex(csvData.RewardItems);
            MidenoUtil.instance.GiveChestReward(rewardIndex);
        }


        // Adds one to the value cached by refreshButtonActive, which then re-reads the new count
        // and updates the markers and buttons.
        MidenoUserPrefs.SetInt("UserGetRewardCount", UserGetRewardCount + 1);
        refreshButtonActive();
    }

    void setRewardPos(int rate,int targetGoal,string rewardItems)
    {
        GameObject temp = Instantiate(Resources.Load("Reward"), gameObject.transform.GetChild(1)) as GameObject;
        // Markers are spaced 6 units per rate step at a fixed y of 10, so rate 10 gives x = 60.
        temp.GetComponent<RectTransform>().anchoredPosition = new Vector2(rate * 6, 10);
        setReward setR = temp.GetComponent<setReward>();
        setR.goal = targetGoal;
        setR.Items = rewardItems;
        setR.setCloseState();
    }

}
