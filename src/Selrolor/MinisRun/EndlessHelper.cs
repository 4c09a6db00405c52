using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public static class EndlessHelper
	{
		/// <summary>
		/// The lands of every trophy level reached so far, in level order.
		/// </summary>
		public static List<Land> GetAvailableLands()
		{
			StateContext stateContext = Contexts.sharedInstance.state;
			HashSet<StateEntity> levelEntities = stateContext.GetEntitiesWithName(TrophyProgressionLevelSaveDataSystem.TROPHY_LEVEL_SAVE_KEY);
			int trophyLevel = levelEntities.Count > 0 ? levelEntities.SingleEntity().integer.Amount : 0;

			return stateContext.balancingDataEntity.trophyLevelsBalancingData.Map.Values
				.Where(x => x.Level <= trophyLevel)
				.OrderBy(x => x.Level)
				.Select(x => x.LAND)
				.Distinct()
				.ToList();
		}

		/// <summary>
		/// A random land not used yet; once every land was used, any land.
		/// </summary>
		public static Land GetSkinWithoutRepetitionIfPossible(List<Land> skinsAlreadyUsed, List<Land> availableSkins)
		{
			List<Land> notUsed = availableSkins.Except(skinsAlreadyUsed).ToList();
			List<Land> candidates = notUsed.Count > 0 ? notUsed : availableSkins;

			return candidates[Random.Range(0, candidates.Count)];
		}

		/// <summary>
		/// A land chosen again starts a new round of lands, so the list then holds only it.
		/// </summary>
		public static void UpdateAlreadyUsedSkinsListIfPossible(List<Land> skinsAlreadyUsed, Land chosenSkin)
		{
			if (skinsAlreadyUsed.Contains(chosenSkin))
			{
				skinsAlreadyUsed.Clear();
			}

			skinsAlreadyUsed.Add(chosenSkin);
		}

		public static List<EndlessStagePartData> GetStagePartsWithDifficulty(List<EndlessStagePartData> parts, int difficulty, StagePartType type)
		{
			return parts.FindAll(x => x.Difficulty == difficulty && x.Type == type);
		}

		/// <summary>
		/// Names of the characters played in this run, in playing order.
		/// </summary>
		public static List<string> GetRelayedCharacterList()
		{
			GameEntity player = Contexts.sharedInstance.game.playerEntity;
			var characters = Contexts.sharedInstance.state.balancingDataEntity.characterStaticBalancingData.Map;

			if (player == null || !player.hasPlayedCharacters)
			{
				return new List<string>();
			}

			return player.playedCharacters.CharIds
				.Where(characters.ContainsKey)
				.Select(x => characters[x].Name)
				.ToList();
		}

		/// <summary>
		/// How far the world has run into the given part of the stage, and the part's name.
		/// </summary>
		public static float GetDistanceFromPart(int partIndex, out string part)
		{
			GameEntity world = Contexts.sharedInstance.game.worldEntity;
			List<EndlessStagePartData> parts = world.hasEndlessAvailableStageParts ? world.endlessAvailableStageParts.Parts : null;

			part = parts != null && partIndex >= 0 && partIndex < parts.Count ? parts[partIndex].PartName : string.Empty;

			float partStart = world.hasEndlessCurrentPartDistance ? world.endlessCurrentPartDistance.Distance : 0f;
			return world.world.Distance - partStart;
		}
	}
}
