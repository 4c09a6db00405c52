/*
 * Builds and updates the Christmas panel from the "Christmas" prefab and grants its rewards. The
 * constructor instantiates the panel under a given parent and wires the close and confirm buttons,
 * and ChristmasMod then fills the slider, photo wall and reward slots through the setters. Reward
 * slots follow two MidenoUserPrefs values: the claimed count (getChristmasRewardCount) and the
 * claimable count (Christmas_canGetRewardCount). Confirm clicks go to the ChristmasView on the
 * object named ChristmasBtn, whose inspector sprites and badge child are the ones used. Each call
 * to comfirmReward raises the claimed count by one slot.
 */
using DG.Tweening;
using Mideno.Common;
using Mideno.Common.UI;
using Selrolor.MinisRun;
using UnityEngine;
using UnityEngine.UI;

public class ChristmasView : MonoBehaviour
{
    /// <summary>
    /// Chest tier; ChristmasMod maps the chest_Common through chest_Legendary Type strings onto
    /// these values.
    /// </summary>
    public enum rewardType
    {
        Common,
        Rare,
        Epic,
        Legendary
    }
    private GameObject ChristmasGobj;
    private string ChristmasPrefabName = "Christmas";
    private string ChristmasRewardItemPrefab= string.Empty;
    private Transform pnl_transfrom;
    Transform ComfirmBtn;
    private string Item;
    private int Count;

    Transform RewardController_transform;

    /// <summary>
    /// Inspector sprites. In each tier array, index 0 is the icon shown in the close and current
    /// states and index 1 is the icon shown in the open state.
    /// </summary>
    public Sprite halo;
    public Sprite[] CommonTypeIcon = new Sprite[2];
    public Sprite[] RareTypeIcon = new Sprite[2];
    public Sprite[] EpicTypeIcon = new Sprite[2];
    public Sprite[] LegendaryTypeIcon = new Sprite[2];
    public ChristmasView (GameObject parent)
    {
        int currentReward = MidenoUserPrefs.GetInt("getChristmasRewardCount" ,0);
        int canGetReward = MidenoUserPrefs.GetInt("Christmas_canGetRewardCount", 0);


        // The clone hangs under parent, and its child 0 is the panel that every lookup below
        // starts from.
        ChristmasGobj = Instantiate(Resources.Load(ChristmasPrefabName), parent.transform) as GameObject;
        pnl_transfrom = ChristmasGobj.transform.GetChild(0);

        // Closing undoes what opening set: it clears haveChristmas, reshows the currency panel and
        // banner, lowers the layer count and destroys the panel by its clone name.
        pnl_transfrom.Find("Close_btn").GetComponent<Button>().onClick.AddListener(() =>
        {
            ChristmasMod.haveChristmas = false;
            GameObject.Find("CurrencyAndExperienceScreen(Clone)").transform.GetChild(0).gameObject.SetActive(true);
            ChristmasMod.ScreenLayerchildCount--;
            AndroidManager.Instance.ActivityCall("ShowBanner", true);
            Destroy(GameObject.Find("Christmas(Clone)")); 
            MidenoUIGlobal.EntertheHelloween = false;
        });

        // The rewardController under the panel's fifth child is cached for setRewardIcon.
        // setRewardState instead finds its controller by a path through CollectProcess.
        RewardController_transform = pnl_transfrom.GetChild(4).Find("rewardController");

        

        // Forwarded to the component on ChristmasBtn, so comfirmReward's transform lookups reach
        // that object's badge.
        pnl_transfrom.Find("Comfirm_btn").GetComponent<Button>().onClick.AddListener(() => {
            GameObject.Find("ChristmasBtn").GetComponent<ChristmasView>().comfirmReward();
        });

        ComfirmBtn = pnl_transfrom.Find("Comfirm_btn");
    }

    public void setComfirmBtnState(bool active)
    {
        ComfirmBtn.gameObject.SetActive(active);
    }

    /// <summary>
    /// Sets the progress slider's range, and setProcess later sets its value; for example, max 4
    /// and value 2 fill half the slider.
    /// </summary>
    public void setMaxGoal(int maxgoal)
    {
        pnl_transfrom.transform.Find("CollectProcess").GetComponent<Slider>().maxValue = maxgoal;
    }

    public void setProcess(float process)
    {
        pnl_transfrom.transform.Find("CollectProcess").GetComponent<Slider>().value = process;
    }

