/*
 * An Entitas reactive system on the state context. Initialize creates the bool data entry for
 * AD_TRACKING_KEY through CreateBoolData. After that, whenever entities gain SavedData, it keeps
 * only those named AD_TRACKING_SEND_KEY, copies a differing value into the stored entry and marks
 * it for saving, then destroys each send entity.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Keeps the saved "AdTrackingEnabled" flag in step with the values that ValvaTorAdTrackingSystem
    /// sends.
    /// </summary>
    public class AdTrackingSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        private readonly StateContext stateContext;
        public const string AD_TRACKING_KEY = "AdTrackingEnabled";
        public const string AD_TRACKING_SEND_KEY = "AdTrackingEnabledSend";

        public AdTrackingSaveDataSystem(Contexts context) : base(context.state)
        {
            stateContext = context.state;
        }

        public void Initialize()
        {
            stateContext.CreateBoolData(AD_TRACKING_KEY, true, true);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            // The collector fires on every SavedData change, so the filter keeps only the send
            // entries; isSavedData is checked again because an entity can lose the component
            // before Execute runs.
            return entity.isSavedData && entity.name.Name == AD_TRACKING_SEND_KEY;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // Relies on Initialize having created the one entity with this name.
            var dataEntity = stateContext.GetEntitiesWithName(AD_TRACKING_KEY).SingleEntity();
            foreach (var entity in entities)
            {
                // Only a change is marked for saving; the send is removed either way.
                if (entity.boolean.Value != dataEntity.boolean.Value)
                {
                    dataEntity.ReplaceBoolean(entity.boolean.Value);
                    dataEntity.isToSave = true;
                }

                // Each send entry is consumed once; if several arrive in one batch, the last one's
                // value is what the stored entry ends up with.
                entity.isDestroyed = true;
            }
        }
    }
}
