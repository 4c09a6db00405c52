using Entitas;
using Selrolor.MinisRun;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class LevelEditorTestingInitSystem : IInitializeSystem
{
    private const string LEVEL_PATH = "SO/Levels/";

    private readonly GameContext gameContext;

    private readonly StateContext stateContext;

    public LevelEditorTestingInitSystem(Contexts contexts)
    {
        gameContext = contexts.game;
        stateContext = contexts.state;
    }

    public void Initialize()
    {
	    // Settings and level name are consumed once and deleted, so a second run without the
	    // editor setting them finds empty values.
	    string settingsJson = PlayerPrefs.GetString("TestingSettings");
	    var settings = JsonUtility.FromJson<LevelEditorTestingSettings.Settings>(settingsJson);
	    string levelName = PlayerPrefs.GetString("TestLevel");
	    PlayerPrefs.DeleteKey("TestLevel");
	    PlayerPrefs.DeleteKey("TestingSettings");

	    //Create mission data
	    MissionsBalancingData missionData = GetTestingMissionData(settings);
	
        //Create tutorial settings
        LevelTutorialSettings tutorialSettings = new LevelTutorialSettings { GodMode = settings.godMode };
        
        //Create base speed and initial time scale
        float baseSpeed = SettingsService.SettingsSO.BaseSpeed;
        // Time scale is the ratio of mission speed to base speed; e.g. 15 over 10 gives 1.5.
        float initialTimeScale = missionData.Worldspeed / SettingsService.SettingsSO.BaseSpeed;
        
        //Load level elements
        var levelElements = LoadLevelElements(settings, levelName);
        
        //Create world
        GameEntity world = gameContext.CreateEntity();
        world.AddWorld(0, baseSpeed, levelElements);
        world.AddMissionData(missionData);
        world.AddInitialTimeScale(initialTimeScale);
        world.AddWorldTimeScale(initialTimeScale);
        world.AddLevelSettings(tutorialSettings);
        world.AddWaitToStart(0.5f);
        world.AddScore(0);
        world.AddCoins(0);
	
        // God mode is on for the first 2 seconds, then stays on only if the settings ask for it.
        gameContext.playerEntity.isGodMode = true;
        DG.Tweening.DOVirtual.DelayedCall(2, () =>
        {
            if (settings.godMode)
            {
                return;
            }
            gameContext.playerEntity.isGodMode = false;
        });
        //Init player upgrades
        foreach (var item in stateContext.balancingDataEntity.characterStaticBalancingData.Map)
        {
            // Upgrade level 1, zero parts and locked for every character, as test defaults.
            stateContext.CreateIntegerData("CharUpgradeData" + item.Key, 1, true);
            stateContext.CreateIntegerData("CharPartsData" + item.Key, 0, true);
            stateContext.CreateBoolData("CharUnlockData" + item.Key, false, true);
        }
    }

    private List<LevelElementData> LoadLevelElements(LevelEditorTestingSettings.Settings settings,string levelName)
    {
	    // A regular level is tried first, then an endless stage with the same name; null if
	    // neither exists.
	    var levelDataObject = Resources.Load<LevelData>(LEVEL_PATH + levelName);
	    if (levelDataObject != null)
	    {
		    return new List<LevelElementData>(levelDataObject.LevelElements);
	    }

	    var endlessData = Resources.Load<EndlessStageData>(LEVEL_PATH + levelName);
	    if (endlessData != null)
	    {
		    var elements = new List<LevelElementData>();
		    for (int i = 0; i < settings.endlessParts.Count; i++)
		    {
			    if (settings.endlessParts[i] && endlessData.Parts.Count > i)
			    {
				    LevelElementData lastElement = elements.Count > 0 ? elements[elements.Count - 1] : null;
				    // Each enabled part is copied and sorted by x so the last element marks the end
				    // of the part.
				    var loadedPart = endlessData.Parts[i].LevelElements.Select(data => new LevelElementData(data)).OrderBy(x => x.Position.x).ToList();

				    if (lastElement != null)
				    {
					    // Offsets the part's copies by the previous part's last x; the loaded stage
					    // keeps its authored positions.
					    loadedPart.ForEach(data => data.Position.x += lastElement.Position.x);
				    }

				    elements.AddRange(loadedPart);
			    }
		    }
		    return elements;
	    }

	    return null;
    }

    private MissionsBalancingData GetTestingMissionData(LevelEditorTestingSettings.Settings settings)
    {
	    return new MissionsBalancingData
	    {
		    Background = "CityStreetBg",
		    Camerasize = 7,
		    Worldskin = "_CityStreet",
		    Worldspeed = settings.worldSpeed,
	    };
    }
}
