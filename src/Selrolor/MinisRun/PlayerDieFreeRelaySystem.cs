/*
 * Offers a free character relay in EndlessRun mode when the player dies. It runs on the Dead
 * trigger, before the death animation ends. If a free relay is allowed and a replacement character
 * id is found, the system sets NewCharId and begins a zero-price BoughtPlayerRelay transaction in
 * the state context. It then counts the free relay and marks the death handled, so the
 * DyingAnimFinished systems filter the player out and no end screen is shown.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
  //System responsible for player relay player at free
  public class PlayerDieFreeRelaySystem : ReactiveSystem<GameEntity>
  {
    private readonly GameContext gameContext;
    private readonly StateContext stateContext;

    public PlayerDieFreeRelaySystem(Contexts contexts) : base(contexts.game)
    {
      gameContext = contexts.game;
      stateContext = contexts.state;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
      return context.CreateCollector(GameMatcher.Dead);
    }

    protected override bool Filter(GameEntity entity)
    {
      return entity.isPlayer && entity.isDeathHandled == false &&
              SettingsService.SettingsSO.GameplayType == GameplayType.EndlessRun;
    }

    protected override void Execute(List<GameEntity> entities)
    {
      //no charges on first run
      if (TutorialHelpers.IsFirstRun()) return;

      GameEntity player = gameContext.playerEntity;
      int charId = PlayerRestoreHelper.GetNewRelayCharacter();

      // A negative id from GetNewRelayCharacter is treated as no candidate, which blocks the relay
      // even if a free one is allowed.
      bool isFreeRelayAvailable = PlayerRestoreHelper.IsRelayForFreeAvailable() && charId >= 0;
      if (isFreeRelayAvailable)
      {
        MakeRelay(charId);
        CountDoneFreeRelays();

        // Set here, at Dead time, so the relay, restore and finalize systems that filter on
        // isDeathHandled skip this death.
        player.isDeathHandled = true;
      }
    }

    private void MakeRelay(int charId)
    {
      GameEntity player = gameContext.playerEntity;
      player.ReplaceNewCharId(charId);
      StartTransaction();
    }

    private void CountDoneFreeRelays()
    {
      GameEntity player = gameContext.playerEntity;
      // Starts from 0 when the component is absent, so the first free relay stores 1 and the next
      // stores 2.
      int relay = player.hasRelaysForFreeDone ? player.relaysForFreeDone.Amount : 0;
      player.ReplaceRelaysForFreeDone(relay + 1);
    }

    private void StartTransaction()
    {
      // The relay goes through the transaction entity flow with a price of 0 instead of changing
      // the player directly.
      StateEntity entity = stateContext.CreateEntity();
      entity.isTransaction = true;
      entity.isBoughtPlayerRelay = true;
      entity.AddHardCurrencyPrice(0);
      entity.isTransactionBegin = true;
    }

  } // PlayerDieFreeRelaySystem;
} // Selrolor.MinisRun;
