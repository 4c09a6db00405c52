/*
 * Copies one saved state entity into UserStateData. Names ending in a number go to the matching
 * indexed dictionary. Other names are matched by reflection to a property of the same name, and
 * the entity's value is parsed and written only when it differs, which also sets
 * somethingWasUpdated.
 */
using System;
using System.Reflection;
using UnityEngine;
using System.Text.RegularExpressions;

namespace Selrolor.MinisRun
{
	public static class UserStateGetDataHelper
	{
		public static bool GetDataFromEntity(UserStateData userState, StateEntity saveData, ref bool somethingWasUpdated)
		{
			int index = -1;
			string fieldName = saveData.name.Name;

			// Example: the name CharPartsData3 yields index 3 and field name CharPartsData. A
			// numbered name the converter does not know returns false without trying a property.
			if (int.TryParse(Regex.Match(saveData.name.Name, @"\d+").Value, out index))
			{
				fieldName = saveData.name.Name.Replace(index.ToString(), string.Empty);

				try
				{
					return UserStateListToDictConverter.CheckIfShouldBeAddedToDictionary(userState, saveData, fieldName, index, ref somethingWasUpdated);
				}
				catch(Exception ex)
				{
					Debug.LogWarning("[UserStateData] exception while trying to add dictionary =" + ex.Message);
					return false;
				}
			}

			PropertyInfo info = userState.GetType().GetProperty(fieldName);
			if(info != null)
			{				
				// The entity's first present component wins, checked as integer, boolean, string
				// and then date, which is converted with DateTimeHelper.DateTimeToUnixTimestamp.
				object value = saveData.hasInteger ? saveData.integer.Amount as object :
									saveData.hasBoolean ? saveData.boolean.Value as object : 
									saveData.hasStringData ? GetObjectFromJson(saveData.name.Name, saveData.stringData.Value) : 
							  		DateTimeHelper.DateTimeToUnixTimestamp(saveData.dateTime.Value) as object;

				object oldValue = info.GetValue(userState, null);

				if(value != null && (oldValue == null || !oldValue.Equals(value)))
				{
					info.SetValue(userState, value, null);
					somethingWasUpdated = true;
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Picks the JSON type from the property name; any other string property gets the raw text
		/// back.
		/// </summary>
		private static object GetObjectFromJson(string propertyName, string jSon)
		{
			if(propertyName.Equals("TutorialProgress"))
			{
				return JsonUtility.FromJson<TutorialProgressData>(jSon);
			}

			if(propertyName.Equals("NewCharactersUnlocked") ||
				propertyName.Equals("NewCompanionsUnlocked"))
			{
				return JsonUtility.FromJson<NewUnlocksData>(jSon);
			}

			if(propertyName.Equals(DailyMissionsSaveDataSystem.dailyMissionProgress[0]) ||
				propertyName.Equals(DailyMissionsSaveDataSystem.dailyMissionProgress[1]) ||
				propertyName.Equals(DailyMissionsSaveDataSystem.dailyMissionProgress[2]))
			{
				return JsonUtility.FromJson<DailyMissionData>(jSon);
			}

			if(propertyName.Equals("SpecialOffersState"))
			{
				return JsonUtility.FromJson<SpecialOffersStateData>(jSon);
			}

			return jSon;
		}
	}
}
