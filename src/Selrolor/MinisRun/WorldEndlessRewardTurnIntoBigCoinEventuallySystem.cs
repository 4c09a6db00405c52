/*
 * Reacts when an entity gains a RewardChest. It compares the chest's rarity with the last entry in
 * the player's chests list, or None when the list is empty. If the new rarity is not higher, the
 * chest is swapped for a big coin. The entity is marked chosen either way, which triggers the
 * systems that record and place the reward.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
	public class WorldEndlessRewardTurnIntoBigCoinEventuallySystem : ReactiveSystem<GameEntity>
	{
		private readonly GameContext gameContext;

		public WorldEndlessRewardTurnIntoBigCoinEventuallySystem(Contexts contexts) : base(contexts.game)
		{
			gameContext = contexts.game;
		}

		protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) =>
			context.CreateCollector(GameMatcher.RewardChest);

		protected override bool Filter(GameEntity entity) =>
			entity.hasRewardChest;

		protected override void Execute(List<GameEntity> entities)
		{
			foreach (GameEntity entity in entities)
			{
				TurnChestIntoBigCoinEventually(entity);
				entity.isRewardChosen = true;
			}
		}

		private void TurnChestIntoBigCoinEventually(GameEntity entity)
		{
			Rarity highestRarity = GetHighestChestAlreadyObtained();
			
			// Relies on Rarity's enum order; e.g. with Rare already obtained, a Common or Rare
			// chest becomes a big coin while an Epic stays a chest.
			if (entity.rewardChest.Rarity <= highestRarity)
			{
				entity.RemoveRewardChest();
				entity.isRewardBigCoin = true;
			}
		}

		private Rarity GetHighestChestAlreadyObtained()
		{
			GameEntity playerEntity = gameContext.playerEntity;
			List<Rarity> chestsList = playerEntity.chestsList.ChestsList;

			if (chestsList.Count > 0)
			{
				return chestsList[chestsList.Count - 1];
			}

			return Rarity.None;
		}
	}
}
