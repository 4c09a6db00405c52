/*
 * Shows a character badge when the entity reports newly unlocked characters, or when any
 * character's next upgrade exists and the owned parts cover its cost. Both checks run, and the
 * badge is hidden only when neither holds.
 */
using UnityEngine;

namespace Selrolor.MinisRun {
    public class NewCharacterNotification : Notification {
        public override void SetData(UIEntity parameters) {
            var newUnlockPossible = IsNewPossible(parameters);
            var upgradePossible = IsUpgradePossible(parameters);

            if (newUnlockPossible || upgradePossible) {
                ShowNotification();
            } else {
                HideNotification();
            }
        }

        // new
        bool IsNewPossible(UIEntity parameters) {
            if (null == parameters)
                return false;

            if (!parameters.hasUINewCharactersUnlockedResponse)
                return false;

            // A null or empty id list counts as nothing new.
            return parameters.uINewCharactersUnlockedResponse.Unlocks.UnlockedIds != null &&
                   parameters.uINewCharactersUnlockedResponse.Unlocks.UnlockedIds.Count > 0;
        }

        // upgrade
        bool IsUpgradePossible(UIEntity parameters) {
            if (null == parameters) {
                return false;
            }

            if (!parameters.hasUICharListResponse) {
                return false;
            }

            var charDatas = parameters.uICharListResponse.CharDataList;

            // Stops at the first qualifying character; an empty list returns false.
            foreach (var charData in charDatas) {
                var ownedParts = charData.OwnedParts;
                var requiredCost = charData.GetNextUpgradeCostParts();
                // !(owned < required) means owned >= required, so exactly enough parts counts: 10
                // owned against a cost of 10 is true.
                var upgradeAvailable = charData.IsNextUpgradeAvailable() &&
                                       !(ownedParts < requiredCost);
                
                if (upgradeAvailable) {
                    return true;
                }
            }

            return false;
        }
    }
}
