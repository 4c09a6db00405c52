/*
 * Copies the reminder rows into a new list on the balancing entity, once, at initialize; a second
 * Initialize returns when the component exists.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Loads the back-to-game reminders as a list in sheet order.
    /// </summary>
    public class BalancingDataLocalNotificationsSystem : IInitializeSystem
    {
        readonly StateContext stateContext;

        public const string BALANCING_DATA_PATH = "BalancingData/LocalNotificationsBalancing";

        public BalancingDataLocalNotificationsSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            if (balancingEntity.hasLocalNotificationBalancingData)
                return;

            var balancing = Resources.Load(BALANCING_DATA_PATH) as LocalNotificationsBalancing;
            // The List constructor copies the array's elements into a new list, so adding or
            // removing entries leaves the asset's array as it is.
            balancingEntity.AddLocalNotificationBalancingData(new List<LocalNotificationsBalancingData>(balancing.DataArray));
        }
    }
}
