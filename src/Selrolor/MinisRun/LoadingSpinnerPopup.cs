using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Spinner shown while a purchase or a service call is pending; while it is active the screen
    /// below counts as not focused.
    /// </summary>
    public class LoadingSpinnerPopup : BaseDialog
    {
        [SerializeField]
        private Transform spinner;
        /// <summary>
        /// Degrees per second, on unscaled time so the spinner turns while the game is paused.
        /// </summary>
        [SerializeField]
        private float rotationSpeed = 360f;

        public override ScreenId Id => ScreenId.LoadingSpinnerPopup;

        private void Update()
        {
            Vector3 angles = spinner.localEulerAngles;
            spinner.localEulerAngles = new Vector3(angles.x, angles.y, angles.z - rotationSpeed * Time.unscaledDeltaTime);
        }
    }
}
