using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// While enabled, bobs the object up and down around the position it had when enabled, on
    /// unscaled time; disabling puts it back there.
    /// </summary>
    public class Positioner : MonoBehaviour
    {
        [SerializeField]
        private float amplitude = 10f;
        /// <summary>
        /// Seconds for one bob, up and back down.
        /// </summary>
        [SerializeField]
        private float period = 1f;

        private Vector3 startPosition;
        private float time;

        private void OnEnable()
        {
            startPosition = transform.localPosition;
            time = 0f;
        }

        private void OnDisable()
        {
            transform.localPosition = startPosition;
        }

        private void Update()
        {
            time += Time.unscaledDeltaTime;
            float offset = amplitude * Mathf.Abs(Mathf.Sin(Mathf.PI * time / period));
            transform.localPosition = startPosition + Vector3.up * offset;
        }
    }
}
