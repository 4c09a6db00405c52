/*
 * Wraps the parallax component of a land preview background; SetData switches parallax off
 * whatever isLocked is, and SetParallax is the only way to turn it on.
 */
using I2.Loc;
using I2.Loc.SimpleJSON;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class LPBackgroundEntry : MonoBehaviour
    {
        [SerializeField]
        private ParallaxBehaviour parallaxBehaviour;

        public void SetData(bool isLocked)
        {
            SetParallax(false);
        }

        public void SetParallax(bool turnOn)
        {
            parallaxBehaviour.enabled = turnOn;
        }
    }
}
