/*
 * Sets the button inactive and replaces its listeners with one that calls the given callback, so
 * repeated calls never stack.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
	public class CSGetPartsButton : MonoBehaviour
	{
		[SerializeField]
		private Button button;

		public void SetData(Action getPartsCallback, bool unlocked)
		{
			button.gameObject.SetActive(false);

			button.onClick.RemoveAllListeners();
			button.onClick.AddListener(() =>
			{
				getPartsCallback();
			});
		}
	}
}
