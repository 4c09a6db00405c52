/*
 * Reacts when the player gains one of the ShowCoins, ShowPauseButton, ShowScore or HitObstacle
 * play steps. It passes the step to every tutorials listener. It skips that for HitObstacle once a
 * TutorialPerformed entity for it exists, and removes the step from the player in every case. Each
 * HitObstacle display writes a new saved count, and reaching the allowed count from the tutorial
 * settings creates the performed entity.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Hands the tutorial steps that only show a part of the HUD to the UI listeners and ends them
	/// at once. The obstacle-hit hint is skipped once performed; each time it is shown, the saved
	/// count of its displays goes up, and reaching the allowed count records it as performed.
	/// </summary>
	public class TutorialInformUiSystem : ReactiveSystem<GameEntity>
	{
		private readonly GameContext _gameContext;
		private readonly StateContext _stateContext;
		private readonly IGroup<GameEntity> _listeners;
		private readonly IGroup<GameEntity> _tutorialPerformedGroup;

		public TutorialInformUiSystem(Contexts contexts) : base(contexts.game)
		{
			_gameContext = contexts.game;
			_stateContext = contexts.state;
			_listeners = contexts.game.GetGroup(GameMatcher.TutorialsListener);
			_tutorialPerformedGroup = contexts.game.GetGroup(GameMatcher.TutorialPerformed);
		}

		protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) =>
			context.CreateCollector(GameMatcher.TutorialPlayStep.Added());

		protected override bool Filter(GameEntity entity) =>
			entity.isPlayer && entity.hasTutorialPlayStep && IsUiStep(entity.tutorialPlayStep.Step);

		protected override void Execute(List<GameEntity> entities)
		{
			// Execute reads the step from the player entity rather than from the collected list,
			// so a batch handles the player's current step once.
			GameEntity playerEntity = _gameContext.playerEntity;
			TutorialStep step = playerEntity.tutorialPlayStep.Step;

			if (step != TutorialStep.HitObstacle)
			{
				InformUI(step);
			}
			else if (!IsPerformed(TutorialStep.HitObstacle))
			{
				InformUI(step);
				CountHitDisplay();
			}

			// Removing the step here also fires TutorialGodModeSystem, which reacts to the step's
			// removal and turns god mode off.
			playerEntity.RemoveTutorialPlayStep();
		}

		private static bool IsUiStep(TutorialStep step)
		{
			return step == TutorialStep.ShowCoins ||
			       step == TutorialStep.ShowPauseButton ||
			       step == TutorialStep.ShowScore ||
			       step == TutorialStep.HitObstacle;
		}

		private bool IsPerformed(TutorialStep step)
		{
			foreach (GameEntity performed in _tutorialPerformedGroup.GetEntities())
			{
				if (performed.tutorialPerformed.Step == step)
					return true;
			}

			return false;
		}

		private void CountHitDisplay()
		{
			var hitDisplays = _stateContext.GetEntitiesWithName(TutorialStaminaHitSaveData.selectKey);
			// The count is read under one key and written under another: a saved 2 becomes 3, and
			// no saved entity gives 1.
			int displays = hitDisplays.Count > 0 ? hitDisplays.SingleEntity().integer.Amount + 1 : 1;

			StateEntity savedData = _stateContext.CreateEntity();
			savedData.isSavedData = true;
			savedData.AddName(TutorialStaminaHitSaveData.selectSendKey);
			savedData.AddInteger(displays);

			// With an allowed count of 3, the third display records the step as performed; after
			// that, HitObstacle steps are only removed.
			if (displays >= SettingsService.GetSetting<TutorialSettingsSO>().HitTutorialPossibleDisplayesCount)
			{
				_gameContext.CreateEntity().AddTutorialPerformed(TutorialStep.HitObstacle);
			}
		}

		private void InformUI(TutorialStep tutorialStepAction)
		{
			foreach (GameEntity listeners in _listeners.GetEntities())
			{
				listeners.tutorialsListener.listener.OnTutorialAction(tutorialStepAction);
			}
		}
	}
}
