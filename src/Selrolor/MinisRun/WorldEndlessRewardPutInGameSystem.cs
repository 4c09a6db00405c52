/*
 * Reacts once a reward is marked chosen and the player has a pending reward spot, and turns that
 * reward into level elements at the spot. A chest becomes one chest element carrying its rarity,
 * and a big coin becomes three big gold coins placed above, left and right of the spot. Afterwards
 * the reward markers and the spot are cleared from the player, and the world records whether a
 * chest is now in the tunnel. The level element list is a reused field, cleared once at the start
 * of each Execute.
 */
using Entitas;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class WorldEndlessRewardPutInGameSystem : ReactiveSystem<GameEntity>
	{
		private readonly GameContext gameContext;
		private List<LevelElementData> levelElements;

		public WorldEndlessRewardPutInGameSystem(Contexts contexts) : base(contexts.game)
		{
			gameContext = contexts.game;
			levelElements = new List<LevelElementData>();
		}

		protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) =>
			context.CreateCollector(GameMatcher.RewardChosen);

		protected override bool Filter(GameEntity entity) =>
			entity.isRewardChosen && (entity.isRewardBigCoin || entity.hasRewardChest) &&
			gameContext.playerEntity.hasRewardSpotSpawned;

		protected override void Execute(List<GameEntity> entities)
		{
			// Cleared once per batch rather than per reward, so elements from earlier rewards in
			// the same batch stay in the list.
			levelElements.Clear();
			GameEntity playerEntity = gameContext.playerEntity;
			foreach (GameEntity entity in entities)
			{
				if (entity.hasRewardChest)
				{
					PutChestIntoLevel(playerEntity.rewardSpotSpawned.Position, entity.rewardChest.Rarity);
					entity.RemoveRewardChest();
					ChestInTunnel(true);
				}
				else
				{
					PutBigCoinIntoLevel(playerEntity.rewardSpotSpawned.Position);
					entity.isRewardBigCoin = false;
					ChestInTunnel(false);
				}

				// Removing the spot means Filter rejects later RewardChosen changes until a new
				// spot is spawned.
				playerEntity.RemoveRewardSpotSpawned();
				entity.isRewardChosen = false;
			}
		}

		private void PutChestIntoLevel(Vector2 position, Rarity rarity)
		{
			LevelElementData levelElementData = new LevelElementData
			{
				AssetName = "ChestReward",
				Collectible = {IsEnabled = true, Type = CollectibleType.Chest, Rarity = rarity},
				Position = position
			};

			levelElements.Add(levelElementData);
			gameContext.AddLevelElements(levelElements);
		}

		private void PutBigCoinIntoLevel(Vector2 position)
		{
			// E.g. a spot at (10, 2) places coins at (10, 3), (9, 2) and (11, 2).
			List<Vector2> offsets = new List<Vector2>
			{
				position + Vector2.up,
				position + Vector2.left,
				position + Vector2.right
			};

			foreach (Vector2 offset in offsets)
			{
				string assetName = "BigGoldCoin";
				LevelElementData levelElementData = new LevelElementData
				{
					AssetName = assetName, Collectible = {IsEnabled = true, Type = CollectibleType.BigGoldCoin},
					Position = offset
				};

				levelElements.Add(levelElementData);
			}

			gameContext.AddLevelElements(levelElements);
		}

		private void ChestInTunnel(bool isPresent)
		{
			GameEntity world = gameContext.worldEntity;
			// Set true for a chest and false for big coins, so the flag always reflects the most
			// recently placed reward.
			world.isEndlessChestInTunnel = isPresent;
		}
	}
}
