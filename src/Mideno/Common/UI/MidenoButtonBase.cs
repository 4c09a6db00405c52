using UnityEngine;
using UnityEngine.EventSystems;

namespace Mideno.Common.UI
{
    /// <summary>
    /// A tap reports the registered action to the registered callback, with this button as data;
    /// registering again replaces both.
    /// </summary>
    public class MidenoButtonBase : MonoBehaviour, IPointerClickHandler
    {
        protected MidenoButtonAction buttonAction;
        protected MidenoButtonActionCallback buttonCallback;

        public void RegisterClick(MidenoButtonAction action, MidenoButtonActionCallback callback)
        {
            buttonAction = action;
            buttonCallback = callback;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (buttonCallback != null)
            {
                buttonCallback(buttonAction, this);
            }
        }
    }
}
