/*
 * Decides, after the death animation, whether an unhandled death ends in a free resurrection or a
 * revive offer. A fully charged resurrect ability on the player or the companion starts a
 * zero-price transaction carrying the ReviveAbilityDelay setting. Otherwise the free revive offer
 * is tried through static flags on MidenoIapHelper. A purchased offer revives once, and an
 * unpurchased one that can be bought opens the ReviveOffer dialog once. Any branch that acts sets
 * isDeathHandled; if none acts, the death stays unhandled for the other systems and the end
 * screen.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
  // System responsible for player restore at free using ability charges
  public class PlayerDieRestoreAbilitySystem : ReactiveSystem<GameEntity>
  {
    private readonly GameContext gameContext;
    private readonly StateContext stateContext;

    public PlayerDieRestoreAbilitySystem(Contexts contexts) : base(contexts.game)
    {
      gameContext = contexts.game;
      stateContext = contexts.state;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
      return context.CreateCollector(GameMatcher.DyingAnimFinished);
    }

    protected override bool Filter(GameEntity entity)
    {
      return entity.isPlayer && entity.isDeathHandled == false;
    }

    protected override void Execute(List<GameEntity> entities)
    {
      GameEntity player = gameContext.playerEntity;

      bool hasChargedReviewAbility = HasReviveAbilityCharged();
      if (hasChargedReviewAbility)
      {
        ResurrectForFree();
        player.isDeathHandled = true;
      }

      // Re-checked after the charged-ability branch, so the offer is only considered when no
      // charged ability was used.
      if(!player.isDeathHandled)
        FreeReviveOffer();
    }

    private void FreeReviveOffer()
    {
      Debug.LogError("Morrow FreeReviveOffer()");
      GameEntity player = gameContext.playerEntity;
      // These flags are static, so they carry over between deaths; marking the offer triggered
      // before resurrecting limits a bought offer to one revive.
      if (MidenoIapHelper.alreadyBuyFreeReviveOffer)
      {
        if (!MidenoIapHelper.FreeReviveOfferTriggered)
        {        
          MidenoIapHelper.FreeReviveOfferTriggered = true;
          ResurrectForFree();
          player.isDeathHandled = true;
        }
      }
      else if (MidenoIapHelper.FreeReviveOfferBuyTriggered ==false && MidenoIapHelper.CanBuyFreeReviveOffer)
      {
        // The death is claimed before the dialog opens, so the end screen does not appear behind
        // the offer.
        player.isDeathHandled = true;
        ShowFreeReviveOffer();
      }
    }

    private void ShowFreeReviveOffer()
    {
      MidenoIapHelper.FreeReviveOfferBuyTriggered = true;
      MidenoDialogStateManage.Instance.OpenDialog(MidenoDialogEnum.ReviveOffer, null);
    }

    private void ResurrectForFree()
    {
      StateEntity entity = stateContext.CreateEntity();
      entity.isTransaction = true;
      entity.AddHardCurrencyPrice(0);
      entity.isTransactionBegin = true;
      // The revive delay comes from powerup settings and travels with the transaction entity.
      entity.AddBoughtPlayerResurect(SettingsService.GetSetting<SettingsPowerupsSO>().ReviveAbilityDelay);
    }

    private bool HasReviveAbilityCharged()
    {
      // Player resurrect
      bool playerResurrect = gameContext.playerEntity.hasAbilityResurrect &&
                             Mathf.Approximately(gameContext.playerEntity.abilityChargingProgress.PercentCharged, 1f);

      // Companion resurrect
      bool companionResurrect = gameContext.companionEntity != null &&
                                gameContext.companionEntity.hasAbilityResurrect &&
                                Mathf.Approximately(gameContext.companionEntity.abilityChargingProgress.PercentCharged, 1f);

      return playerResurrect || companionResurrect;
    }
  }
}
