/*
 * Keeps the player's chests list, seeded with None at initialization, as a record of rising chest
 * rarities. When a chosen reward still holds a chest rarer than the last entry, that rarity is
 * appended and the component is replaced. Because appends here are only ever higher, the last
 * entry is read as the highest chest obtained.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
	public class WorldEndlessRewardUpdateHighestChestEventuallySystem : ReactiveSystem<GameEntity>,
		IInitializeSystem
	{
		private readonly GameContext gameContext;

		public WorldEndlessRewardUpdateHighestChestEventuallySystem(Contexts contexts) : base(contexts.game)
		{
			gameContext = contexts.game;
		}

		public void Initialize()
		{
			GameEntity playerEntity = gameContext.playerEntity;
			List<Rarity> chestsList = new List<Rarity>()
			{
				Rarity.None
			};

			// Must run before any reward Execute, since both reward systems that read chestsList
			// index it without checking the component exists.
			playerEntity.AddChestsList(chestsList);
		}

		protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) =>
			context.CreateCollector(GameMatcher.RewardChosen);

		protected override bool Filter(GameEntity entity) =>
			entity.isRewardChosen && entity.hasRewardChest;

		protected override void Execute(List<GameEntity> entities)
		{
			foreach (GameEntity entity in entities)
			{
				// Runs before WorldEndlessRewardPutInGameSystem in the feature, which removes
				// RewardChest from the same entity.
				UpdateHighestChestRewardEventually(entity.rewardChest.Rarity);
			}
		}

		private void UpdateHighestChestRewardEventually(Rarity rarity)
		{
			if (rarity > GetHighestChestAlreadyObtained())
			{
				GameEntity playerEntity = gameContext.playerEntity;
				List<Rarity> chestsList = playerEntity.chestsList.ChestsList;
				chestsList.Add(rarity);

				// Replaced with the same list instance so the component change is still raised
				// through the entity.
				playerEntity.ReplaceChestsList(chestsList);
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
