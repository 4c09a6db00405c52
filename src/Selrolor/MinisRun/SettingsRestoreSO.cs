/*
 * Holds default values for restoring the player after a death, kept in a ScriptableObject asset.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "SettingsRestoreSO", menuName = "SO/SettingsRestoreSO")]
    public class SettingsRestoreSO : ScriptableObject
    {
        public float DistanceToSlideDeath = 4f;
        public float DyingAnimLength_Normal = 1f;
        public float DyingAnimLength_Ability = 2f;
        public float RestoreSlowDownFactor = 0.8f;
        /// <summary>
        /// The defaults give an offset range of 1 to 2.5.
        /// </summary>
        public float JumpOverBodyMinOffset = 1f;
        public float JumpOverBodyMaxOffset = 2.5f;
        public int RestoreAvailableRunNumber = 2;
    }
}
