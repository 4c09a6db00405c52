using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
  /// <summary>
  /// Rolls the rewards of a bought chest from its content rows before the transaction is
  /// validated: each currency row (SC, HC) comes with its probability; from the Parts rows,
  /// between MinPartsAmount and MaxPartsAmount different rows are drawn, weighted by probability.
  /// Each reward's amount lies in its row's range.
  /// </summary>
  public class PrepareBoughtChestTransactionSystem : ReactiveSystem<StateEntity> {
    public PrepareBoughtChestTransactionSystem(Contexts contexts) : base(contexts.state) {
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
      return context.CreateCollector(StateMatcher.BoughtChest.Added());
    }

    protected override bool Filter(StateEntity entity) {
      return entity.isTransaction && entity.hasBoughtChest && !entity.hasBoughtChestPrepared;
    }

    protected override void Execute(List<StateEntity> entities) {
      foreach (var e in entities) {
        e.AddBoughtChestPrepared(PrepareChest(e.boughtChest.Chest));
      }
    }

    private List<GeneratedReward> PrepareChest(ChestData chest) {
      var rewards = new List<GeneratedReward>();
      foreach (var row in chest.RewardsData.Where(x => x.Group != GroupType.Parts)) {
        if (Random.Range(0f, 1f) <= row.Probability) {
          rewards.Add(CreateReward(row));
        }
      }

      var parts = chest.RewardsData.Where(x => x.Group == GroupType.Parts).ToList();
      int partsCount = Random.Range(chest.MinPartsAmount, chest.MaxPartsAmount + 1);
      for (int i = 0; i < partsCount && parts.Count > 0; i++) {
        ChestRewardData row = DrawRow(parts);
        parts.Remove(row);
        rewards.Add(CreateReward(row));
      }
      return rewards;
    }

    private ChestRewardData DrawRow(List<ChestRewardData> rows) {
      float roll = Random.Range(0f, rows.Sum(x => x.Probability));
      foreach (var row in rows) {
        roll -= row.Probability;
        if (roll <= 0) {
          return row;
        }
      }
      return rows.Last();
    }

    private GeneratedReward CreateReward(ChestRewardData row) {
      return new GeneratedReward(row.Type, row.Rarity, row.Index, Random.Range(row.AmountMin, row.AmountMax + 1));
    }
  }
}
