/*
 * Loads the Christmas collection event from activity 103's JSON. LoadChristmasMissionData reads
 * MaxGoal and turns each element of Data into a MidenoChristmasCollectionData, which it appends to
 * midenoChristmasCollectCusumeData, and then sets dataReady and the UI global flag. Loading only
 * appends, so callers clear that list before calling Init again. Any exception while loading goes
 * to DataNoReady, which drops both flags.
 */
using Mideno.Common;
using Mideno.Common.UI;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton holding the event configuration parsed from activity 103 and the readiness flag
/// mirrored into MidenoUIGlobal.
/// </summary>
public class ChristmasData : MidenoSingleton<ChristmasData>, IMidenoData
{
    public bool dataReady = false;

    public bool DataReady { get { return dataReady; } }

    public bool Bactivity { get; protected set; }

    protected List<IMidenoData> jinkedatas = new List<IMidenoData>();

    public List<MidenoChristmasCollectionData> midenoChristmasCollectCusumeData = new List<MidenoChristmasCollectionData>();

    public int maxGoal { get; set; }

    private bool bLoad;
    private bool bHaveReward;

    /// <summary>
    /// Returns false until the data has loaded. Otherwise it rescans jinkedatas through LoadReward,
    /// so the answer reflects the entries present at call time.
    /// </summary>
    public bool HaveReward()
    {
        if (!DataReady)
        {
            return false;
        }
        LoadReward();
        return bHaveReward;
    }

    protected void DataNoReady()
    {
        dataReady = false;
        MidenoUIGlobal.ChristmasData = false;
    }

    public void Init()
    {
        LoadChristmasMissionData();
    }

    /// <summary>
    /// Stops at the first entry that reports a reward, and an empty list leaves bHaveReward false.
    /// </summary>
    public void LoadReward()
    {
        bHaveReward = false;
        for (int i = 0; i < jinkedatas.Count; i++)
        {
            if (jinkedatas[i].HaveReward()==true)
            {
                bHaveReward = true;
                break;
            }
        }
    }

    public void LoadChristmasMissionData()
    {
        try
        {
            MidenoUserActivityManageAbstract.ActivityInfo activity = GlobalCenterData.Instance.GetActivity(103);
            Debug.Log(GlobalCenterData.Instance.GetActivity(103).dataJson);
            I2.Loc.SimpleJSON.JSONNode activityData = activity.dataJson;
            maxGoal = int.Parse(activityData["MaxGoal"].Value);

            I2.Loc.SimpleJSON.JSONNode dates = activityData["Data"];
            // The Data node is turned into text and parsed again to move it from the
            // I2.Loc.SimpleJSON node type to the unqualified JSONNode type that EnsureJsonArray
            // takes.
            JSONArray Datas = MidenoSimpleJsonUtils.EnsureJsonArray(JSONNode.Parse(dates.ToString()));
            foreach (JSONNode raw in Datas)
            {                
                MidenoChristmasCollectionData midenoNewCharacterMissionData = new MidenoChristmasCollectionData(raw);
                midenoChristmasCollectCusumeData.Add(midenoNewCharacterMissionData);
            }
            dataReady = true;
            MidenoUIGlobal.ChristmasData = true;
        }
        catch
        {
            // Entries appended before the failing one stay in the list. dataReady goes false, so
            // ChristmasMod treats the event as unavailable.
            Debug.LogError("dataError");
            DataNoReady();
        }
    }
}
