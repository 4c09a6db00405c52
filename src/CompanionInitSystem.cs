/*
 * Runs once at initialization. It reads the selected companion index from the state entity named
 * by CompanionSelectedSaveDataSystem.selectKey and returns if there is none. Otherwise it builds
 * one game entity flagged to load asynchronously, which AddViewSystem then picks up through its
 * Asset.
 */
using Entitas;
using Selrolor.MinisRun;
using UnityEngine;

/// <summary>
/// Creates the companion entity from the saved companion selection, when one is selected, beside
/// the player: its asset, ability and offset to the player.
/// </summary>
public class CompanionInitSystem : IInitializeSystem
{
    private readonly GameContext gameContext;
    private readonly StateContext stateContext;

    public CompanionInitSystem(Contexts contexts)
    {
        gameContext = contexts.game;
        stateContext = contexts.state;
    }

    public void Initialize()
    {
        SettingsSO settingsSo = SettingsService.SettingsSO;

        var companionSelection = stateContext.GetEntitiesWithName(CompanionSelectedSaveDataSystem.selectKey);
        // If no entity has that name, the index is -1 and nothing is created; a stored negative
        // amount also ends here. For example, a stored 2 selects CompanionSettings[2] and
        // GetCompData(2).
        int compIndex = companionSelection.Count > 0 ? companionSelection.SingleEntity().integer.Amount : -1;
        if (compIndex < 0)
        {
            return;
        }

        GameEntity companion = gameContext.CreateEntity();

        companion.isCompanion = true;
        companion.AddAsset("Companions/Ingame/" + settingsSo.CompanionSettings[compIndex].IngameAssetName);
        // This flag is set after AddAsset and still counts, because AddViewSystem reads it when it
        // executes, not when its collector fires.
        companion.isLoadAssetAsync = true;
        companion.AddPosition(settingsSo.PlayerCameraOffset + settingsSo.AnchorToPlayer);
        companion.AddOffsetPosition(settingsSo.AnchorToPlayer);
        companion.AddCompanionSelectedName(DataProviderHelper.GetCompData(compIndex).Name);

        companion.AddSetupAbility(compIndex);

        // CameraAttached makes AddViewSystem put the instance under the main camera's parent.
        companion.isCameraAttached = true;
        companion.isPlayerAttached = true;
    }
}
