/*
 * Each frame, maps this transform's x scale to the image material's UnscaledTime, so a shader can
 * react to how far the object sits between MinScale and MaxScale.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class PassScaleToShader : MonoBehaviour
    {
        public float MinScale = 1f, MaxScale = 1.05f;

        [SerializeField] private Image Image;
        [SerializeField] private Transform ScaleHolder;
        [SerializeField] [Range(0f, 1f)] private float MaxValue = 0.25f;

        public void Init()
        {
            Image = GetComponent<Image>();
            ScaleHolder = GetComponent<Transform>();
            MaxValue = 0.25f;
        }

        private void Update()
        {
            if (Image != null)
            {
                // Example: MinScale 1, MaxScale 1.05, scale 1.025 normalizes to 0.5, and 0.25 ·
                // 0.5 · 0.5 = 0.0625 is written. The value never exceeds half of MaxValue.
                Image.material.SetFloat("UnscaledTime", MaxValue * 0.5f * NormalizeScale(ScaleHolder.localScale.x));
            }
        }
        
        private float NormalizeScale(float scale)
        {
            if (scale <= MinScale)
            {
                return 0f;
            }
            else if (scale >= MaxScale)
            {
                return 1f;
            }
            else
            {
                return (scale - MinScale) / (MaxScale - MinScale);
            }
        }
    }
}
