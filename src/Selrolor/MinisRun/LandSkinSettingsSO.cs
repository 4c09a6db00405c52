/*
 * Asset holding front, middle and back layer transforms for a land skin.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "LandSkinSettingsSO", menuName = "SO/LandSkinSettingsSO")]
    public class LandSkinSettingsSO : ScriptableObject
    {
        public Transform FrontLayer;
        public Transform MiddleLayer;
        public Transform BackLayer;
    }
}
