/*
 * Fresh-state defaults differ from zero only for s, m and pN, which start true, and for coS, which
 * starts at -1. The lists start empty and the nested data objects start null. FillWithData pulls
 * values from state entities into this object, and SpreadDataToEntities pushes them back out, one
 * helper call per entity. Migration and merging are passed to UserStateMigration_115_to_120, and
 * each call returns that helper's result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// The player's whole progress as one object, sent to and restored from the user state
	/// service. Each property is named after the saved entry it mirrors, so the get and spread
	/// helpers find it by reflection; the indexed entries ("CharPartsData3") live in the
	/// SortedDictionary copies, which replace the lists around serialization. The short field
	/// names are the JSON keys.
	/// </summary>
	[Serializable]
	public class UserStateData : ISerializationCallbackReceiver
	{
		/// <summary>
		/// Unity's JSON serialization uses field names as keys. Renaming one of these fields stops
		/// earlier saved states from loading into it.
		/// </summary>
		[SerializeField] private int c;
		[SerializeField] private int hc;
		[SerializeField] private bool s = true;
		[SerializeField] private bool m = true;
		/// <summary>
		/// Lists start empty rather than null, although the property setters below can replace them
		/// with any list, null included.
		/// </summary>
		[SerializeField] private List<int> cPs = new List<int>();
		[SerializeField] private List<bool> cUs = new List<bool>();
		[SerializeField] private List<int> cUgs = new List<int>();
		[SerializeField] private List<int> coPs = new List<int>();
		[SerializeField] private List<bool> coUs = new List<bool>();
		[SerializeField] private List<int> coUgs = new List<int>();
		[SerializeField] private List<bool> chs = new List<bool>();
		[SerializeField] private List<int> rVs = new List<int>();
		[SerializeField] private List<int> mDs = new List<int>();
		[SerializeField] private int fCS;
		[SerializeField] private int sCS;
		[SerializeField] private int coS = -1;
		[SerializeField] private int sL;
		[SerializeField] private int uL;
		[SerializeField] private int sU;
		[SerializeField] private int dL;
		[SerializeField] private int dP;
		[SerializeField] private int eHS;
		[SerializeField] private int eRC;
		[SerializeField] private long fC;
		[SerializeField] private bool fCI;
		[SerializeField] private bool dMSS;
		[SerializeField] private bool dMCS;
		[SerializeField] private bool dMI;
		[SerializeField] private long dMCT;
		/// <summary>
		/// These nested objects are left null by a plain new, so code reading a fresh instance must
		/// check for null.
		/// </summary>
		[SerializeField] private DailyMissionData dM1;
		[SerializeField] private DailyMissionData dM2;
		[SerializeField] private DailyMissionData dM3;
		[SerializeField] private NewUnlocksData nCU;
		[SerializeField] private NewUnlocksData nCoU;
		[SerializeField] private SpecialOffersStateData sOS;
		[SerializeField] private TutorialProgressData tP;
		[SerializeField] private int tSH;
		[SerializeField] private int tISP;
		[SerializeField] private int tA;
		[SerializeField] private int tL;
		[SerializeField] private bool pU;
		[SerializeField] private bool pN = true;
		[SerializeField] private bool rMDL;
		[SerializeField] private int rMS;

		public int Coins { get { return c; } set { c = value; } }
		public int HardCurrency { get { return hc; } set { hc = value; } }
		public bool Sounds { get { return s; } set { s = value; } }
		public bool Music { get { return m; } set { m = value; } }

		/// <summary>
		/// Each setter replaces the whole list reference rather than copying the items into it.
		/// </summary>
		public List<int> CharPartsData { get { return cPs; } set { cPs = value; } }
		public List<bool> CharUnlockData { get { return cUs; } set { cUs = value; } }
		public List<int> CharUpgradeData { get { return cUgs; } set { cUgs = value; } }
		public List<int> CompPartsData { get { return coPs; } set { coPs = value; } }
		public List<bool> CompUnlockData { get { return coUs; } set { coUs = value; } }
		public List<int> CompUpgradeData { get { return coUgs; } set { coUgs = value; } }
		public List<bool> ChestData { get { return chs; } set { chs = value; } }
		public List<int> ResultValue { get { return rVs; } set { rVs = value; } }
		public List<int> MissionData { get { return mDs; } set { mDs = value; } }

		/// <summary>
		/// Unity does not serialize these auto-properties, so their contents persist only through
		/// the conversion hooks at the end of the class. A SortedDictionary iterates in ascending
		/// key order; for example, keys 3, 0, 7 come out as 0, 3, 7.
		/// </summary>
		public SortedDictionary<int, int> CharPartsDataDict { get; set; } = new SortedDictionary<int, int>();
		public SortedDictionary<int, bool> CharUnlockDataDict { get; set; } = new SortedDictionary<int, bool>();
		public SortedDictionary<int, int> CharUpgradeDataDict { get; set; } = new SortedDictionary<int, int>();
		public SortedDictionary<int, int> CompPartsDataDict { get; set; } = new SortedDictionary<int, int>();
		public SortedDictionary<int, bool> CompUnlockDataDict { get; set; } = new SortedDictionary<int, bool>();
		public SortedDictionary<int, int> CompUpgradeDataDict { get; set; } = new SortedDictionary<int, int>();
		public SortedDictionary<int, bool> ChestDataDict { get; set; } = new SortedDictionary<int, bool>();
		public SortedDictionary<int, int> ResultValueDict { get; set; } = new SortedDictionary<int, int>();
		public SortedDictionary<int, int> MissionDataDict { get; set; } = new SortedDictionary<int, int>();

		public int FirstCharSelectData { get { return fCS; } set { fCS = value; } }
		public int SecondCharSelectData { get { return sCS; } set { sCS = value; } }
		public int CompSelectData { get { return coS; } set { coS = value; } }
		public int SelectedLevel { get { return sL; } set { sL = value; } }
		public int UnlockedLevel { get { return uL; } set { uL = value; } }
		public int StageUnlocked { get { return sU; } set { sU = value; } }
		public int DifficultyLevel { get { return dL; } set { dL = value; } }
		public int DifficultyProgress { get { return dP; } set { dP = value; } }
		public int EndlessHighScore { get { return eHS; } set { eHS = value; } }
		public int EndlessRunCount { get { return eRC; } set { eRC = value; } }
		/// <summary>
		/// Date entries are kept as Unix timestamps.
		/// </summary>
		public long FreeChestData { get { return fC; } set { fC = value; } }
		public bool FreeChestInitialData { get { return fCI; } set { fCI = value; } }
		public bool DailyMissionsScreenSeen { get { return dMSS; } set { dMSS = value; } }
		public bool DailyMissionChestState { get { return dMCS; } set { dMCS = value; } }
		public bool DailyMissionsInitialized { get { return dMI; } set { dMI = value; } }
		public long DailyMissionCreationTime { get { return dMCT; } set { dMCT = value; } }
		public DailyMissionData DailyMissionFirstMission { get { return dM1; } set { dM1 = value; } }
		public DailyMissionData DailyMissionSecondMission { get { return dM2; } set { dM2 = value; } }
		public DailyMissionData DailyMissionThirdMission { get { return dM3; } set { dM3 = value; } }
		public NewUnlocksData NewCharactersUnlocked { get { return nCU; } set { nCU = value; } }
		public NewUnlocksData NewCompanionsUnlocked { get { return nCoU; } set { nCoU = value; } }
		public SpecialOffersStateData SpecialOffersState { get { return sOS; } set { sOS = value; } }
		public TutorialProgressData TutorialProgress { get { return tP; } set { tP = value; } }
		public int TutorialStaminaHitData { get { return tSH; } set { tSH = value; } }
		public int TutorialIngameSaveProgress { get { return tISP; } set { tISP = value; } }
		public int TrophyAmount { get { return tA; } set { tA = value; } }
		public int TrophyLevel { get { return tL; } set { tL = value; } }
		public bool PaidUser { get { return pU; } set { pU = value; } }
		public bool PushNotificationEnabled { get { return pN; } set { pN = value; } }
		public bool RateMeDontLike { get { return rMDL; } set { rMDL = value; } }
		public int RateMeShown { get { return rMS; } set { rMS = value; } }

		/// <summary>
		/// Set when a saved entry changed after the initial fill; cleared once the state is sent.
		/// </summary>
		public bool IsStateUpdated { get; set; }
		/// <summary>
		/// Like IsStateUpdated and IsMigrated, this property is not serialized, so it starts false
		/// on every new or loaded instance.
		/// </summary>
		public bool IsSignificantChange { get; set; }
		public bool IsMigrated { get; set; }

		/// <summary>
		/// The initial fill only loads the saved values, so it never marks the state as updated.
		/// </summary>
		public void FillWithData(List<StateEntity> dataList, bool isInitialization)
		{
			// This flag is passed by reference to every helper call, so a change found for any
			// entity is kept until the loop ends.
			bool somethingWasUpdated = false;

			foreach (StateEntity data in dataList)
			{
				UserStateGetDataHelper.GetDataFromEntity(this, data, ref somethingWasUpdated);
			}

			// For example, during initialization the flag is ignored even if values changed.
			// Later, any change sets IsStateUpdated. This method never clears it.
			if (somethingWasUpdated && !isInitialization)
			{
				IsStateUpdated = true;
			}
		}

		public void SpreadDataToEntities(List<StateEntity> dataList)
		{
			foreach (StateEntity data in dataList)
			{
				// This is the opposite direction to FillWithData: values move from this object
				// into each entity.
				UserStateSpreadDataHelper.FillEntityWithData(this, data);
			}
		}

		public bool MigrateLocalIfNeeded()
		{
			return UserStateMigration_115_to_120.LocalMigrateIfNeeded(this);
		}

		public bool MigrateRemoteIfNeeded(string json)
		{
			return UserStateMigration_115_to_120.RemoteMigrateIfNeeded(this, json);
		}

		/// <summary>
		/// This instance is the local state, and remoteState is the other side of the merge.
		/// </summary>
		public void AutoMergeAfterMigration(UserStateData remoteState)
		{
			UserStateMigration_115_to_120.AutoMerge(this, remoteState);
		}

		public void OnBeforeSerialize()
		{
			// Unity calls this before serializing, so the dictionaries are flattened into the
			// serialized lists first.
			UserStateListToDictConverter.ConvertDictionariesToLists(this);
		}

		public void OnAfterDeserialize()
		{
			// Unity calls this after it has filled the lists, so the dictionaries are rebuilt from
			// them.
			UserStateListToDictConverter.ConvertListsToDictionaries(this);
		}
	}
}
