/*
 * Exposes the serialized overlay image to other UI code as a read-only property.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
	public class TutorialLayer : BaseUI
	{
		#pragma warning disable
		[SerializeField]
		private Image overlayImage;
		#pragma warning restore

		public Image OverlayImage
		{
			get{ return overlayImage; }
		}
	}
}
