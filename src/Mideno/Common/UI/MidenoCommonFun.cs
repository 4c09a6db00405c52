using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mideno.Common.UI
{
    public static class MidenoCommonFun
    {
        /// <summary>
        /// Parses a config name such as "Coins" regardless of case; an unknown or missing name
        /// throws, which the data parsers catch.
        /// </summary>
        public static MidenoPurchaseType GetPurchaseType(string purchase)
        {
            return (MidenoPurchaseType)Enum.Parse(typeof(MidenoPurchaseType), purchase.Trim(), true);
        }

        public static string GetPurchaseChinaText(MidenoPurchaseType purchase)
        {
            switch (purchase)
            {
                case MidenoPurchaseType.Coins:
                    return "金币";
                case MidenoPurchaseType.Diamonds:
                    return "钻石";
                case MidenoPurchaseType.FoodPotionEnergy:
                    return "食物药水";
                case MidenoPurchaseType.FoodPotionMax:
                    return "最大药水";
                default:
                    return "门票";
            }
        }

        /// <summary>
        /// Adds count copies of the prefab at path + prefabName under parent; a missing prefab gives
        /// an empty list.
        /// </summary>
        public static List<GameObject> InistanceObject(string path, string prefabName, GameObject parent, int count)
        {
            var list = new List<GameObject>();
            GameObject prefab = Resources.Load<GameObject>(path + prefabName);
            if (prefab == null)
            {
                JKDebug.LogError("InistanceObject: no prefab " + path + prefabName, true);
                return list;
            }
            for (int i = 0; i < count; i++)
            {
                GameObject item = (GameObject)GameObject.Instantiate(prefab);
                item.transform.SetParent(parent.transform, false);
                list.Add(item);
            }
            return list;
        }
    }
}
