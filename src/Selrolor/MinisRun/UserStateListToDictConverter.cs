/*
 * Keeps UserStateData's indexed save values in two shapes: plain lists, and sorted dictionaries
 * keyed by position that are worked on at runtime. ConvertListsToDictionaries builds the
 * dictionaries from the lists and ConvertDictionariesToLists writes them back.
 * CheckIfShouldBeAddedToDictionary copies one numbered entity into a dictionary, and
 * CheckIfDataIsInDictionary copies a dictionary entry out into the entity. Both per-entry methods
 * match the field name against the same nine names and return false for any other.
 */
using System.Collections.Generic;
using System.Linq;

namespace Selrolor.MinisRun
{
	public static class UserStateListToDictConverter
	{
		/// <summary>
		/// Returns true once the name matches, whether or not the stored value changed. The value
		/// is read from the entity's integer for parts, upgrade, result and mission data, and from
		/// its boolean for unlock and chest data.
		/// </summary>
		public static bool CheckIfShouldBeAddedToDictionary(UserStateData userState, StateEntity saveData, string fieldName, int index, ref bool somethingWasUpdated)
		{
			if(fieldName.Equals("CharPartsData"))
			{
				UpdateIntDict(userState.CharPartsDataDict, index, saveData.integer.Amount, ref somethingWasUpdated);
				return true;
			}

			if(fieldName.Equals("CharUnlockData"))
			{
				UpdateBoolDict(userState.CharUnlockDataDict, index, saveData.boolean.Value, ref somethingWasUpdated);
				return true;
			}

			if(fieldName.Equals("CharUpgradeData"))
			{
				UpdateIntDict(userState.CharUpgradeDataDict, index, saveData.integer.Amount, ref somethingWasUpdated);
				return true;
			}

			if(fieldName.Equals("CompPartsData"))
			{
				UpdateIntDict(userState.CompPartsDataDict, index, saveData.integer.Amount, ref somethingWasUpdated);
				return true;
			}

			if(fieldName.Equals("CompUnlockData"))
			{
				UpdateBoolDict(userState.CompUnlockDataDict, index, saveData.boolean.Value, ref somethingWasUpdated);
				return true;
			}

			if(fieldName.Equals("CompUpgradeData"))
			{
				UpdateIntDict(userState.CompUpgradeDataDict, index, saveData.integer.Amount, ref somethingWasUpdated);
				return true;
			}

			if (fieldName.Equals("ChestData"))
			{
				UpdateBoolDict(userState.ChestDataDict, index, saveData.boolean.Value, ref somethingWasUpdated);
				return true;
			}

			if (fieldName.Equals("ResultValue"))
			{
				UpdateIntDict(userState.ResultValueDict, index, saveData.integer.Amount, ref somethingWasUpdated);
				return true;
			}

			if (fieldName.Equals("MissionData"))
			{
				UpdateIntDict(userState.MissionDataDict, index, saveData.integer.Amount, ref somethingWasUpdated);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Indexes the dictionary directly, so an index it lacks throws KeyNotFoundException, which
		/// UserStateSpreadDataHelper catches. Each match also marks the entity with isToSave.
		/// </summary>
		public static bool CheckIfDataIsInDictionary(UserStateData userState, StateEntity saveData, string fieldName, int index)
		{
			if(fieldName.Equals("CharPartsData"))
			{
				saveData.ReplaceInteger(userState.CharPartsDataDict[index]);
				saveData.isToSave = true;
				return true;
			}

			if(fieldName.Equals("CharUnlockData"))
			{
				saveData.ReplaceBoolean(userState.CharUnlockDataDict[index]);
				saveData.isToSave = true;
				return true;
			}

			if(fieldName.Equals("CharUpgradeData"))
			{
				saveData.ReplaceInteger(userState.CharUpgradeDataDict[index]);
				saveData.isToSave = true;
				return true;
			}

			if(fieldName.Equals("CompPartsData"))
			{
				saveData.ReplaceInteger(userState.CompPartsDataDict[index]);
				saveData.isToSave = true;
				return true;
			}

			if(fieldName.Equals("CompUnlockData"))
			{
				saveData.ReplaceBoolean(userState.CompUnlockDataDict[index]);
				saveData.isToSave = true;
				return true;
			}

			if(fieldName.Equals("CompUpgradeData"))
			{
				saveData.ReplaceInteger(userState.CompUpgradeDataDict[index]);
				saveData.isToSave = true;
				return true;
			}

			if (fieldName.Equals("ChestData"))
			{
				saveData.ReplaceBoolean(userState.ChestDataDict[index]);
				saveData.isToSave = true;
				return true;
			}

			if(fieldName.Equals("ResultValue"))
			{
				saveData.ReplaceInteger(userState.ResultValueDict[index]);
				saveData.isToSave = true;
				return true;
			}

			if (fieldName.Equals("MissionData"))
			{
				saveData.ReplaceInteger(userState.MissionDataDict[index]);
				saveData.isToSave = true;
				return true;
			}

			return false;
		}

		/// <summary>
		/// List position becomes the key, so a list of three values gives keys 0, 1 and 2.
		/// </summary>
		public static void ConvertListsToDictionaries(UserStateData userState)
		{
			userState.CharPartsDataDict = CreateIntDict(userState.CharPartsData);
			userState.CharUnlockDataDict = CreateBoolDict(userState.CharUnlockData);
			userState.CharUpgradeDataDict = CreateIntDict(userState.CharUpgradeData);
			userState.CompPartsDataDict = CreateIntDict(userState.CompPartsData);
			userState.CompUnlockDataDict = CreateBoolDict(userState.CompUnlockData);
			userState.CompUpgradeDataDict = CreateIntDict(userState.CompUpgradeData);
			userState.ResultValueDict = CreateIntDict(userState.ResultValue);
			userState.ChestDataDict = CreateBoolDict(userState.ChestData);
			userState.MissionDataDict = CreateIntDict(userState.MissionData);
		}

		/// <summary>
		/// SortedDictionary yields values in ascending key order, so each list is rebuilt by key.
		/// Keys with gaps, such as 0, 1 and 5, give a three-item list with key 5's value at
		/// position 2.
		/// </summary>
		public static void ConvertDictionariesToLists(UserStateData userState)
		{
			userState.CharPartsData = userState.CharPartsDataDict.Values.ToList();
			userState.CharUnlockData = userState.CharUnlockDataDict.Values.ToList();
			userState.CharUpgradeData = userState.CharUpgradeDataDict.Values.ToList();
			userState.CompPartsData = userState.CompPartsDataDict.Values.ToList();
			userState.CompUnlockData = userState.CompUnlockDataDict.Values.ToList();
			userState.CompUpgradeData = userState.CompUpgradeDataDict.Values.ToList();
			userState.ResultValue = userState.ResultValueDict.Values.ToList();
			userState.ChestData = userState.ChestDataDict.Values.ToList();
			userState.MissionData = userState.MissionDataDict.Values.ToList();
		}

		#region Int Dictionary

		/// <summary>
		/// Adds or overwrites the value at index, setting somethingWasUpdated only for a new key or
		/// a different value. The flag is never reset here, so callers can accumulate it across
		/// many entries.
		/// </summary>
		private static void UpdateIntDict(SortedDictionary<int, int> dict, int index, int value, ref bool somethingWasUpdated)
		{
			if(dict.ContainsKey(index))
			{
				if(dict[index] != value)
				{
					dict[index] = value;
					somethingWasUpdated = true;
				}
			}
			else
			{
				dict.Add(index, value);
				somethingWasUpdated = true;
			}
		}

		/// <summary>
		/// Builds a fresh dictionary on each call. An empty list yields an empty dictionary, and a
		/// null list would throw at Count.
		/// </summary>
		private static SortedDictionary<int, int> CreateIntDict(List<int> listWithValues)
		{
			SortedDictionary<int, int> dict = new SortedDictionary<int, int>();

			for(int i = 0; i < listWithValues.Count; i++)
			{
				dict.Add(i, listWithValues[i]);
			}

			return dict;
		}

		#endregion

		#region Bool Dictionary

		/// <summary>
		/// Same add-or-overwrite rule as the int version, applied to unlock and chest flags.
		/// </summary>
		private static void UpdateBoolDict(SortedDictionary<int, bool> dict, int index, bool value, ref bool somethingWasUpdated)
		{
			if(dict.ContainsKey(index))
			{
				if(dict[index] != value)
				{
					dict[index] = value;
					somethingWasUpdated = true;
				}
			}
			else
			{
				dict.Add(index, value);
				somethingWasUpdated = true;
			}
		}

		/// <summary>
		/// Mirrors CreateIntDict for boolean lists, keyed by list position.
		/// </summary>
		private static SortedDictionary<int, bool> CreateBoolDict(List<bool> listWithValues)
		{
			SortedDictionary<int, bool> dict = new SortedDictionary<int, bool>();

			for(int i = 0; i < listWithValues.Count; i++)
			{
				dict.Add(i, listWithValues[i]);
			}

			return dict;
		}

		#endregion

		#region Long Dictionary

		/// <summary>
		/// Same add-or-overwrite rule, applied to long values.
		/// </summary>
		private static void UpdateLongDict(SortedDictionary<int, long> dict, int index, long value, ref bool somethingWasUpdated)
		{
			if(dict.ContainsKey(index))
			{
				if(dict[index] != value)
				{
					dict[index] = value;
					somethingWasUpdated = true;
				}
			}
			else
			{
				dict.Add(index, value);
				somethingWasUpdated = true;
			}
		}

		/// <summary>
		/// Mirrors CreateIntDict for long lists.
		/// </summary>
		private static SortedDictionary<int, long> CreateLongDict(List<long> listWithValues)
		{
			SortedDictionary<int, long> dict = new SortedDictionary<int, long>();

			for(int i = 0; i < listWithValues.Count; i++)
			{
				dict.Add(i, listWithValues[i]);
			}

			return dict;
		}

		#endregion
	}
}
