// Plain stand-in of the Unity engine (written from the callers in src/): Canvas, CanvasGroup and RectTransformUtility.
using UnityEngine.UI;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        [SerializeField]
        Camera m_Camera;

        public Camera worldCamera => m_Camera;

        // Lays out every active layout group in the scene, innermost first.
        public static void ForceUpdateCanvases()
        {
            var groups = PlayerLoop.Live<HorizontalOrVerticalLayoutGroup>();
            groups.Reverse();
            foreach (HorizontalOrVerticalLayoutGroup group in groups)
                group.Arrange();
        }
    }

    // Plain values: Selectable reads interactable; the player reads blocksRaycasts and alpha.
    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField]
        float m_Alpha = 1f;
        [SerializeField]
        bool m_Interactable = true;
        [SerializeField]
        bool m_BlocksRaycasts = true;

        public float alpha
        {
            get => m_Alpha;
            set => m_Alpha = Mathf.Clamp01(value);
        }

        public bool interactable
        {
            get => m_Interactable;
            set => m_Interactable = value;
        }

        public bool blocksRaycasts
        {
            get => m_BlocksRaycasts;
            set => m_BlocksRaycasts = value;
        }
    }

    public static class RectTransformUtility
    {
        // For a screen-space canvas, where world units are screen pixels; rotation is ignored.
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            Rect r = rect.rect;
            Vector3 min = rect.TransformPoint(new Vector3(r.x, r.y, 0f));
            Vector3 max = rect.TransformPoint(new Vector3(r.x + r.width, r.y + r.height, 0f));
            return screenPoint.x >= Mathf.Min(min.x, max.x) && screenPoint.x <= Mathf.Max(min.x, max.x)
                && screenPoint.y >= Mathf.Min(min.y, max.y) && screenPoint.y <= Mathf.Max(min.y, max.y);
        }
    }
}
