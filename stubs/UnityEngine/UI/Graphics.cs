// Plain stand-in of the Unity engine (written from the callers in src/): UnityEngine.UI graphics, Graphic, MaskableGraphic, Image, RawImage and Text, which hold their values.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        static Material s_DefaultMaterial;

        [SerializeField]
        Color m_Color = Color.white;
        [SerializeField]
        Material m_Material;

        public virtual Color color
        {
            get => m_Color;
            set => m_Color = value;
        }

        // Without a material of its own the graphic uses the shared default UI material.
        public virtual Material material
        {
            get => m_Material != null ? m_Material : s_DefaultMaterial ?? (s_DefaultMaterial = new Material("Default UI Material"));
            set => m_Material = value;
        }

        public RectTransform rectTransform => (RectTransform)transform;
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        [SerializeField]
        Sprite m_Sprite;
        [SerializeField]
        float m_FillAmount = 1f;

        public Sprite sprite
        {
            get => m_Sprite;
            set => m_Sprite = value;
        }

        public float fillAmount
        {
            get => m_FillAmount;
            set => m_FillAmount = Mathf.Clamp01(value);
        }

        // The size of the sprite in pixels.
        public void SetNativeSize()
        {
            if (m_Sprite != null)
                rectTransform.sizeDelta = m_Sprite.rect.size;
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField]
        Texture m_Texture;

        public Texture texture
        {
            get => m_Texture;
            set => m_Texture = value;
        }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField]
        string m_Text = "";

        public string text
        {
            get => m_Text;
            set => m_Text = value ?? "";
        }
    }
}
