/*
 * Copies one value from UserStateData into a saved state entity, the reverse of
 * UserStateGetDataHelper. Numbered names read from the converter's dictionaries, and other names
 * read a same-named property by reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using System.Text.RegularExpressions;

namespace Selrolor.MinisRun
{
	public static class UserStateSpreadDataHelper
	{
		public static bool FillEntityWithData(UserStateData userState, StateEntity saveData)
		{
			int index = -1;
			string fieldName = saveData.name.Name;

			// A failed dictionary lookup, such as a missing index, is logged as a warning and
			// reported as false.
			if (int.TryParse(Regex.Match(saveData.name.Name, @"\d+").Value, out index))
			{
				fieldName = saveData.name.Name.Replace(index.ToString(), string.Empty);

				try
				{
					return UserStateListToDictConverter.CheckIfDataIsInDictionary(userState, saveData, fieldName, index);
				}
				catch(Exception ex)
				{
					Debug.LogWarning("[UserStateData] exception while trying to get data from dictionary =" + ex.Message);
					return false;
				}
			}

			PropertyInfo info = userState.GetType().GetProperty(fieldName);
			if(info != null)
			{				
				object value = info.GetValue(userState, null);

				return SaveDataToEntity(saveData, value);
			}

			return false;
		}

		/// <summary>
		/// Writes only when the value's type matches a component the entity already has, and marks
		/// the entity isToSave. A long goes back through DateTimeHelper.UnixTimestampToDateTime,
		/// and the four data classes are stored as JSON.
		/// </summary>
		private static bool SaveDataToEntity(StateEntity saveData, object value)
		{
			if(value is int && saveData.hasInteger)
			{
				saveData.ReplaceInteger((int) value);
				saveData.isToSave = true;
				return true;
			}
			if(value is bool && saveData.hasBoolean)
			{
				saveData.ReplaceBoolean((bool) value);
				saveData.isToSave = true;
				return true;
			}
			if(value is long && saveData.hasDateTime)
			{
				saveData.ReplaceDateTime(DateTimeHelper.UnixTimestampToDateTime((long) value));
				saveData.isToSave = true;
				return true;
			}
			if(value is TutorialProgressData || value is NewUnlocksData || value is DailyMissionData || value is SpecialOffersStateData)
			{
				if (saveData.hasStringData)
				{
					saveData.ReplaceStringData(JsonUtility.ToJson(value));
					saveData.isToSave = true;
					return true;
				}
			}

			return false;
		}
	}
}
