/*
 * Tells each new GDPR opt-out listener on a UI entity whether GDPR consent is required, by asking
 * the GDPR manager held on the SDK state entity, then marks the UI entity destroyed. It reacts
 * only to the listener component being added and handles nothing while the SDK entity is absent.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class ValvaTorGdprOptOutDeciderSystem : ReactiveSystem<UIEntity>
    {
        public readonly StateContext stateContext;

        public ValvaTorGdprOptOutDeciderSystem(Contexts contexts) : base(contexts.uI)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(UIMatcher.ValvaTorGdprOptOutListener.Added());
        }

        protected override bool Filter(UIEntity entity)
        {
            return stateContext.valvaTorEntity != null;
        }

        protected override void Execute(List<UIEntity> entities)
        {
            foreach (var entity in entities)
            {
                StateEntity stateEntity = stateContext.valvaTorEntity;
                // The manager is read from the SDK entity on each run rather than cached in an
                // Initialize step.
                VALVATORGdprManager gdprManager = stateEntity.valvaTorGdprManager.manager;
                entity.valvaTorGdprOptOutListener.listener.ShowOptOut(gdprManager.IsGdprConsentRequired());
                entity.isDestroyed = true;
            }
        }
    }
}
