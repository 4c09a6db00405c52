/*
 * Switches the home music to a character's premium ambient track after a short delay. Each
 * SetNewCharacter call restarts the standard music and resets the timer. Update plays the special
 * track once more than one second passes with no further change.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class CSMusicChanger : MonoBehaviour
	{
		private const float TIME_DELAY_BEFORE_SWITCH = 1f;

		private CSCharacterData characterData;

		private bool characterChanged;
		private float waitTime;

		public void ReturnStandardMusic()
		{
			PlayStandardMusic();
		}

		public void SetNewCharacter(CSCharacterData character)
		{
			characterChanged = true;
			waitTime = 0;

			PlayStandardMusic();
			
			characterData = character;
		}

		private void Update()
		{
			CheckWaitTime();

			// Fires once per selection; rapid selections keep resetting waitTime, so only the last
			// character gets its track.
			if (characterChanged && waitTime > TIME_DELAY_BEFORE_SWITCH)
			{
				characterChanged = false;
				PlaySpecialMusicIfNeeded();
			}
		}

		private void CheckWaitTime()
		{
			waitTime += Time.deltaTime;
		}

		private void PlayStandardMusic()
		{
			var entity = Contexts.sharedInstance.state.CreateEntity();
			entity.AddPlayMusic("home");
		}

		/// <summary>
		/// Plays only for a character that is still locked, is an in-app purchase, and has a
		/// non-empty ambient music name.
		/// </summary>
		private void PlaySpecialMusicIfNeeded()
		{
			if (characterData == null)
			{
				return;
			}

			if (characterData.Unlocked)
			{
				return;
			}

			if (!characterData.IapData.IsIap)
			{
				return;
			}

			var musicName = SettingsService.SettingsSO.CharSettings[characterData.Id].Premium.AmbientMusic;

			if (string.IsNullOrEmpty(musicName))
			{
				return;
			}

			var entity = Contexts.sharedInstance.state.CreateEntity();
			entity.AddPlayMusic(musicName);
		}
	}
}
