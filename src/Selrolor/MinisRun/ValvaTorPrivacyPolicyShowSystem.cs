/*
 * Turns each OpenPrivacyUrl state entity into an OpenUrl request by adding the privacy URL stored
 * on the valvaTor entity to that same entity.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class ValvaTorPrivacyPolicyShowSystem : ReactiveSystem<StateEntity>
    {
        public readonly StateContext stateContext;
    
        public ValvaTorPrivacyPolicyShowSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }
    
        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            // A plain matcher collector reacts when entities enter the OpenPrivacyUrl group.
            return context.CreateCollector(StateMatcher.OpenPrivacyUrl);
        }
    
        protected override bool Filter(StateEntity entity)
        {
            return true;
        }
    
        protected override void Execute(List<StateEntity> entities)
        {
            foreach (StateEntity entity in entities)
            {
                StateEntity valvaTorEntity = stateContext.valvaTorEntity;
                // With no valvaTor entity or no URL, the whole batch stops after one logged error.
                // None of the remaining entities gets an OpenUrl.
                if (valvaTorEntity == null || !valvaTorEntity.hasValvaTorPrivacyURL)
                {
                    Debug.LogError("No privacy URL available");
                    return;
                }
                
                // The URL is added to the triggering entity itself, and the entity is left alive
                // for whichever system handles OpenUrl.
                entity.AddOpenUrl(valvaTorEntity.valvaTorPrivacyURL.url);
            }
        }
    }
}
