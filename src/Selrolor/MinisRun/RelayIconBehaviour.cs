/*
 * Holds one icon of the relay row and the character id it stands for; active icons are fully
 * opaque, inactive ones half transparent, and RGB is kept.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun {
	public class RelayIconBehaviour : MonoBehaviour {
		
		[SerializeField]
		Image icon;
		
		int characterId;
		public int CharacterId => characterId;
		
		public void SetRelay(bool isActive) {
			icon.color = isActive ? new Color(icon.color.r, icon.color.g, icon.color.b, 1) 
										: new Color(icon.color.r, icon.color.g, icon.color.b, 0.5f);
		}

		public void SetRelayIcon(int charId, Sprite sprite) {
			characterId = charId;
			icon.sprite = sprite;
		}
		
	}
}
