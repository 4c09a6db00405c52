using UnityEngine;

namespace Selrolor.SpineHelper
{
    /// <summary>
    /// Fits a UI Spine character to the rect it stands in: nativeSize is the character's height in
    /// skeleton units, and the object is scaled so that this height fills its parent's rect.
    /// Callers size that rect from nativeSize.
    /// </summary>
    public class UISpineSizeController : MonoBehaviour
    {
        public float nativeSize = 500f;

        private void LateUpdate()
        {
            RectTransform parent = transform.parent as RectTransform;
            if (parent == null || nativeSize <= 0f)
            {
                return;
            }

            float scale = parent.rect.height / nativeSize;
            transform.localScale = new Vector3(scale, scale, 1f);
        }
    }
}
