using Entitas;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Starts the level's tutorial from the saved progress: once the obstacle-hit hint has been
	/// shown as often as the tutorial settings allow, it is recorded as performed and not shown
	/// again.
	/// </summary>
	public class TutorialLevelInitializeSystem : IInitializeSystem
	{
		private readonly GameContext _gameContext;
		private readonly StateContext _stateContext;

		public TutorialLevelInitializeSystem(Contexts contexts)
		{
			_gameContext = contexts.game;
			_stateContext = contexts.state;
		}

		public void Initialize()
		{
			var hitDisplays = _stateContext.GetEntitiesWithName(TutorialStaminaHitSaveData.selectKey);
			if (hitDisplays.Count == 0)
				return;

			int possibleDisplays = SettingsService.GetSetting<TutorialSettingsSO>().HitTutorialPossibleDisplayesCount;
			if (hitDisplays.SingleEntity().integer.Amount >= possibleDisplays)
			{
				_gameContext.CreateEntity().AddTutorialPerformed(TutorialStep.HitObstacle);
			}
		}
	}
}
