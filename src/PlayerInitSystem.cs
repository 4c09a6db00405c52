/*
 * Runs once at start to build the player and a charging-bar entity from the shared settings object
 * and from state-context entities looked up by name. The chosen character index picks the
 * CharSettings entry, the character data, the ability name from the balancing data, and the
 * upgrade entry whose stamina is used. The ColliderSize set here is what
 * PlayerChangeColliderSystem copies onto the player's trigger collider.
 */
using System.Collections.Generic;
using Entitas;
using Selrolor.MinisRun;
using UnityEngine;

/// <summary>
/// Creates the player entity from the saved character selection, or index 0 if none exists, with
/// its asset, ability, stamina and collider, and the run's ability charging bar.
/// </summary>
public class PlayerInitSystem : IInitializeSystem
{
    private readonly GameContext gameContext;
    private readonly StateContext stateContext;

    public PlayerInitSystem(Contexts contexts)
    {
        gameContext = contexts.game;
        stateContext = contexts.state;
    }

    public void Initialize()
    {
        SettingsSO settingsSo = SettingsService.SettingsSO;
        
        var playerCharacterSelection = stateContext.GetEntitiesWithName("FirstCharSelectData");
        int charIndex = 0;
        // With no selection entity the index stays 0; SingleEntity expects exactly one entity with
        // the name.
        if (playerCharacterSelection.Count > 0)
        {
            var selectedChar = playerCharacterSelection.SingleEntity();
            charIndex = selectedChar.integer.Amount;
        }

        GameEntity player = gameContext.CreateEntity();
        
        player.isPlayer = true;
        player.AddAsset("Characters/Ingame/" + settingsSo.CharSettings[charIndex].IngameAssetName);
        player.isLoadAssetAsync = true;
        player.AddPosition(settingsSo.PlayerCameraOffset);

        player.AddSetupAbility(charIndex);
        
        // The played-characters list starts with only the starting index.
        player.AddPlayedCharacters(new List<int>{charIndex});
        player.AddCurrentCharacterId(charIndex);

        var charData = DataProviderHelper.GetCharData(charIndex);
        string characterAbilityName = stateContext.balancingDataEntity.abilitiesBalancingData.Names[charData.Ability.ABILITYTYPE];
        player.ReplaceCurrentCharacterAbiltyName(characterAbilityName);

        
        var charUpgradeData = stateContext.GetEntitiesWithName($"CharUpgradeData{charIndex}");
        var startingStamina = settingsSo.StartingStamina;
        // Without upgrade data the settings default is kept. With it, the upgrade whose Level
        // equals the stored level supplies the stamina, e.g. a stored level of 3 picks the Level 3
        // entry's Stamina.
        if (charUpgradeData.Count > 0) {
            var t = $"CharUpgradeData{charIndex}";
            var upgradesData = stateContext.GetEntitiesWithName(t).SingleEntity();
            startingStamina = charData.Upgrades
                                      .Find(up => up.Level == upgradesData.integer.Amount).Stamina;
            // The value is also written back into the shared settings object, so later readers of
            // StartingStamina see the upgraded figure.
            settingsSo.StartingStamina = startingStamina;
        }
        player.AddStamina(startingStamina);
        
        player.isCameraAttached = true;

        Vector2 playerColliderSize = SettingsService.SettingsSO.ColliderNormal;
        player.ReplaceColliderSize(playerColliderSize.x, playerColliderSize.y);

        // The charging bar is its own camera-attached entity, with an asset but no position.
        GameEntity chargingBar = gameContext.CreateEntity();
        chargingBar.AddAsset("AbilityChargingBar");
        chargingBar.isCameraAttached = true;
    }
}
