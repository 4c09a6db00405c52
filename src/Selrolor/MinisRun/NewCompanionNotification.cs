/*
 * Shows a companion badge only when the entity carries a new-companions-unlocked response with at
 * least one id. A null entity, a missing component, or a null or empty list all hide it, and no
 * upgrade check is made, unlike for characters.
 */
using UnityEngine;

namespace Selrolor.MinisRun {
    public class NewCompanionNotification : Notification {
        public override void SetData(UIEntity parameters) {
            if (null == parameters) {
                HideNotification();
                return;
            }

            if (!parameters.hasUINewCompanionsUnlockedResponse) {
                HideNotification();
                return;
            }

            var unlockedIds = parameters.uINewCompanionsUnlockedResponse.Unlocks.UnlockedIds;
            var unlockPossible = null != unlockedIds && 
                                 unlockedIds.Count > 0;

            if (unlockPossible) {
                ShowNotification();
            } else {
                HideNotification();
            }
        }
    }
}
