// Plain stand-in of the Unity engine (written from the callers in src/): UnityEngine.UI layout, LayoutElement, the vertical layout group and LayoutRebuilder.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // A size below zero is not set, as in Unity.
    public class LayoutElement : UIBehaviour
    {
        [SerializeField]
        bool m_IgnoreLayout;
        [SerializeField]
        float m_MinWidth = -1f;
        [SerializeField]
        float m_MinHeight = -1f;
        [SerializeField]
        float m_PreferredWidth = -1f;
        [SerializeField]
        float m_PreferredHeight = -1f;
        [SerializeField]
        float m_FlexibleWidth = -1f;
        [SerializeField]
        float m_FlexibleHeight = -1f;

        public bool ignoreLayout { get => m_IgnoreLayout; set => m_IgnoreLayout = value; }
        public float minWidth { get => m_MinWidth; set => m_MinWidth = value; }
        public float minHeight { get => m_MinHeight; set => m_MinHeight = value; }
        public float preferredWidth { get => m_PreferredWidth; set => m_PreferredWidth = value; }
        public float preferredHeight { get => m_PreferredHeight; set => m_PreferredHeight = value; }
        public float flexibleWidth { get => m_FlexibleWidth; set => m_FlexibleWidth = value; }
        public float flexibleHeight { get => m_FlexibleHeight; set => m_FlexibleHeight = value; }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : UIBehaviour
    {
        [SerializeField]
        float m_Spacing;

        public float spacing => m_Spacing;

        internal abstract void Arrange();
    }

    // Places the active children one under the other from the top, spacing apart, centred across;
    // a child's height is its LayoutElement's preferred height when set, else its own rect's. The
    // children keep their sizes. The player loop lays out every frame, after LateUpdate.
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        internal override void Arrange()
        {
            if (!(transform is RectTransform container))
                return;
            Rect area = container.rect;
            float top = area.y + area.height;
            foreach (Transform t in container)
            {
                if (!(t is RectTransform child) || !child.gameObject.activeSelf)
                    continue;
                LayoutElement element = child.gameObject.GetComponent<LayoutElement>();
                if (element != null && element.ignoreLayout)
                    continue;
                Rect r = child.rect;
                float height = element != null && element.preferredHeight >= 0f ? element.preferredHeight : r.height;
                child.localPosition = new Vector3(area.x + area.width * 0.5f + (child.pivot.x - 0.5f) * r.width,
                    top - height * (1f - child.pivot.y), child.localPosition.z);
                top -= height + spacing;
            }
        }
    }

    public static class LayoutRebuilder
    {
        // Lays out the groups under layoutRoot, innermost first.
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            if (layoutRoot == null)
                return;
            var groups = new List<HorizontalOrVerticalLayoutGroup>(layoutRoot.gameObject.GetComponentsInChildren<HorizontalOrVerticalLayoutGroup>());
            groups.Reverse();
            foreach (HorizontalOrVerticalLayoutGroup group in groups)
                if (group.m_Live)
                    group.Arrange();
        }
    }
}