    public void setRewardItem(string ItemName,int ItemCount)
    {
        Item = ItemName;
        Count = ItemCount;
    }

    /// <summary>
    /// index is 1-based, so slot 1 activates PhotoWall child 0.
    /// </summary>
    public void setPhotoWallActive(int index)
    {
        Transform photowall_transform = pnl_transfrom.transform.Find("PhotoWall");
        photowall_transform.GetChild(index - 1).gameObject.SetActive(true);
    }

    /// <summary>
    /// Fills the children of slot index: 0 gets the halo, 1 and 2 get the tier's two icons, and 3
    /// gets a label of (index+1)/4. The sprites are taken from the view argument, not from this
    /// instance.
    /// </summary>
    public void setRewardIcon(rewardType type ,int index ,ChristmasView view)
    {
        switch(type)
        {
            case rewardType.Common:
                RewardController_transform.GetChild(index).GetChild(0).GetComponent<Image>().sprite = view.halo;
                RewardController_transform.GetChild(index).GetChild(1).GetComponent<Image>().sprite = view.CommonTypeIcon[0];
                RewardController_transform.GetChild(index).GetChild(2).GetComponent<Image>().sprite = view.CommonTypeIcon[1];
                RewardController_transform.GetChild(index).GetChild(3).GetComponent<Text>().text = (index+1).ToString() + "/4";
                break;

            case rewardType.Rare:
                RewardController_transform.GetChild(index).GetChild(0).GetComponent<Image>().sprite = view.halo;
                RewardController_transform.GetChild(index).GetChild(1).GetComponent<Image>().sprite = view.RareTypeIcon[0];
                RewardController_transform.GetChild(index).GetChild(2).GetComponent<Image>().sprite = view.RareTypeIcon[1];
                RewardController_transform.GetChild(index).GetChild(3).GetComponent<Text>().text = (index+1).ToString() + "/4";
                break;


            case rewardType.Epic:
                RewardController_transform.GetChild(index).GetChild(0).GetComponent<Image>().sprite = view.halo;
                RewardController_transform.GetChild(index).GetChild(1).GetComponent<Image>().sprite = view.EpicTypeIcon[0];
                RewardController_transform.GetChild(index).GetChild(2).GetComponent<Image>().sprite = view.EpicTypeIcon[1];
                RewardController_transform.GetChild(index).GetChild(3).GetComponent<Text>().text = (index+1).ToString() + "/4";
                break;

            case rewardType.Legendary:
                RewardController_transform.GetChild(index).GetChild(0).GetComponent<Image>().sprite = view.halo;
                RewardController_transform.GetChild(index).GetChild(1).GetComponent<Image>().sprite = view.LegendaryTypeIcon[0];
                RewardController_transform.GetChild(index).GetChild(2).GetComponent<Image>().sprite = view.LegendaryTypeIcon[1];
                RewardController_transform.GetChild(index).GetChild(3).GetComponent<Text>().text = (index+1).ToString() + "/4";
                break;
        }
    }

