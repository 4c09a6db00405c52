using UnityEngine;

namespace Selrolor.MinisRun {
    /// <summary>
    /// The run's ability charging bar, a game view: its fill grows with the player's ability
    /// charge.
    /// </summary>
    public class AbilityChargingBar : MonoBehaviour, IAbilityChargingProgressChangedListener {
        [SerializeField] private Transform fill;

        private void Start() {
            Contexts.sharedInstance.game.CreateEntity().AddAbilityChargingProgressChangedListener(this);
        }

        public void OnAbilityChargingProgressChanged(float percentCharged, float timeLeft) {
            fill.localScale = new Vector3(percentCharged, 1f, 1f);
        }
    }
}
