namespace Selrolor.MinisRun
{
	/// <summary>
	/// What a dying player may still be offered in this run: each relay and restore kind is
	/// limited per play by the restore settings, and the video ones also need a loaded video.
	/// </summary>
	public static class PlayerRestoreHelper
	{
		/// <summary>
		/// The first relayable character not played yet in this run, or -1.
		/// </summary>
		public static int GetNewRelayCharacter()
		{
			GameEntity player = Contexts.sharedInstance.game.playerEntity;
			if (player == null || !player.hasRelayableCharacters)
			{
				return -1;
			}

			foreach (int charId in player.relayableCharacters.relayCharIds)
			{
				if (!player.hasPlayedCharacters || !player.playedCharacters.CharIds.Contains(charId))
				{
					return charId;
				}
			}

			return -1;
		}

		/// <summary>
		/// The hard currency price grows with each paid restore: the n-th one costs the n-th value,
		/// and the last value goes on from there.
		/// </summary>
		public static int GetRestoreCost()
		{
			int[] costs = GetSetting(RestoreSettings.RestoreCost);
			GameEntity player = Contexts.sharedInstance.game.playerEntity;
			int done = player.hasRestoresForHardDone ? player.restoresForHardDone.Amount : 0;

			return costs[System.Math.Min(done, costs.Length - 1)];
		}

		public static bool IsRestoreAvailable()
		{
			GameEntity player = Contexts.sharedInstance.game.playerEntity;
			int hardDone = player.hasRestoresForHardDone ? player.restoresForHardDone.Amount : 0;
			int videoDone = player.hasRestoresForVideoDone ? player.restoresForVideoDone.Amount : 0;

			return hardDone + videoDone < GetSetting(RestoreSettings.MaxRestoresPerPlay)[0];
		}

		public static bool IsRestoreForVideoAvailable()
		{
			GameEntity player = Contexts.sharedInstance.game.playerEntity;
			int done = player.hasRestoresForVideoDone ? player.restoresForVideoDone.Amount : 0;

			return done < GetSetting(RestoreSettings.RestoresForVideoPerPlay)[0] && ValvaTorHelpers.IsRewardVideoReadyToShow();
		}

		public static bool IsRelayForFreeAvailable()
		{
			GameEntity player = Contexts.sharedInstance.game.playerEntity;
			int done = player.hasRelaysForFreeDone ? player.relaysForFreeDone.Amount : 0;

			return done < GetSetting(RestoreSettings.RelaysForFreePerPlay)[0];
		}

		public static bool IsRelayForHCAvailable()
		{
			GameEntity player = Contexts.sharedInstance.game.playerEntity;
			int done = player.hasRelaysForHCDone ? player.relaysForHCDone.Amount : 0;

			return done < GetSetting(RestoreSettings.RelaysForHCPerPlay)[0];
		}

		public static bool IsRelayForSCAvailable()
		{
			GameEntity player = Contexts.sharedInstance.game.playerEntity;
			int done = player.hasRelaysForSCDone ? player.relaysForSCDone.Amount : 0;

			return done < GetSetting(RestoreSettings.RelaysForSCPerPlay)[0];
		}

		public static bool IsRelayForVideoAvailable()
		{
			GameEntity player = Contexts.sharedInstance.game.playerEntity;
			int done = player.hasRelaysForVideoDone ? player.relaysForVideoDone.Amount : 0;

			return done < GetSetting(RestoreSettings.RelaysForVideoPerPlay)[0] && ValvaTorHelpers.IsRewardVideoReadyToShow();
		}

		private static int[] GetSetting(RestoreSettings setting)
		{
			return Contexts.sharedInstance.state.balancingDataEntity.restoreSettingsBalancingData.Map[setting];
		}
	}
}
