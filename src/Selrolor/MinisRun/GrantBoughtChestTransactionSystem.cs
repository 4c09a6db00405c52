/*
 * Applies the rewards of a bought chest once its transaction is validated, then opens the chest
 * reveal dialog with them. Each prepared reward is routed by type. Character and companion rewards
 * add parts through new save-request entities and can flag the reward as new by posting an unlock
 * to the UI. Hard and soft currency are added straight to the HardCurrency or Coins entities,
 * which are then marked to save. After all rewards are stored, the shared list is reordered so new
 * unlocks come first, and that same list goes to the reveal setup.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace Selrolor.MinisRun {
  public class GrantBoughtChestTransactionSystem : ReactiveSystem<StateEntity> {
    readonly StateContext stateContext;
    readonly UIContext uiContext;

    public GrantBoughtChestTransactionSystem(Contexts contexts) : base(contexts.state) {
      this.stateContext = contexts.state;
      this.uiContext = contexts.uI;
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
      return context.CreateCollector(StateMatcher.TransactionValidated.Added());
    }

    protected override bool Filter(StateEntity entity) {
      return entity.isTransaction && !entity.isTransactionGranted && entity.hasBoughtChestPrepared;
    }

    protected override void Execute(List<StateEntity> entities) {
      foreach (var e in entities) {
        if (e.hasBoughtChestPrepared) {
          GrantChest(e.boughtChestPrepared.PreparedChestRewards);
          // GrantChest must run first: it sets IsNew and OptionalName on the rewards and reorders
          // the list that ShowChest passes on. The transaction must also carry a boughtChest
          // component.
          ShowChest(e.boughtChest.Chest, e.boughtChestPrepared.PreparedChestRewards);
        }
      }
    }

    private void GrantChest(List<GeneratedReward> rewardsData) {
      foreach (var data in rewardsData) {
        SaveCurrentReward(data);
      }

      // OrderByDescending on a bool puts true first and keeps ties in their original order, so [A
      // old, B new, C old] becomes [B, A, C]. ToList takes a copy because the list is cleared
      // next, and refilling the same list object keeps the new order visible to every holder of
      // it, including the boughtChestPrepared component.
      var newRewards = rewardsData.OrderByDescending(x => x.IsNew).ToList();
      rewardsData.Clear();
      rewardsData.InsertRange(0, newRewards);
    }

    /// <summary>
    /// Opens the reveal on top; its setup carries the chest and the rewards in their new order.
    /// </summary>
    private void ShowChest(ChestData chest, List<GeneratedReward> rewardsData) {
      uiContext.OpenDialog<ChestRevealScreen>();
      UIEntity setupEntity = uiContext.CreateEntity();
      setupEntity.AddUIChestRewardRequest(chest, rewardsData);
      setupEntity.isRefreshScreen = true;
    }

    /// <summary>
    /// Each check acts only on its own reward type, so a reward is handled by at most one of them.
    /// </summary>
    private void SaveCurrentReward(GeneratedReward reward) {
      CheckCharPartsReward(reward);
      CheckCompPartsReward(reward);
      CheckCurrencyReward(reward);
    }

    private void CheckCharPartsReward(GeneratedReward reward) {
      if (reward.Type != ItemType.Character) {
        return;
      }

      int charIndex = reward.Index;
      var characterBalancingMap = stateContext.balancingDataEntity.characterStaticBalancingData.Map;

      // A negative index means the reward identifies the character by name, so the index is looked
      // up from OptionalName. Otherwise the name is filled in from the balancing map.
      if (charIndex < 0 ) {
        charIndex = DataProviderHelper.GetCharIndexFromName(reward.OptionalName);
      } else {
        reward.OptionalName = characterBalancingMap[charIndex].Name;
      }

      // Only an index present in the balancing map gets parts or an unlock; a name that resolves
      // to an unknown index leaves the reward unchanged.
      if (characterBalancingMap.ContainsKey(charIndex)) {
        IncreaseCharPartsAmount(charIndex, reward.Amount);
        // Runs after the parts increase; IsNew is true only when this reward unlocks the
        // character.
        reward.IsNew = UnlockCharIfNeeded(charIndex, characterBalancingMap[charIndex].Unlocked);
      }
    }

    private void CheckCompPartsReward(GeneratedReward reward) {
      if (reward.Type != ItemType.Companion) {
        return;
      }

      int compIndex = reward.Index;
      var companionBalancingMap = stateContext.balancingDataEntity.companionsStaticBalancingData.Map;

      if ( compIndex < 0 ) {
        compIndex = DataProviderHelper.GetCompIndexFromName(reward.OptionalName);
      } else {
        reward.OptionalName = companionBalancingMap[compIndex].Name;
      }

      if (companionBalancingMap.ContainsKey(compIndex)) {
        IncreaseCompPartsAmount(compIndex, reward.Amount);
        reward.IsNew = UnlockCompIfNeeded(compIndex, companionBalancingMap[compIndex].Unlocked);
      }
    }

    private void CheckCurrencyReward(GeneratedReward reward) {
      // For currency rewards, Index carries the currency kind; any other index adds nothing.
      if ( reward.Type == ItemType.Currency && reward.Index == (int) TransactionValueType.Hard){
        StateEntity hardCurrencyEntity = stateContext.GetEntitiesWithName("HardCurrency").SingleEntity();
        int amount = hardCurrencyEntity.integer.Amount + reward.Amount;
        hardCurrencyEntity.ReplaceInteger(amount);
        hardCurrencyEntity.isToSave = true;
      } else if (reward.Type == ItemType.Currency && reward.Index == (int) TransactionValueType.Soft){
        StateEntity coinsEntity = stateContext.GetEntitiesWithName("Coins").SingleEntity();
        int amount = coinsEntity.integer.Amount + reward.Amount;
        coinsEntity.ReplaceInteger(amount);
        coinsEntity.isToSave = true;
      }
    }

    private void IncreaseCharPartsAmount(int charId, int rewardAmount) {
      string label = "CharPartsData" + charId;

      StateEntity charPartsDataEntity = stateContext.GetEntitiesWithName(label).SingleEntity();
      // A chest giving 5 parts to a character holding 12 produces a save request carrying 17, and
      // the CharPartsData entity itself stays at 12.
      int amount = charPartsDataEntity.integer.Amount + rewardAmount;

      var saveChartPartsEntity = stateContext.CreateEntity();
      saveChartPartsEntity.isSavedData = true;
      saveChartPartsEntity.AddLabel("CharPartsData" + charId);
      saveChartPartsEntity.AddInteger(amount);
      saveChartPartsEntity.AddName("CharPartsDataSend");
    }

    private void IncreaseCompPartsAmount(int compId, int rewardAmount) {
      string label = "CompPartsData" + compId;

      StateEntity compPartsDataEntity = stateContext.GetEntitiesWithName(label).SingleEntity();
      int amount = compPartsDataEntity.integer.Amount + rewardAmount;

      var saveCompPartsEntity = stateContext.CreateEntity();
      saveCompPartsEntity.isSavedData = true;
      saveCompPartsEntity.AddLabel("CompPartsData" + compId);
      saveCompPartsEntity.AddInteger(amount);
      saveCompPartsEntity.AddName("CompPartsDataSend");
    }

    private bool UnlockCharIfNeeded(int charId, bool unlockedByDefault) {
      string label = "CharUnlockData" + charId;
      StateEntity charUnlockDataEntity = stateContext.GetEntitiesWithName(label).SingleEntity();

      // A character counts as locked only when its saved flag is false and balancing does not
      // unlock it by default. The saved flag is not changed here; the method only posts a
      // UICharacterUnlocked entity.
      if (!charUnlockDataEntity.boolean.Value && !unlockedByDefault) {
        UIEntity characterUnlockedEntity = uiContext.CreateEntity();
        characterUnlockedEntity.AddUICharacterUnlocked(charId);
        return true;
      }

      return false;
    }

    private bool UnlockCompIfNeeded(int compId, bool unlockedByDefault) {
      string label = "CompUnlockData" + compId;
      StateEntity compUnlockDataEntity = stateContext.GetEntitiesWithName(label).SingleEntity();

      if (!compUnlockDataEntity.boolean.Value && !unlockedByDefault) {
        UIEntity compUnlockedEntity = uiContext.CreateEntity();
        compUnlockedEntity.AddUICompanionUnlocked(compId);
        return true;
      }

      return false;
    }
  }
}
