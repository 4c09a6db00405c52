/*
 * Builds a row of character icons from a list of ids, one prefab instance each, in list order, and
 * re-tints them whenever a relay event arrives. Start registers the listener,
 * InitializeCharacterIcons fills the row, and OnDisable destroys every icon and empties the list,
 * so the row has to be built again after each re-enable.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Selrolor.MinisRun {
	public class RelayIconsCollectionBehaviour : BaseUI, IRelayListener {
		
		[SerializeField]
		GameObject relayIconPrefab;
		
		[SerializeField]
		Transform relayIconParent;

		readonly List<RelayIconBehaviour> selectedRelayIcons = new List<RelayIconBehaviour>();

		void Start() {
			Contexts.sharedInstance.game.CreateEntity().AddRelayListener(this);
		}

		public void OnCharRelay(int charId) {
			UpdateCharIcons(charId);
		}

		public void InitializeCharacterIcons(List<int> charIdsList) {
			for (int i = 0; i < charIdsList.Count; i++) {
				var charId = charIdsList[i];
				// Calling this again without a disable in between adds a second set after the
				// first.
				var newIcon = Instantiate(relayIconPrefab.gameObject, relayIconParent, false);
				var component = newIcon.GetComponent<RelayIconBehaviour>();
				var csettings = SettingsService.GetSetting<CharsHeadsAssetsSettingsSO>();
				var characterIcon = csettings.GetCharacterIcon(charId);
				component.SetRelayIcon(charId, characterIcon);
				component.gameObject.SetActive(true);
				selectedRelayIcons.Add(component);
			}
		}

		void OnDisable() {
			ResetRelayIcons();
		}

		void ResetRelayIcons() {
			foreach (var relayIconBehaviour in selectedRelayIcons) {
				Destroy(relayIconBehaviour.gameObject);
			}

			if (null != selectedRelayIcons && selectedRelayIcons.Count > 0) {
				selectedRelayIcons.Clear();
			}
		}

		void UpdateCharIcons(int charId) {
			// FindIndex returns -1 for an id not in the row, and then every icon turns active
			// because every index is >= -1.
			var charPosition = selectedRelayIcons.FindIndex(x => x.CharacterId == charId);

			for (int i = 0; i < selectedRelayIcons.Count; i++) {
				// The relayed character and those after it become opaque and earlier ones fade:
				// ids [4, 7, 9] with a relay to 7 give index 1, so icon 0 fades and icons 1 and 2
				// stay full.
				selectedRelayIcons[i].SetRelay(i >= charPosition);
			}
		}
		
	}
}
