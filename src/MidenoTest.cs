using System.Collections.Generic;
using UnityEngine;
using Selrolor.MinisRun;
public class MidenoTest : MonoBehaviour {


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Debug builds only: pressing Q grants one chest holding a character, a companion, hard
        // currency and soft currency at once.
        if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.Q))
        {
            // Every entry has equal min and max amounts and probability 100, so each reward is
            // granted with a fixed amount.
            List<ChestRewardData> chestRewardDatas = new List<ChestRewardData>();
            ChestRewardData data;
            data = new ChestRewardData();
            data.AmountMin = 10;
            data.AmountMax = 10;
            data.Probability = 100;
            data.Group = GroupType.Parts;
            data.Type = ItemType.Character;
            data.Index = 6;
             data.Rarity = MidenoUtil.instance.GetRarityByCharactorId(data.Index);
            chestRewardDatas.Add(data);
            data = new ChestRewardData();
            data.AmountMin = 1;
            data.AmountMax = 1;
            data.Probability = 100;
            data.Group = GroupType.Parts;
            data.Type = ItemType.Companion;
            data.Index = 3;
            data.Rarity = MidenoUtil.instance.GetRarityByCompanionId(data.Index);
            chestRewardDatas.Add(data);
            data = new ChestRewardData();
            data.AmountMax = 10000;
            data.AmountMin =10000;
            data.Probability = 100;
            data.Group = GroupType.HC;
            data.Type = ItemType.Currency;
            data.Index = 1;
            data.Rarity = Rarity.None; ;
            chestRewardDatas.Add(data);
           
            data = new ChestRewardData();
            data.AmountMax = 10000;
            data.AmountMin = 10000;
            data.Probability = 100;
            data.Group =GroupType.SC;
            data.Type =ItemType.Currency;
            data.Index = 0;
            data.Rarity = Rarity.None; ;
            chestRewardDatas.Add(data);
            // The list overload wraps all four entries in one chest built from gacha map entry 0.
            MidenoUtil.instance.GiveChestReward(chestRewardDatas);
        }
    }
}
