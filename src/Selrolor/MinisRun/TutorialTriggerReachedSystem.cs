/*
 * Each frame, this compares the x position of the player's view with the x positions of tutorial
 * triggers and tutorial ends. A reached trigger gives its step to the player and loses its trigger
 * flag, which drops it from the group, so it fires once. A reached end sends the stored progress
 * plus one as a saved-data request, and TutorialIngameSaveProgressSystem writes that value back.
 */
using Entitas;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Hands a tutorial trigger's step to the player when he reaches it, the step's range starting
	/// TriggerOffset past the trigger and lasting TriggerLength; reaching the tutorial's end saves
	/// the next tutorial part as the ingame tutorial progress.
	/// </summary>
	public class TutorialTriggerReachedSystem : IExecuteSystem
	{
		private readonly GameContext _gameContext;
		private readonly StateContext _stateContext;
		private readonly IGroup<GameEntity> _triggers;
		private readonly IGroup<GameEntity> _tutorialEnds;
		private readonly TutorialSettingsSO _tutorialSettings;

		public TutorialTriggerReachedSystem(Contexts contexts)
		{
			_gameContext = contexts.game;
			_stateContext = contexts.state;
			_triggers = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.TutorialTrigger, GameMatcher.TutorialPlayStep, GameMatcher.Position));
			_tutorialEnds = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.TutorialEnd, GameMatcher.Position));
			_tutorialSettings = SettingsService.GetSetting<TutorialSettingsSO>();
		}

		public void Execute()
		{
			GameEntity playerEntity = _gameContext.playerEntity;
			// While there is no player, no view, or the player is dead, passed triggers stay armed
			// until a later frame.
			if (playerEntity == null || !playerEntity.hasView || playerEntity.isDead)
				return;

			float playerPosX = playerEntity.view.gameObject.transform.position.x;
			// GetEntities() takes a copy, because clearing isTutorialTrigger takes the entity out
			// of the group while the loop runs.
			foreach (GameEntity trigger in _triggers.GetEntities())
			{
				// A trigger counts as reached once the player's x is equal to or greater than the
				// trigger's x.
				if (playerPosX < trigger.position.Value.x)
					continue;

				TutorialPlayStepComponent step = trigger.tutorialPlayStep;
				// For example, a trigger at x 40 with TriggerOffset 2 and TriggerLength 10 gives
				// the step the range 42 to 52.
				float startPosX = trigger.position.Value.x + _tutorialSettings.TriggerOffset;
				// If several triggers are passed in the same frame, the last one processed
				// replaces the earlier steps.
				playerEntity.ReplaceTutorialPlayStep(step.Step, step.StopTime, startPosX, startPosX + _tutorialSettings.TriggerLength);
				trigger.isTutorialTrigger = false;
			}

			foreach (GameEntity tutorialEnd in _tutorialEnds.GetEntities())
			{
				if (playerPosX < tutorialEnd.position.Value.x)
					continue;

				// For example, a stored progress of 2 sends 3. The stored value only changes when
				// the save system runs.
				int progress = _stateContext.GetEntitiesWithName(TutorialIngameSaveProgressSystem.progressKey).SingleEntity().integer.Amount;
				StateEntity savedData = _stateContext.CreateEntity();
				savedData.isSavedData = true;
				savedData.AddName(TutorialIngameSaveProgressSystem.progressSendKey);
				savedData.AddInteger(progress + 1);
				// Clearing the flag is the TutorialEnd removal that the coin and score reset
				// systems collect.
				tutorialEnd.isTutorialEnd = false;
			}
		}
	}
}
