/*
 * Reacts to an entity gaining RewardSpotSpawned by picking a reward on the player entity: either a
 * big coin or a chest of some rarity. Chest probabilities come from the endless stage balancing
 * data. They are summed into cumulative thresholds and compared with one uniform roll between 0
 * and 1. A big coin is marked chosen immediately, while a chest only gets a RewardChest component,
 * which later systems act on.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class WorldEndlessRewardChooseRewardSystem : ReactiveSystem<GameEntity>
	{
		private readonly GameContext gameContext;
		private readonly StateContext stateContext;

		public WorldEndlessRewardChooseRewardSystem(Contexts contexts) : base(contexts.game)
		{
			gameContext = contexts.game;
			stateContext = contexts.state;
		}

		protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) =>
			context.CreateCollector(GameMatcher.RewardSpotSpawned);

		protected override bool Filter(GameEntity entity) =>
			entity.hasRewardSpotSpawned;

		protected override void Execute(List<GameEntity> entities)
		{
			foreach (GameEntity entity in entities)
			{
				ChooseReward();
			}
		}

		private void ChooseReward()
		{
			EndlessStagesBalancingData stageBalancingData = GetStageBalancingData();

			// Running totals, e.g. probabilities 0.4, 0.3, 0.2, 0.08, 0.02 give thresholds 0.4,
			// 0.7, 0.9, 0.98, 1.0, and a roll of 0.75 falls in the Rare band.
			float freeChance = stageBalancingData.Chestfreeprobablility;
			float commonChance = freeChance + stageBalancingData.Chestcommonprobablility;
			float rareChance = commonChance + stageBalancingData.Chestrareprobablility;
			float epicChance = rareChance + stageBalancingData.Chestepicprobablility;
			float legendaryChance = epicChance + stageBalancingData.Chestlegendaryprobablility;

			float random = UnityEngine.Random.Range(0f, 1f);
			GameEntity playerEntity = gameContext.playerEntity;

			// A roll of exactly 0, or a false IsRaceChestValid, yields a big coin instead of a
			// chest.
			if (random <= 0 || TTCR_Util.IsRaceChestValid() == false)
			{
				playerEntity.isRewardBigCoin = true;
				playerEntity.isRewardChosen = true;
			}
			else
			if (random > 0 && random <= freeChance)
			{
				playerEntity.AddRewardChest(Rarity.Free);
			}
			else
			if (random > 0 && random <= commonChance)
			{
				playerEntity.AddRewardChest(Rarity.Common);
			}
			else
			if (random > commonChance && random <= rareChance)
			{
				playerEntity.AddRewardChest(Rarity.Rare);
			}
			else
			if (random > rareChance && random <= epicChance)
			{
				playerEntity.AddRewardChest(Rarity.Epic);
			}
			else
			if (random > epicChance && random <= legendaryChance)
			{
				playerEntity.AddRewardChest(Rarity.Legendary);
			}
		}

		private EndlessStagesBalancingData GetStageBalancingData()
		{
			GameEntity world = gameContext.worldEntity;
			// The map key is the previous stage id minus the current difficulty level; e.g. stage
			// 7 at level 2 reads entry 5.
			int currentStageId = world.endlessPrevStage.StageId;

			return stateContext.balancingDataEntity.endlessStagesBalancingData
				.Map[currentStageId - world.difficulty.CurrentLevel];
		}
	}
}
