using System;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// An image of a settings toggle with the sprite it shows in each state; a null sprite hides
    /// the image in that state.
    /// </summary>
    [Serializable]
    public class ToggleImageData
    {
        public Image destImage;
        public Sprite activeState;
        public Sprite inactiveState;
    }
}
