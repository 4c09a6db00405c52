/*
 * Reacts to an entity gaining EndlessNewSkinLoaded while it also has a current stage and a
 * selected new skin. It queues one level element for each platform and obstacle asset of that
 * skin, all at the same spot just past the destroy-zone offset. Asset names come from the skin's
 * name in the lands settings, and the ball obstacle has no suffix. firstLoad shuts the system off
 * after the first handled batch, so later skin loads spawn nothing here.
 */
using Entitas;
using System.Collections.Generic;
using Selrolor.MinisRun;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class WorldEndlessInitSpawnSecondSkinSystem : ReactiveSystem<GameEntity>
	{
		private readonly GameContext gameContext;
		/// <summary>
		/// Starts false and is set after the first handled entity; once true, Filter rejects every
		/// later entity.
		/// </summary>
		private bool firstLoad;
		private List<LevelElementData> levelElements;
		private List<string> objectsToSpawn;
		private LandsSettingsSO landsSettings;

		public WorldEndlessInitSpawnSecondSkinSystem(Contexts contexts) : base(contexts.game)
		{
			gameContext = contexts.game;
			levelElements = new List<LevelElementData>();
			objectsToSpawn = new List<string>();
			landsSettings = SettingsService.GetSetting<LandsSettingsSO>();
		}

		protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) =>
			context.CreateCollector(GameMatcher.EndlessNewSkinLoaded);

		protected override bool Filter(GameEntity entity) =>
			entity.hasEndlessCurrentStage && entity.hasEndlessSelectedNewSkin && entity.hasEndlessNewSkinLoaded &&
			!firstLoad;

		protected override void Execute(List<GameEntity> entities)
		{
			foreach (GameEntity entity in entities)
			{
				Land newSkin = entity.endlessSelectedNewSkin.SelectedSkin;
				SpawnNewSkinObjects(gameContext.worldEntity, landsSettings.Settings[newSkin].skinName,
					SettingsService.SettingsSO.DestroyZoneOffset + 2f);

				// Filter is checked when the batch is collected, so every entity already in this
				// batch is still processed even after this flag is set.
				firstLoad = true;
			}
		}

		/// <summary>
		/// Reuses the two list fields: both are cleared first, then filled with eight asset names
		/// and eight matching elements.
		/// </summary>
		private void SpawnNewSkinObjects(GameEntity world, string worldSuffix, float posX)
		{
			levelElements.Clear();
			objectsToSpawn.Clear();

			objectsToSpawn.Add("Platform" + worldSuffix);
			objectsToSpawn.Add("PlatformLeftEdge" + worldSuffix);
			objectsToSpawn.Add("PlatformRightEdge" + worldSuffix);
			objectsToSpawn.Add("FloatingPlatform" + worldSuffix);
			objectsToSpawn.Add("ObstacleCeiling" + worldSuffix);
			objectsToSpawn.Add("ObstacleHigh" + worldSuffix);
			objectsToSpawn.Add("ObstacleLow" + worldSuffix);
			objectsToSpawn.Add("ObstacleBall");

			for (int i = 0; i < objectsToSpawn.Count; i++)
			{
				// Every element gets the same position, e.g. a DestroyZoneOffset of 20 places all
				// eight at (22, -7, 0).
				levelElements.Add(new LevelElementData
				{
					AssetName = objectsToSpawn[i],
					Position = new Vector3(posX, -7f, 0f)
				});
			}

			gameContext.AddLevelElements(levelElements);
			objectsToSpawn.Clear();
		}
	}
}
