/*
 * When the lands preview screen starts a run with a chosen land, queues a "world-select" event
 * naming that land.
 */
using System.Collections.Generic;
using Entitas;
using Selrolor.MinisRun;
using Debug = UnityEngine.Debug;

// ReSharper disable once CheckNamespace
namespace Selrolor.MinisRun
{
    public class LogLandSelectSystem : ReactiveSystem<UIEntity>
    {
        readonly StateContext stateContext;
        readonly UIContext uiContext;
        
        public LogLandSelectSystem(Contexts contexts) : base(contexts.uI)
        {
            this.stateContext = contexts.state;
            this.uiContext = contexts.uI;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            // Collects entities gaining LandsPreviewScreen; only those also carrying
            // UIStartIngameWithLand produce an event.
            return context.CreateCollector(UIMatcher.LandsPreviewScreen);
        }

        protected override bool Filter(UIEntity entity)
        {
            return true;
        }

        protected override void Execute(List<UIEntity> entities)
        {
            foreach (UIEntity entity in entities)
            {
                if (entity.hasUIStartIngameWithLand)
                {
                    SendEvent(entity.uIStartIngameWithLand.land);
                }
            }
        }

        void SendEvent(Land land)
        {
            // Every occurrence of "Bg" is removed from the enum name, the same naming used by
            // LogLandUnlockSystem and for the background in LogRunStartSystem.
            string landName = land.ToString().Replace("Bg", string.Empty);

            StateEntity stateEntity = stateContext.CreateEntity();
            stateEntity.isValvaTorCall = true;

            stateEntity.AddEventCustom(
                "world-select",
                "world-info",
                null,
                landName, null, null, null, null, null, false);
        }
    }
}
