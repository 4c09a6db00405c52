/*
 * Flags every state entity that gains the ValvaTorCall component as destroyed, without filtering.
 * This includes the interstitial requests built by the scene and screen interstitial systems.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;

namespace Selrolor.MinisRun
{
    public class ValvaTorDestroySystem : ReactiveSystem<StateEntity>
    {
        public ValvaTorDestroySystem(Contexts contexts) : base(contexts.state)
        {
          
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ValvaTorCall.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return true;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var e in entities)
            {
                e.isDestroyed = true;
            }
        }
    }
}
