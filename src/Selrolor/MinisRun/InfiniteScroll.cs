using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Makes a vertical list scroll without end: an element that scrolls more than half the list's
    /// length away from the middle of the viewport moves to the other end of the list.
    /// </summary>
    public class InfiniteScroll : MonoBehaviour
    {
        [SerializeField]
        private RectTransform content;
        [SerializeField]
        private float elementHeight = 100f;

        /// <summary>
        /// Raised with each element that was moved to the other end.
        /// </summary>
        public event Action<Transform> OnElementMovedInList;

        private void LateUpdate()
        {
            int count = content.childCount;
            float length = count * elementHeight;
            for (int i = 0; i < count; i++)
            {
                Transform element = content.GetChild(i);
                // Position of the element relative to the middle of the viewport, which holds the
                // content.
                float y = content.localPosition.y + element.localPosition.y;
                float shift = 0f;
                if (y > length / 2f)
                {
                    shift = -length;
                }
                else if (y < -length / 2f)
                {
                    shift = length;
                }

                if (shift != 0f)
                {
                    element.localPosition += Vector3.up * shift;
                    if (OnElementMovedInList != null)
                    {
                        OnElementMovedInList(element);
                    }
                }
            }
        }
    }
}
