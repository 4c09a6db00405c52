/*
 * Holds one reward entry parsed from the event JSON: an amount, a type and an item name.
 */
using Mideno.Common;
using Mideno.Common.UI;
using System;
using UnityEngine;

public class MidenoChristmasCollectionData
{
    protected bool BError { get; set; }

    public int TargetGoal { get; set; }

    public const string NewCharKey = "sr-c-sck";

    public const string NewCharRewardKey = "sr-c-scak";

    public string RewardItems { get; set; }//奖励类型

    public int RateToPos { get; set; }

    public int count { get; set; }//奖励数量

    public string ItemName { get; set; }//奖励物品名称

    public MidenoChristmasCollectionData(JSONNode raw)
    {
        BError = false;
        try
        {
            // Fields are read in order. A non-numeric Amount throws before Type and Item are
            // assigned, which leaves both null and sets BError.
            count =int.Parse( raw["Amount"].Value);
            RewardItems = raw["Type"].Value;
            ItemName = raw["Item"].Value;
        }
        catch
        {

            JKDebug.LogError(raw.ToString() + "MidenoNewCharacterMissionData  ERROR!", true);
            BError = true;
        }
    }
    /// <summary>
    /// Reports whether the constructor parsed its node without an exception.
    /// </summary>
    public bool Use()
    {
        if (BError)
        {
            return false;
        }
        return true;
    }

}
