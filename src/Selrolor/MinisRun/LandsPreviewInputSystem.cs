/*
 * Starts an endless run with a chosen land from the lands preview screen. Every entity with a
 * LandsPreviewScreen component is accepted. Those carrying UIStartIngameWithLand force the
 * session's in-game skin to that land, set the gameplay type and request the ingame scene, and
 * every entity is marked destroyed.
 */
using System.Collections.Generic;
using Entitas;
using Renrebex.LogAnalytics.Settings;

namespace Selrolor.MinisRun
{
    public class LandsPreviewInputSystem : ReactiveSystem<UIEntity>
	{
        private readonly StateContext stateContext;
        private readonly UIContext uiContext;

        public LandsPreviewInputSystem(Contexts contexts) : base(contexts.uI)
		{
            this.stateContext = contexts.state;
            this.uiContext = contexts.uI;
		}

		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
		{
			return context.CreateCollector(UIMatcher.LandsPreviewScreen); 
		}

		protected override bool Filter(UIEntity entity)
		{
			return true;
		}

		protected override void Execute(List<UIEntity> entities)
        {
            foreach (var e in entities)
            {
                if (e.hasUIStartIngameWithLand)
                {
                    StartIngameWithLand(e.uIStartIngameWithLand.land);
                }
				e.isDestroyed = true;
            }
        }

        private void StartIngameWithLand(Land land)
        {
            // The skin and the gameplay type are written before the scene change entity is
            // created, so both are already set when that request exists.
            stateContext.sessionEntity.ReplaceForceIngameSkin(land, 1);

            SettingsService.SettingsSO.GameplayType = GameplayType.EndlessRun;
            UIEntity uiEntity = uiContext.CreateEntity();
            uiEntity.AddChangeScene("ingame", false);
        }
    }
}
