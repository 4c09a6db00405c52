using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Lays the children of this object out in a row, one viewport width apart, so that each
    /// child fills a page of the snapping scroll whatever the screen's width.
    /// </summary>
    public class HorizontalLayoutSpacer : MonoBehaviour
    {
        [SerializeField]
        private RectTransform viewport;

        private float spacing;

        /// <summary>
        /// Takes the viewport's current width as the distance between children.
        /// </summary>
        public void AdjustSpacing()
        {
            spacing = viewport.rect.width;
            LayOut();
        }

        private void LateUpdate()
        {
            LayOut();
        }

        private void LayOut()
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                RectTransform child = transform.GetChild(i) as RectTransform;
                if (child != null)
                {
                    child.anchoredPosition = new Vector2(i * spacing, child.anchoredPosition.y);
                }
            }
        }
    }
}
