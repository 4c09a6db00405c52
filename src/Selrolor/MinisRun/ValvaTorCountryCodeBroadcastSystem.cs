/*
 * Pushes the country code stored on state entities named countryCodeKey to every UI listener
 * button. Initialize sends the values already present at startup, and the reactive part sends each
 * later StringData addition on such an entity, so listeners get both existing and new values.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace Selrolor.MinisRun
{
    public class ValvaTorCountryCodeBroadcastSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        private readonly UIContext uiContext;
        private readonly StateContext stateContext;
        private readonly IGroup<UIEntity> uiListeners;

        public ValvaTorCountryCodeBroadcastSystem(Contexts context) : base(context.state)
        {
            stateContext = context.state;
            uiContext = context.uI;
            
            uiListeners = uiContext.GetGroup(UIMatcher.ValvaTorCountryCodeListener);
        }

        public void Initialize()
        {
            var calls = stateContext.GetEntitiesWithName("countryCodeKey");
            InformListeners(calls.ToList());
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            // Replacing StringData also counts as added for an Entitas collector, so value changes
            // are broadcast too.
            return context.CreateCollector(StateMatcher.StringData);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.hasName && entity.name.Name == "countryCodeKey";
        }

        protected override void Execute(List<StateEntity> entities)
        {
            InformListeners(entities);
        }

        /// <summary>
        /// Each entity's value goes to every listener; with two listeners and one entity,
        /// SetCountryCodeOnButton runs twice.
        /// </summary>
        private void InformListeners(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                foreach (var uiEntity in uiListeners.GetEntities())
                {
                    uiEntity.valvaTorCountryCodeListener.listener.SetCountryCodeOnButton(entity.stringData.Value);
                }
            }
        }
    }
}
