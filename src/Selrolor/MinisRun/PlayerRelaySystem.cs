/*
 * Reacts to PlayerRelay being added to the player and swaps in the character named by NewCharId on
 * the same entity, so its other components carry over. The id joins the played characters that
 * GetNewRelayCharacter checks, and the ability name and SetupAbility are set from the new
 * character's ability. After the flags are cleared and BringBack restores stamina and protection,
 * each RelayListener is told the new id.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.Unity;
using UnityEngine;

namespace Selrolor.MinisRun
{
  // Bring back a dead player as the next relay character: his view and ability are the new character's, he runs on from his running point
  public class PlayerRelaySystem : ReactiveSystem<GameEntity>
  {
    private readonly GameContext gameContext;
    private readonly StateContext stateContext;
    private readonly IGroup<GameEntity> listeners;

    public PlayerRelaySystem(Contexts contexts) : base(contexts.game)
    {
      gameContext = contexts.game;
      stateContext = contexts.state;
      listeners = contexts.game.GetGroup(GameMatcher.RelayListener);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
      return context.CreateCollector(GameMatcher.PlayerRelay.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
      return entity.isPlayer && entity.isPlayerRelay;
    }

    protected override void Execute(List<GameEntity> entities)
    {
      foreach (GameEntity player in entities)
      {
        int charId = player.newCharId.Id;
        ReplaceView(player, gameContext.worldEntity.relayableCharactersPrefabs.relayCharPrefabs[charId]);

        player.playedCharacters.CharIds.Add(charId);
        // The list was changed in place, so replacing the component with the same list is what
        // raises the change for anything reacting to PlayedCharacters.
        player.ReplacePlayedCharacters(player.playedCharacters.CharIds);
        player.ReplaceCurrentCharacterId(charId);
        CSCharacterData charData = DataProviderHelper.GetCharData(charId);
        player.ReplaceCurrentCharacterAbiltyName(stateContext.balancingDataEntity.abilitiesBalancingData.Names[charData.Ability.ABILITYTYPE]);
        player.ReplaceSetupAbility(charId);

        // This uses the rigidbody of the new view, which LinkViewComponents bound in ReplaceView.
        player.viewLinkRigidbody2D.Component.velocity = Vector2.zero;
        player.isUnderTheScreen = false;
        player.isPlayerRelay = false;
        // Clearing DeathHandled lets the next death go through the death handlers again.
        player.isDeathHandled = false;
        PlayerResurrectSystem.BringBack(player);

        foreach (GameEntity e in listeners.GetEntities()) { e.relayListener.listener.OnCharRelay(charId); }
      }
    }

    private void ReplaceView(GameEntity player, GameObject prefab)
    {
      GameObject oldView = player.view.gameObject;
      oldView.Unlink();
      Object.Destroy(oldView);
      // The view must be removed before AddView, since Entitas throws when adding a component that
      // is already present.
      player.RemoveView();

      GameObject view = Object.Instantiate(prefab);
      // Under the camera's parent, the local offset below places the view at the running point
      // relative to the camera rig.
      if (player.isCameraAttached)
        view.transform.SetParent(Camera.main.transform.parent);
      view.transform.localPosition = SettingsService.SettingsSO.PlayerCameraOffset;
      // Position is read after the offset is applied, so it holds the resulting world position.
      player.ReplacePosition(view.transform.position);
      player.AddView(view);
      view.Link(player, gameContext);
      player.LinkViewComponents(view);
    }
  }
}
