/*
 * When an entity with a World component is marked Dead during a PVE game, the world's score is
 * sent as a SavedData entity named HighScoreSend. A world without a Score sends 0. However many
 * entities are collected in one pass, a single value is sent.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
	public class SaveScoreResultSystem : ReactiveSystem<GameEntity> {
		public SaveScoreResultSystem(Contexts contexts) : base(contexts.game) {
		}
		
		protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
			return context.CreateCollector(GameMatcher.Dead);
		}

		protected override bool Filter(GameEntity entity) {
			return entity.hasWorld;
		}

		protected override void Execute(List<GameEntity> entities) {
			SaveHighScore();
		}

		private void SaveHighScore() {
			if (SettingsService.SettingsSO.GameplayType.Equals(GameplayType.PVE)) {
				// These reads and writes go through Contexts.sharedInstance rather than contexts
				// passed to the constructor.
				var worldEntity = Contexts.sharedInstance.game.worldEntity;
				var highScore = worldEntity.hasScore ? worldEntity.score.Value : 0;
				var e = Contexts.sharedInstance.state.CreateEntity();
				e.isSavedData = true;
				e.AddName("HighScoreSend");
				e.AddInteger(highScore);
            }
		}

	}
}
