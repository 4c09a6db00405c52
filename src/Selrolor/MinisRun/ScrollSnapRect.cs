using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Horizontal paging of the children of content, one page per width of this rect: page i is
    /// shown when content sits at -i widths. It jumps to a page or glides to one.
    /// </summary>
    public class ScrollSnapRect : MonoBehaviour
    {
        [SerializeField]
        private RectTransform content;
        /// <summary>
        /// How fast the glide closes in on its page, per second of unscaled time.
        /// </summary>
        [SerializeField]
        private float lerpSpeed = 10f;

        private int pageCount;
        private float pageWidth;
        private bool lerping;
        private Vector2 lerpTarget;

        /// <summary>
        /// Reads the page count and width again; call it after pages are added or the layout
        /// changed.
        /// </summary>
        public void Init()
        {
            pageCount = 0;
            for (int i = 0; i < content.childCount; i++)
            {
                if (content.GetChild(i).gameObject.activeSelf)
                {
                    pageCount++;
                }
            }
            pageWidth = ((RectTransform) transform).rect.width;
            lerping = false;
        }

        public void SetPage(int page)
        {
            lerping = false;
            content.anchoredPosition = GetPagePosition(page);
        }

        public void LerpToPage(int page)
        {
            lerpTarget = GetPagePosition(page);
            lerping = true;
        }

        public void NextScreen()
        {
            LerpToPage(GetNearestPage() + 1);
        }

        public int GetNearestPage()
        {
            if (pageCount == 0 || pageWidth <= 0f)
            {
                return 0;
            }
            return Mathf.Clamp(Mathf.RoundToInt(-content.anchoredPosition.x / pageWidth), 0, pageCount - 1);
        }

        /// <summary>
        /// Scales each page by its distance from the view: maxScale in the middle, down to
        /// minScale one page away and beyond.
        /// </summary>
        public void ScaleOthers(float maxScale, float minScale)
        {
            if (pageWidth <= 0f)
            {
                return;
            }

            float position = -content.anchoredPosition.x / pageWidth;
            for (int i = 0; i < content.childCount; i++)
            {
                float scale = Mathf.Lerp(maxScale, minScale, Mathf.Abs(position - i));
                content.GetChild(i).localScale = new Vector3(scale, scale, 1f);
            }
        }

        private Vector2 GetPagePosition(int page)
        {
            page = Mathf.Clamp(page, 0, Mathf.Max(0, pageCount - 1));
            return new Vector2(-page * pageWidth, content.anchoredPosition.y);
        }

        private void Update()
        {
            if (!lerping)
            {
                return;
            }

            content.anchoredPosition = Vector2.Lerp(content.anchoredPosition, lerpTarget, lerpSpeed * Time.unscaledDeltaTime);
            if ((content.anchoredPosition - lerpTarget).sqrMagnitude < 0.25f)
            {
                content.anchoredPosition = lerpTarget;
                lerping = false;
            }
        }
    }
}
