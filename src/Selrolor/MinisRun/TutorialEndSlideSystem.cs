using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Turns the slide step into its SlideEnd step when the slide is held inside or past the step's
	/// range, so TutorialSlideSystem, registered after this one, resumes the game, closes the
	/// overlay and drops the step before the release, which PlayerSlideStopSystem ignores during
	/// the step, comes to end the slide.
	/// </summary>
	public class TutorialEndSlideSystem : ReactiveSystem<InputEntity>
	{
		private readonly GameContext _gameContext;

		public TutorialEndSlideSystem(Contexts contexts) : base(contexts.input)
		{
			_gameContext = contexts.game;
		}

		protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) =>
			context.CreateCollector(InputMatcher.InputSlide.Added());

		protected override bool Filter(InputEntity entity) =>
			_gameContext.playerEntity != null &&
			_gameContext.playerEntity.hasView &&
			_gameContext.playerEntity.hasTutorialPlayStep &&
			_gameContext.playerEntity.tutorialPlayStep.Step == TutorialStep.Slide;

		protected override void Execute(List<InputEntity> entities)
		{
			GameEntity playerEntity = _gameContext.playerEntity;
			TutorialPlayStepComponent step = playerEntity.tutorialPlayStep;
			if (playerEntity.view.gameObject.transform.position.x >= step.StartPosX)
			{
				playerEntity.ReplaceTutorialPlayStep(TutorialStep.SlideEnd, step.StopTime, step.StartPosX, step.EndPosX);
			}
		}
	}
}
