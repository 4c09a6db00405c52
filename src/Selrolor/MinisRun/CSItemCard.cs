/*
 * Shows a card's level and toggles two object groups: locked objects are active only when unlocked
 * is false, unlocked objects only when it is true. levelText may be unassigned, and level defaults
 * to 0.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun {
	[System.Serializable]
	public class CSItemCard : MonoBehaviour {
		[SerializeField] private TextMeshProUGUI levelText;
		[SerializeField] private List<GameObject> lockedCharGOList;
		[SerializeField] private List<GameObject> unlockedCharGOList;

		public void SetData(bool unlocked, int level = 0) {
			if (levelText != null) {
				levelText.text = level.ToString();
			}

			lockedCharGOList.ForEach(o => { o.SetActive(!unlocked); });
			unlockedCharGOList.ForEach(o => { o.SetActive(unlocked); });
		}
	}
}
