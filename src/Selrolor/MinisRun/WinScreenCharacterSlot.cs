/*
 * Pairs a slot RectTransform with a character container; enabling or disabling the slot toggles
 * only the slot's GameObject.
 */
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
	[Serializable]
	public class WinScreenCharacterSlot
	{
		[SerializeField] public RectTransform characterSlot;
		[SerializeField] public RectTransform characterContainer;
		
		public void EnableSlot()
		{
			characterSlot.gameObject.SetActive(true);
		}
		
		public void DisableSlot()
		{
			characterSlot.gameObject.SetActive(false);
		}
	}
}
