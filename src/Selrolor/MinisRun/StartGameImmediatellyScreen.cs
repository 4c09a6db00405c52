/*
 * Each SetData pops the button in from zero to full scale over 0.5 seconds, after the configured
 * Delay and ignoring time scale.
 */
using DG.Tweening;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class StartGameImmediatellyScreen : BaseScreen
	{
		[SerializeField]
		private RectTransform ButtonRT;
		[SerializeField]
		private float Delay;

		public override ScreenId Id
		{
			get { return ScreenId.StartGameImmediatellyScreen; }
		}

		public override void SetData(UIEntity parameters)
		{
			ButtonRT.localScale = Vector3.zero;
			ButtonRT.DOScale(Vector3.one, 0.5f).SetDelay(Delay).SetUpdate(isIndependentUpdate:true);
		}
	}
}
