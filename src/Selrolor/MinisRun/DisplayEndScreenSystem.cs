using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Ends the run on an end screen request: the endless result screen after an endless run,
    /// else the fail screen for a dead player and the win screen otherwise. A lost run raises the
    /// input lost event.
    /// </summary>
    public class DisplayEndScreenSystem : ReactiveSystem<UIEntity>
	{
		private readonly UIContext uiContext;
		private readonly GameContext gameContext;
		private readonly InputContext inputContext;

		public DisplayEndScreenSystem(Contexts contexts) : base(contexts.uI)
		{
			uiContext = contexts.uI;
			gameContext = contexts.game;
			inputContext = contexts.input;
		}

		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
		{
			return context.CreateCollector(UIMatcher.UIAction);
		}

		protected override bool Filter(UIEntity entity)
		{
			return entity.isEndScreenShow;
		}

		protected override void Execute(List<UIEntity> entities)
		{
			foreach (var e in entities)
			{
			    OpenEndScreen();
			    e.isDestroyed = true;
			}
		}

        private void OpenEndScreen()
        {
            bool isPlayerDead = gameContext.playerEntity != null && gameContext.playerEntity.isDead;
            if (SettingsService.SettingsSO.GameplayType == GameplayType.EndlessRun)
            {
                uiContext.OpenDialog<EndlessWinScreen>();
                SendPlayerLostEvent();
            }
            else if (isPlayerDead)
            {
                uiContext.OpenDialog<FailScreen>();
                SendPlayerLostEvent();
            }
            else
            {
                uiContext.OpenDialog<WinScreen>();
            }

            uiContext.RefreshScreen();
        }

        private void SendPlayerLostEvent()
        {
            InputEntity playerLostEvent = inputContext.CreateEntity();
            playerLostEvent.isInput = true;
            playerLostEvent.isPlayerLost = true;
        }
    }
}
