using System;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Draws horizontal guide lines, one per layer, across the level length.
    /// </summary>
    public class GridHelper : MonoBehaviour
    {
        [SerializeField]
        private List<LayerParams> Layers;

        [Header("Parameters")]
        [SerializeField]
        public bool IsEnabled = true;
        [SerializeField]
public int levelLength = 100;


        [Serializable]
        private class LayerParams
        {
            public string Name;
            public float Height;
            public Color Color = Color.white;
        }

        private void OnDrawGizmos()
        {
            if (IsEnabled)
            {
                // The incoming gizmo colour is restored so other gizmos are not tinted.
                var initGizmosColor = Gizmos.color;

                DrawLayers();

                Gizmos.color = initGizmosColor;
            }
        }

    

        private void DrawLayers()
        {
            for (int i = 0; i < Layers.Count; i++)
            {
                Gizmos.color = Layers[i].Color;
                // Each line runs from the helper position along +x for levelLength units at the
                // layer's height.
                Gizmos.DrawLine(transform.position + new Vector3(0, Layers[i].Height, 0),
                    (transform.position + new Vector3(1 * levelLength, Layers[i].Height, 0)));

            }
        }
    }
}
