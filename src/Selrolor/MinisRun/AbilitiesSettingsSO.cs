/*
 * Editor-created asset grouping tuning values for four abilities, each in its own serializable
 * nested class so Unity shows it as a separate section.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "AbilitiesSettingsSO", menuName = "SO/AbilitiesSettings")]
    public class AbilitiesSettingsSO : ScriptableObject
    {
        /// <summary>
        /// Agent shooting values: speed, range and the name of the element it shoots.
        /// </summary>
        [System.Serializable]
        public class AgentSettings
        {
            public float shootingSpeed;
            public string shootingElementName;
            public float shootingRange;
        }

        /// <summary>
        /// Shield range and offset plus magnet force, reach and minimum radius; MagnetoSettings
        /// repeats the same three magnet fields.
        /// </summary>
        [System.Serializable]
        public class SupermanSettings
        {
            [Header("Shield")]
            public float ShieldRange;
            public float ShieldOffset;
            [Header("Magnet")]
            public float MagnetForce, MagnetDistance, MagnetMinRadius;
        }
        
        [System.Serializable]
        public class SurferSettings
        {
            /// <summary>
            /// Two collider size and offset pairs, one for the slide animation and one for the
            /// default, plus top and bottom limits for flying.
            /// </summary>
            [Header("Collider Size For Slide Animation")]
            public Vector2 SlideAnimationColliderSize;
            public Vector2 SlideColliderOffset;
            [Header("Collider Size For Default Animation")]
            public Vector2 DefaultAnimationColliderSize;
            public Vector2 DefaultColliderOffset;
            [Header("Flying boundaries")]
            public float topLimit;
            public float bottomLimit;
        }
        
        [System.Serializable]
        public class MagnetoSettings
        {
            [Header("Magnet")]
            public float MagnetForce, MagnetDistance, MagnetMinRadius;
        }

        /// <summary>
        /// Unity serializes these public fields, so their values come from the asset, not from
        /// code.
        /// </summary>
        public AgentSettings Agent;
        public SupermanSettings Superman;
        public SurferSettings Surfer;
        public MagnetoSettings Magneto;
    }
}
