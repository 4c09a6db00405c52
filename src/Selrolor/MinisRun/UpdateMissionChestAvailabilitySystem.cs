/*
 * When a player entity is granted a mission chest in a PVE game, a SavedData entity named
 * ChestDataSend is emitted. It is labelled ChestData plus the current world index and carries
 * true. A single entity is emitted per pass, however many players are collected.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
	public class UpdateMissionChestAvailabilitySystem : ReactiveSystem<GameEntity> {

		readonly StateContext stateContext;

		public UpdateMissionChestAvailabilitySystem(Contexts contexts) : base(contexts.game) {
			this.stateContext = contexts.state;
		}

		protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
			return context.CreateCollector(GameMatcher.MissionChestGranted);
		}

		protected override bool Filter(GameEntity entity) {
			return entity.isPlayer && entity.isMissionChestGranted;
		}

		protected override void Execute(List<GameEntity> entities) {
			if (SettingsService.SettingsSO.GameplayType.Equals(GameplayType.PVE)) {
				var chestKey = "ChestData" + SettingsService.SettingsSO.WorldIndex;
				var e = stateContext.CreateEntity();
				e.isSavedData = true;
				e.AddName("ChestDataSend");
				e.AddLabel(chestKey);
				e.AddBoolean(true);
			}
		}
	}
}
