/*
 * Shows the given name upper-cased in its text field, on top of the behaviour it inherits.
 */
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class CSName : MexicanWaveBarBehaviour
	{
		[SerializeField]
		private TextMeshProUGUI text;

		public void SetData(string csName)
		{
			text.text = csName.ToUpper();
		}
	}
}
