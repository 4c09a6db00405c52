/*
 * Static helpers for daily limits and shop data, kept in PlayerPrefs and the shared Entitas state.
 * A daily race counter resets itself when the stored day differs from today and ignores writes
 * until the tutorial is over, and the race chest is offered while the counter is under ten. The
 * in-app purchase list joins the balancing shop map with store prices and pack contents from the
 * ad SDK entity. Lookups by product id search a freshly built copy of that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALVATOR.O7ADSDK;
using Selrolor.MinisRun;
using UnityEngine;

public class TTCR_Util
{
    const string LastDayStr = "util_lastDay";
    const string DailyRaceCountStr = "util_dailyRaceCount";
    const string ThreeMoreDaliyMission = "ThreeMoreDaliyMissionDateTime";

    public static ScreenId activeScreen;

    public static DateTime MoreDailyMissionDateTime
    {
        get
        {
            // Saved with DateTime.ToString and read back with DateTime.Parse; when nothing is
            // saved, the default is the current time minus two days.
            var value = PlayerPrefs.GetString(ThreeMoreDaliyMission, DateTime.Now.Subtract(TimeSpan.FromDays(2)).ToString());
            return DateTime.Parse(value);
        }
        set
        {
            PlayerPrefs.SetString(ThreeMoreDaliyMission, value.ToString());
        }
    }

    public static int DailyRaceCount
    {
        get
        {
            // Reading has a side effect: the first read on a new day stores today and zeroes the
            // count, so a count left from yesterday is never returned.
            if (MidenoUtil.GetToday() != lastDay)
            {
                lastDay = MidenoUtil.GetToday();
                PlayerPrefs.SetInt(DailyRaceCountStr, 0);
            }
            return PlayerPrefs.GetInt(DailyRaceCountStr);
        }
        set
        {
            // Writes before the tutorial is over, at fewer than six endless runs, are dropped
            // silently and the count stays as it was.
            if (TTCR_Tutorial.isTutorialOver)
            {
                PlayerPrefs.SetInt(DailyRaceCountStr, value);
            }
        }
    }

    public static bool IsFreeVideoChestValid
    {
        get
        {
            var sdkEntity = MidenoUtil.instance._stateContext.valvaTorEntity;
            if (sdkEntity == null)
            {
                // Without the SDK entity the chest is unavailable.
                return false;
            }
            O7ADRewardAdManager rewardAdManger = sdkEntity.valvaTorRewardedAdManager.Manager;
            // Both the entity's fetched flag and the manager's own loaded check must hold.
            return sdkEntity.isValvaTorRewardAdFetched && rewardAdManger.IsVideoLoaded();
        }
    }

    public static bool IsRaceChestValid()
    {
        // Nine races today still allow the chest; the tenth makes it unavailable until the count
        // resets on a new day.
        return DailyRaceCount < 10;
    }

    private static int lastDay
    {
        // Defaults to 0 when never stored, so the first DailyRaceCount read compares today against
        // 0.
        get { return PlayerPrefs.GetInt(LastDayStr, 0); }
        set { PlayerPrefs.SetInt(LastDayStr, value); }
    }

    public static bool IsProduceIdValid(string ProduceID)
    {
        if (MidenoUtil.instance._stateContext.valvaTorEntity == null)
        {
            return false;
        }
        // Builds the full product list on each call and is valid only if a matching product id is
        // found there.
        return GetIapDataByProduceId(ProduceID).HasValue;
    }

    public static IAPsData? GetIapDataByProduceId(string ProduceId)
    {
        List<IAPsData> iaps = CreateResponseDataList();
        foreach (var data in iaps)
        {
            if (data.ProductId.Equals(ProduceId))
            {
                // The first match wins; the result is null when no entry has this id, including
                // when the list is empty.
                return data;
            }
        }
        return null;
    }

    public static List<IAPsData> CreateResponseDataList()
    {
        StateContext _state = MidenoUtil.instance._stateContext;
        List<IAPsData> iapsList = new List<IAPsData>();
        ShopIAPsBalancingDataComponent item = _state.balancingDataEntity.shopIAPsBalancingData;
        Dictionary<string, string> priceInfos = null;
        if (_state.valvaTorEntity != null && _state.valvaTorEntity.valvaTorIapItemPriceData != null && _state.valvaTorEntity.valvaTorIapItemPriceData.pricesDictionary != null)
        {
            priceInfos = _state.valvaTorEntity.valvaTorIapItemPriceData.pricesDictionary;
        }
        var entrys = item.Map.ToList();
        foreach (var entry in entrys)
        {
            string price = "---";
            // Only balancing entries with a store price are added, and entries without one are
            // left out of the list.
            if (priceInfos != null && priceInfos.ContainsKey(entry.Value.Productid))
            {
                price = priceInfos[entry.Value.Productid];

                // The balancing amount is the fallback, and a matching SDK pack's diamonds reward
                // replaces it, with the last one winning if there are several; 100 in the
                // balancing data with a pack giving 120 diamonds yields 120.
                int amount = entry.Value.Amount[0];
                if (_state.valvaTorEntity != null && _state.valvaTorEntity.hasValvaTorIapuPacks && _state.valvaTorEntity.valvaTorIapuPacks.iapPacks != null)
                {
                    IapPacks iaps = _state.valvaTorEntity.valvaTorIapuPacks.iapPacks.Find((iap) => { return iap.id.Equals(entry.Value.Productid); });

                    if (iaps != null)
                    {
                        foreach (var reward in iaps.items)
                        {
                            if (reward.name.Equals("diamonds"))
                            {
                                amount = (int)reward.amount;
                            }
                        }
                    }
                }
                iapsList.Add(
                    new IAPsData
                    {
                        Id = entry.Value.ID,
                        Name = entry.Value.Name,
                        Amount = amount,
                        Price = price,
                        Image = entry.Value.Image,
                        ProductId = entry.Value.Productid,
                    }
                );
            }
        }
        return iapsList;
    }
}