    public void comfirmReward()
    {
        int index;
        Debug.LogError("Comfirm!");
        // The claimed count is both the slot to open and the data entry to grant, so it must stay
        // below both the entry count and the slot count.
        index = MidenoUserPrefs.GetInt("getChristmasRewardCount");
        GameObject.Find("ChristmasBtn").GetComponent<ChristmasView>().setRewardState(index, "open");
        MidenoChristmasCollectionData midenoChristmasCollection = MidenoSingleton<ChristmasData>.Instance.midenoChristmasCollectCusumeData[MidenoUserPrefs.GetInt("getChristmasRewardCount")];
        // Only entries whose Item neither starts with chest (in any case) nor equals newCharacter
        // are granted here. Type picks chest level 1 to 4, and any other Type grants nothing.
        if (!midenoChristmasCollection.ItemName.StartsWith("chest", System.StringComparison.CurrentCultureIgnoreCase)
            && midenoChristmasCollection.ItemName != "newCharacter")
        {
            if (midenoChristmasCollection.RewardItems == "chest_Common")
            {
                ChestRewardData? _chest = MidenoUtil.instance.GetGridRewardData(midenoChristmasCollection.ItemName, midenoChristmasCollection.count);
                MidenoUtil.instance.GiveChestReward(_chest.Value, 1, ChestType.Shop);
            }
            if (midenoChristmasCollection.RewardItems == "chest_Rare")
            {
                ChestRewardData? _chest = MidenoUtil.instance.GetGridRewardData(midenoChristmasCollection.ItemName, midenoChristmasCollection.count);
                MidenoUtil.instance.GiveChestReward(_chest.Value, 2, ChestType.Shop);
            }
            if (midenoChristmasCollection.RewardItems == "chest_Epic")
            {
                ChestRewardData? _chest = MidenoUtil.instance.GetGridRewardData(midenoChristmasCollection.ItemName, midenoChristmasCollection.count);
                MidenoUtil.instance.GiveChestReward(_chest.Value, 3, ChestType.Shop);
            }
            if (midenoChristmasCollection.RewardItems == "chest_Legendary")
            {
                ChestRewardData? _chest = MidenoUtil.instance.GetGridRewardData(midenoChristmasCollection.ItemName, midenoChristmasCollection.count);
                MidenoUtil.instance.GiveChestReward(_chest.Value, 4, ChestType.Shop);
            }
        }
        
        // Moves past the slot just opened. Claimed 1 with claimable 3 gives index 2, which becomes
        // current. Claimed 2 gives index 3, which hides the confirm button and the badge.
        index++;
        if (index<4 &&index< MidenoUserPrefs.GetInt("Christmas_canGetRewardCount"))
        {
            setRewardState(index, "current");
        }
        // Reached either the last of four slots or the claimable limit, so confirmation is no
        // longer offered.
        if (index ==4 || index>=MidenoUserPrefs.GetInt("Christmas_canGetRewardCount"))
        {
            MidenoUserPrefs.SetInt("getChristmasRewardCount", index);
            GameObject.Find("Christmas(Clone)").transform.GetChild(0).Find("Comfirm_btn").gameObject.SetActive(false);
            transform.GetChild(0).gameObject.SetActive(false);
        }
        // The new claimed count is saved on every click, so each click grants exactly one slot.
        MidenoUserPrefs.SetInt("getChristmasRewardCount", index);
    }



    /// <summary>
    /// Finds the controller by path on every call, so the Christmas(Clone) panel must exist. An
    /// unknown state string changes nothing.
    /// </summary>
    public void setRewardState(int index ,string state)
    {
        Transform controller = GameObject.Find("Christmas(Clone)").transform.GetChild(0).Find("CollectProcess").Find("rewardController");
        int Christmas_canGetRewardCount_number = MidenoUserPrefs.GetInt("Christmas_canGetRewardCount");
        switch (state)
        {
            // A closed slot shows only its first icon and a label of claimable/(index+1); for
            // example, claimable 2 at slot 3 reads 2/4.
            case "close":
                controller.GetChild(index).GetChild(0).gameObject.SetActive(false);
                controller.GetChild(index).GetChild(1).gameObject.SetActive(true);
                controller.GetChild(index).GetChild(2).gameObject.SetActive(false);
                controller.GetChild(index).GetChild(3).gameObject.GetComponent<Text>().text = Christmas_canGetRewardCount_number.ToString() + "/" + (index + 1).ToString();
                break;
            // An open slot shows only its second icon and a full label such as 2/2.
            case "open":
                controller.GetChild(index).GetChild(0).gameObject.SetActive(false);
                controller.GetChild(index).GetChild(1).gameObject.SetActive(false);
                controller.GetChild(index).GetChild(2).gameObject.SetActive(true);
                controller.GetChild(index).GetChild(3).gameObject.GetComponent<Text>().text = (index + 1).ToString() + "/" + (index + 1).ToString();
                break;
            // A current slot adds the halo to the first icon and shows a full label.
            case "current":
                controller.GetChild(index).GetChild(0).gameObject.SetActive(true);
                controller.GetChild(index).GetChild(1).gameObject.SetActive(true);
                controller.GetChild(index).GetChild(2).gameObject.SetActive(false);
                controller.GetChild(index).GetChild(3).gameObject.GetComponent<Text>().text = (index + 1).ToString() + "/" + (index + 1).ToString();
                break;
        }
    }

    /// <summary>
    /// Destroys the panel instance that the constructor created.
    /// </summary>
    public void DesTroyChristmas()
    {
        Destroy(ChristmasGobj);
    }


}
