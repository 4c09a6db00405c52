/*
 * One box of the ability bar; SetState sets the fill and outline images to the given fill amounts.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
	public class CSBox : MonoBehaviour
	{
		#region unity fields

		[SerializeField] private Image Fill;
		[SerializeField] private Image Outline;

		#endregion

		#region public methods

		public void SetState(float fillAmount, float outlineAmount)
		{
			Fill.fillAmount = fillAmount;
			Outline.fillAmount = outlineAmount;
		}

		#endregion
	}
}
