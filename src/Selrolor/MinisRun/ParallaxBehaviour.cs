using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Parallax of a land preview: while enabled, its back, middle and front layers shift with the
    /// pointer's offset from the screen centre, each by its modifier from the level preview
    /// settings. Disabling puts the layers back.
    /// </summary>
    public class ParallaxBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Back, middle and front, in the order of SettingsLevelPreviewScreenSO.ParallaxLayersModifier.
        /// </summary>
        [SerializeField]
        private List<RectTransform> layers;

        private Vector2[] startPositions;

        private void OnEnable()
        {
            startPositions = new Vector2[layers.Count];
            for (int i = 0; i < layers.Count; i++)
            {
                startPositions[i] = layers[i].anchoredPosition;
            }
        }

        private void OnDisable()
        {
            for (int i = 0; i < layers.Count; i++)
            {
                layers[i].anchoredPosition = startPositions[i];
            }
        }

        private void Update()
        {
            List<Vector2> modifiers = SettingsService.GetSetting<SettingsLevelPreviewScreenSO>().ParallaxLayersModifier;
            // -1 to 1 on each axis, 0 at the centre of the screen.
            float offsetX = Mathf.Clamp(Input.mousePosition.x / Screen.width * 2f - 1f, -1f, 1f);
            float offsetY = Mathf.Clamp(Input.mousePosition.y / Screen.height * 2f - 1f, -1f, 1f);

            for (int i = 0; i < layers.Count && i < modifiers.Count; i++)
            {
                layers[i].anchoredPosition = startPositions[i] + new Vector2(offsetX * modifiers[i].x, offsetY * modifiers[i].y);
            }
        }
    }
}
