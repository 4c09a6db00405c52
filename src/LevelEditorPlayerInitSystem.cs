using Entitas;
using Selrolor.MinisRun;
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Spawns the player for level-editor testing using saved selection and upgrade data.
/// </summary>
public class LevelEditorPlayerInitSystem : IInitializeSystem
{
    private readonly GameContext gameContext;
    private readonly StateContext stateContext;

    public LevelEditorPlayerInitSystem(Contexts contexts)
    {
        gameContext = contexts.game;
        stateContext = contexts.state;
    }

    public void Initialize()
    {
        int selectedCharacter = PlayerPrefs.GetInt("LevelEditorSelectedCharacter");

        SetCharacter(selectedCharacter);
    }

    private void SetCharacter(int character)
    {
        int selectedCharacter = character;

        var settings = SettingsService.SettingsSO;

        var charSelectEntities = stateContext.GetEntitiesWithName("FirstCharSelectData");

        // A FirstCharSelectData state entity overrides the character read from PlayerPrefs.
        if (charSelectEntities.Count > 0)
        {
            StateEntity charSelectEntity = charSelectEntities.SingleEntity();
            selectedCharacter = charSelectEntity.integer.Amount;
        }

        GameEntity character1 = gameContext.CreateEntity();
        character1.isPlayer = true;
        // The selected index must be within CharSettings or this throws.
        character1.AddAsset("Characters/Ingame/" + settings.CharSettings[selectedCharacter].IngameAssetName);
        character1.isLoadAssetAsync = true;
        character1.AddPosition(settings.PlayerCameraOffset);
        character1.AddSetupAbility(selectedCharacter);
        character1.AddPlayedCharacters(new List<int>() { selectedCharacter });
        character1.AddCurrentCharacterId(selectedCharacter);
        string characterAbilityName = stateContext.balancingDataEntity.abilitiesBalancingData.Names[DataProviderHelper.GetCharData(selectedCharacter).Ability.ABILITYTYPE];
        character1.ReplaceCurrentCharacterAbiltyName(characterAbilityName);

        var upgradeEntities = stateContext.GetEntitiesWithName("CharUpgradeData" + selectedCharacter);
        float currentStamina = settings.StartingStamina;

        if (upgradeEntities.Count > 0)
        {
            CSCharacterData charData = DataProviderHelper.GetCharData(selectedCharacter);
            string key = "CharUpgradeData" + selectedCharacter;
            StateEntity upgradeData = stateContext.GetEntitiesWithName(key).SingleEntity();
            // Find returns null if no upgrade matches the saved level, and reading Stamina then
            // throws.
            currentStamina = charData.Upgrades.Find((CharactersUpgradesBalancingData up) => up.Level == upgradeData.integer.Amount).Stamina;
            // Writes back into shared settings, so the value persists for later reads of
            // StartingStamina.
            settings.StartingStamina = currentStamina;
        }

        character1.AddStamina(currentStamina);
        character1.isCameraAttached = true;

        Vector2 colliderSize = SettingsService.SettingsSO.ColliderNormal;
        character1.ReplaceColliderSize(colliderSize.x, colliderSize.y);
    }
}
