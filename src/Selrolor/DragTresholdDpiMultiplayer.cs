/*
 * Once at start, scales the current event system's drag threshold by screen DPI over 160, and
 * never lowers it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Selrolor
{
	public class DragTresholdDpiMultiplayer : MonoBehaviour
	{
		// default value is 160 DPI

		private void Start()
		{
			var es = UnityEngine.EventSystems.EventSystem.current;
			if (es == null) return;

			var defaultThreshold = es.pixelDragThreshold;
			// For example, 10 at 480 DPI gives 30, and a DPI of 0 keeps 10.
			es.pixelDragThreshold = Mathf.Max(defaultThreshold, (int)(defaultThreshold * Screen.dpi / 160f));
		}
	}
}
