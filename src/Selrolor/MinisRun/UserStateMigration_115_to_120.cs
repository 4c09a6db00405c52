/*
 * Moves user state from an older layout kept in PlayerPrefs into UserStateData, and reconciles it
 * with a remote copy. A local migration runs when any old key is still in PlayerPrefs. A remote
 * one runs when the downloaded JSON contains either of two old keys. Both paths reset a set of
 * progress fields, copy companion parts and unlocks from PlayerPrefs, then delete the old keys and
 * save. AutoMerge combines a local and a remote state by keeping the larger number or the true
 * flag for each shared value.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace Selrolor.MinisRun
{
	public static class UserStateMigration_115_to_120
	{
		/// <summary>
		/// Seven numbered keys for each of two families. Finding any one of them locally triggers
		/// migration, and all of them are deleted afterwards.
		/// </summary>
		private static readonly string[] OldPlayerPrefsKeys =
		{
			"CharLifesRefillData0", "CharLifesRefillData1", "CharLifesRefillData2", "CharLifesRefillData3", "CharLifesRefillData4", "CharLifesRefillData5", "CharLifesRefillData6",
			"CharLifesData0", "CharLifesData1", "CharLifesData2", "CharLifesData3", "CharLifesData4", "CharLifesData5", "CharLifesData6"
		};

		public static bool LocalMigrateIfNeeded(UserStateData userState)
		{
			if(CheckIfLocalMigrationNeeded())
			{
				Migrate(userState);
				RemoveOldKeys();
				return true;
			}
			return false;
		}

		/// <summary>
		/// The remote check looks only at the raw JSON text. The state passed in is changed, and
		/// the local PlayerPrefs keys are removed, just as in the local path.
		/// </summary>
		public static bool RemoteMigrateIfNeeded(UserStateData userState, string json)
		{
			if(CheckIfRemoteMigrationNeeded(json))
			{
				Migrate(userState);
				RemoveOldKeys();
				return true;
			}
			return false;
		}

		public static void AutoMerge(UserStateData localState, UserStateData remoteState)
		{
			// The local state is marked as migrated and as a significant change while the remote
			// flag is cleared, so only the merged local copy carries the migrated mark.
			remoteState.IsMigrated = false;

			localState.IsMigrated = true;
			localState.IsSignificantChange = true;

			MergeCharacters(localState, remoteState);
			MergeCompanions(localState, remoteState);
			localState.RateMeDontLike = localState.RateMeDontLike || remoteState.RateMeDontLike;
			localState.RateMeShown = Mathf.Max(localState.RateMeShown, remoteState.RateMeShown);
			localState.PaidUser = localState.PaidUser || remoteState.PaidUser;
			localState.TutorialIngameSaveProgress = Mathf.Max(localState.TutorialIngameSaveProgress, remoteState.TutorialIngameSaveProgress);
			localState.Coins = Mathf.Max(localState.Coins, remoteState.Coins);
			localState.HardCurrency = Mathf.Max(localState.HardCurrency, remoteState.HardCurrency);
		}

		private static bool CheckIfRemoteMigrationNeeded(string json)
		{
			return json != null && (json.Contains("\"cLs\"") ||json.Contains("\"cLRs\""));
		}

		private static bool CheckIfLocalMigrationNeeded()
		{
			for(int i = 0; i < OldPlayerPrefsKeys.Length; i++)
			{
				if(PlayerPrefs.HasKey(OldPlayerPrefsKeys[i]))
					return true;
			}

			return false;
		}

		private static void MergeCharacters(UserStateData localState, UserStateData remoteState)
		{
            // Iterates indexes 0 to the local Count minus 1 and merges only indexes present in
            // both states; an index missing on either side keeps its local value.
            for(int i = 0; i < localState.CharPartsDataDict.Count; i++)
            {
                if(localState.CharPartsDataDict.ContainsKey(i) && remoteState.CharPartsDataDict.ContainsKey(i))
                {
                    localState.CharPartsDataDict[i] = Mathf.Max(localState.CharPartsDataDict[i], remoteState.CharPartsDataDict[i]);
                }

                if (localState.CharUnlockDataDict.ContainsKey(i) && remoteState.CharUnlockDataDict.ContainsKey(i))
                {
                    localState.CharUnlockDataDict[i] = localState.CharUnlockDataDict[i] || remoteState.CharUnlockDataDict[i];
                }

                if (localState.CharUpgradeDataDict.ContainsKey(i) && remoteState.CharUpgradeDataDict.ContainsKey(i))
                {
                    localState.CharUpgradeDataDict[i] = Mathf.Max(localState.CharUpgradeDataDict[i], remoteState.CharUpgradeDataDict[i]);
                }
            }			
		}

		private static void MergeCompanions(UserStateData localState, UserStateData remoteState)
		{
            for(int i = 0; i < localState.CompPartsDataDict.Count; i++)
            {
                if(localState.CompPartsDataDict.ContainsKey(i) && remoteState.CompPartsDataDict.ContainsKey(i))
                {
                    localState.CompPartsDataDict[i] = Mathf.Max(localState.CompPartsDataDict[i], remoteState.CompPartsDataDict[i]);
                }

                if(localState.CompUnlockDataDict.ContainsKey(i) && remoteState.CompUnlockDataDict.ContainsKey(i))
                {
                    localState.CompUnlockDataDict[i] = localState.CompUnlockDataDict[i] || remoteState.CompUnlockDataDict[i];
                }
            }
		}

		private static void Migrate(UserStateData userState)
		{
			userState.IsMigrated = true;
			userState.IsSignificantChange = true;
			userState.FirstCharSelectData = 0;
			userState.SecondCharSelectData = 0;

			MigrateCharacters(userState);
			MigrateCompanions(userState);

			userState.DailyMissionsInitialized = false;
			// Backdates the creation time by 20 days, 1 hour, 1 minute and 1 second from the local
			// clock.
			userState.DailyMissionCreationTime = DateTimeHelper.DateTimeToUnixTimestamp(DateTime.Now - new TimeSpan(20, 1, 1, 1));

			userState.FreeChestInitialData = false;
			userState.NewCharactersUnlocked = new NewUnlocksData(){ UnlockedIds = new List<int>()};
			userState.NewCompanionsUnlocked = new NewUnlocksData(){ UnlockedIds = new List<int>()};

			userState.RateMeDontLike = false;
			userState.RateMeShown = 0;

			userState.TutorialProgress = new TutorialProgressData();
			userState.TutorialStaminaHitData = 0;
			userState.TutorialIngameSaveProgress = 0;
		}

		private static void MigrateCompanions(UserStateData userState)
		{
			userState.CompSelectData = -1;

			// PlayerPrefs keys are numbered from 1, so dictionary key i reads CompPartsData(i+1),
			// and key 0 comes from CompPartsData1. Only keys already in the dictionary are filled.
			for(int i = userState.CompPartsDataDict.Count; i >= 0; i--)
			{
				int arrayIndex = i + 1;

				if(userState.CompPartsDataDict.ContainsKey(i) && PlayerPrefs.HasKey("CompPartsData" + arrayIndex))
				{
					userState.CompPartsDataDict[i] = PlayerPrefs.GetInt("CompPartsData" + arrayIndex);
				}

				if(userState.CompUnlockDataDict.ContainsKey(i) && PlayerPrefs.HasKey("CompUnlockData" + arrayIndex))
				{
					// An unlock stored as 1 becomes true; any other stored integer becomes false.
					userState.CompUnlockDataDict[i] = PlayerPrefs.GetInt("CompUnlockData" + arrayIndex) == 1;
				}

				if(userState.CompUpgradeDataDict.ContainsKey(i))
				{
					userState.CompUpgradeDataDict[i] = 1;
				}

				// Old per-companion keys are deleted even when the dictionary had no entry to
				// fill.
				if(PlayerPrefs.HasKey("CompPartsData" + arrayIndex))
				{
					PlayerPrefs.DeleteKey("CompPartsData" + arrayIndex);
				}

				if(PlayerPrefs.HasKey("CompUnlockData" + arrayIndex))
				{
					PlayerPrefs.DeleteKey("CompUnlockData" + arrayIndex);
				}

				if(PlayerPrefs.HasKey("CompUpgradeData" + arrayIndex))
				{
					PlayerPrefs.DeleteKey("CompUpgradeData" + arrayIndex);
				}
			}
		}

		private static void MigrateCharacters(UserStateData userState)
		{
            // W wersji 1.1.5 Player ma wszystkie postacie odblokowane, dlatego podczas migracji wszyscy zaczynają od lvl 1
            // Dlatego CharPartsData od postaci 1 do 7 nie jest migorwane (zostaje default 0, czyli lvl 1)
		}

		/// <summary>
		/// This runs after Migrate, so this single PlayerPrefs.Save also writes out the companion
		/// keys deleted there.
		/// </summary>
		private static void RemoveOldKeys()
		{
			for(int i = 0; i < OldPlayerPrefsKeys.Length; i++)
			{
				if(PlayerPrefs.HasKey(OldPlayerPrefsKeys[i]))
				{
					PlayerPrefs.DeleteKey(OldPlayerPrefsKeys[i]);
				}
			}

			PlayerPrefs.Save();
		}
	}
}
