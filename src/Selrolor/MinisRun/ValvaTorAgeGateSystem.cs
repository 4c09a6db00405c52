/*
 * Handles the user's birth-year choice. Each state entity that gains ValvaTorAgeGateSelected
 * passes its year to the gate manager, and the flow then moves on to the gender gate or straight
 * to GDPR. Initialize caches the manager and subscribes to its status event; TearDown reads the
 * manager again and unsubscribes. The next step is always a new state entity, flagged either for
 * the gender gate or as a GDPR request for the show decider.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class ValvaTorAgeGateSystem : ReactiveSystem<StateEntity>, IInitializeSystem, ITearDownSystem
    {
        private readonly StateContext stateContext;
        private VALVATOR.VALVATORGateManager manager;

        public ValvaTorAgeGateSystem(Contexts context) : base(context.state)
        {
            stateContext = context.state;
        }

        public void Initialize()
        {
            if (stateContext.valvaTorEntity == null) return;
            manager = stateContext.valvaTorEntity.valvaTorAgeGateManager.Manager;
            manager.OnAgeGateStatusChanged += AgeGateStatusChanged;
        }

        public void TearDown()
        {
            if (stateContext.valvaTorEntity == null) return;
            // The manager is read again from the SDK entity, so the unsubscribe targets the
            // instance stored there at teardown.
            manager = stateContext.valvaTorEntity.valvaTorAgeGateManager.Manager;
            manager.OnAgeGateStatusChanged -= AgeGateStatusChanged;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ValvaTorAgeGateSelected);
        }

        protected override bool Filter(StateEntity entity)
        {
            return stateContext.valvaTorEntity != null;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                manager.SetUserBirthYear(entity.valvaTorAgeGateSelected.year);
                // This is called after SetUserBirthYear, so MustShowGenderGate is asked with the
                // year already stored.
                ShowGenderGate();
                entity.isDestroyed = true;
            }
        }

        private void AgeGateStatusChanged(bool status)
        {
        }

        private void ShowGenderGate()
        {
            if (manager.MustShowGenderGate())
            {
                StateEntity entity = stateContext.CreateEntity();
                entity.isValvaTorGenderGateShow = true;
            }
            else
            {
                StateEntity entity = stateContext.CreateEntity();
                entity.isValvaTorGdprRequest = true;
                entity.isValvaTorGdprShowDecider = true;
            }
        }
    }
}
