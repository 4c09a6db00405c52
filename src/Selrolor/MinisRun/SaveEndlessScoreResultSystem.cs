using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Saves the endless-run score when the player loses, and grants it as trophy score and the
	/// run's coins to the saved coins.
	/// </summary>
	public class SaveEndlessScoreResultSystem : ReactiveSystem<InputEntity>
	{
		public SaveEndlessScoreResultSystem(Contexts contexts) : base(contexts.input) { }

		protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) =>
			context.CreateCollector(InputMatcher.PlayerLost);

		/// <summary>
		/// Losses in other gameplay types are not saved.
		/// </summary>
		protected override bool Filter(InputEntity entity) =>
			SettingsService.SettingsSO.GameplayType == GameplayType.EndlessRun;

		protected override void Execute(List<InputEntity> entities)
		{
			SaveHighScore();
			GrantTrophyScore();
			GrantCoins();
		}

		private void SaveHighScore()
		{
			var gameContext = Contexts.sharedInstance.game;
			var worldEntity = gameContext.worldEntity;
			// With no score, 0 is saved.
			int newHighScore = worldEntity.hasScore ? worldEntity.score.Value : 0;
			
			var stateEntity = Contexts.sharedInstance.state.CreateEntity();
			stateEntity.isSavedData = true;
			stateEntity.AddName("EndlessHighScoreSend");
			// The value is saved as-is; it is not compared with an earlier high score here.
			stateEntity.AddInteger(newHighScore);
		}

		/// <summary>
		/// The run's score counts as trophies once the trophy progression is introduced, as the
		/// result screen shows them only from then on.
		/// </summary>
		private void GrantTrophyScore()
		{
			if (TutorialHelpers.IsTutorialLevelUnlocked(TutorialOutgameLevel.TrophyProgression))
			{
				var worldEntity = Contexts.sharedInstance.game.worldEntity;
				Contexts.sharedInstance.state.CreateEntity().AddGrantTrophyScore(worldEntity.hasScore ? worldEntity.score.Value : 0);
			}
		}

		private void GrantCoins()
		{
			var coinsEntity = Contexts.sharedInstance.state.GetEntitiesWithName("Coins").SingleEntity();
			coinsEntity.ReplaceInteger(coinsEntity.integer.Amount + Contexts.sharedInstance.game.worldEntity.coins.Value);
			coinsEntity.isToSave = true;
		}
	}
}
