using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// While enabled, pulses the object's scale between a smaller and a larger size, on unscaled
    /// time so it also runs on a paused result screen.
    /// </summary>
    public class Resizer : MonoBehaviour
    {
        [SerializeField]
        private Vector3 minScale = Vector3.one * 0.38f;
        [SerializeField]
        private Vector3 maxScale = Vector3.one * 0.42f;
        /// <summary>
        /// Seconds for one pulse, from small to large and back.
        /// </summary>
        [SerializeField]
        private float period = 1f;

        private float time;

        private void OnEnable()
        {
            time = 0f;
        }

        private void Update()
        {
            time += Time.unscaledDeltaTime;
            float t = Mathf.Abs(Mathf.Sin(Mathf.PI * time / period));
            transform.localScale = Vector3.Lerp(minScale, maxScale, t);
        }
    }
}
