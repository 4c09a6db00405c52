/*
 * On SetData, shrinks the button to zero and tweens it back to full size over 0.5 seconds after
 * Delay, independent of time scale.
 */
using DG.Tweening;
using UnityEngine;

namespace Selrolor.MinisRun
	{
	public class HomeImmediatellyScreen : BaseScreen
		{
		public override ScreenId Id => ScreenId.HomeImmediatellyScreen;

		[SerializeField]
		private RectTransform ButtonRT;

		[SerializeField]
		private float Delay;

		public override void SetData( UIEntity parameters )
			{
			ButtonRT.localScale = Vector3.zero;
			ButtonRT.DOScale( Vector3.one, 0.5f ).SetDelay( Delay ).SetUpdate(true);
			}
		}
	}
