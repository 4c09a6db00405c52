/*
 * Writes unscaled time into the image material's UnscaledTime every frame, so its shader keeps
 * animating when the time scale is zero.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class PassUnscaledTimeToShader : MonoBehaviour
    {
        public Image Image;

        private void Update()
        {
            Image.material.SetFloat("UnscaledTime", Time.unscaledTime);
        }
    }
}
