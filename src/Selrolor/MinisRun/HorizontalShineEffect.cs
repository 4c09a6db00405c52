/*
 * Plays a one-shot shine on a UI image. It swaps in the shine material and raises that material's
 * UnscaledTime from 0 to its _Amplitude over the given duration, in unscaled time, then swaps the
 * normal material back in.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class HorizontalShineEffect : MonoBehaviour
    {
        [SerializeField] private Image _image;
        [SerializeField] private Material _normalMaterial;
        [SerializeField] private Material _shineMaterial;

        private float _time;

        public void Show(float duration)
        {
            StartCoroutine(ShowCoroutine(duration));
        }

        private IEnumerator ShowCoroutine(float duration)
        {
            _image.material = _shineMaterial;
            _time = 0f;
            var amplutide = _image.material.GetFloat("_Amplitude");

            while (_time < duration)
            {
                _time += Time.unscaledDeltaTime;
                // Example: with duration 2 and _Amplitude 4, the value written after 0.5 s is 0.5
                // / 2 · 4 = 1.
                _image.material.SetFloat("UnscaledTime", _time / duration * amplutide);
                yield return null;
            }

            _image.material = _normalMaterial;
        }
    }
}
