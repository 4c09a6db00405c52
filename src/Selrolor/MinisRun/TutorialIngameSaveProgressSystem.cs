/*
 * Keeps the ingame tutorial progress in one named integer state entry. Initialize creates the
 * entry at 0. Each later saved-data entity named progressSendKey copies its integer into that
 * entry, marks the entry for saving and is then destroyed.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Saves how far the ingame tutorial got: the index of the tutorial part of the first endless
    /// stage that the next tutorial run plays.
    /// </summary>
    public class TutorialIngameSaveProgressSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        private readonly StateContext stateContext;
        /// <summary>
        /// Name of the short-lived request entity that carries a new progress value.
        /// </summary>
        public const string progressSendKey = "TutorialIngameSaveProgressSend";
        /// <summary>
        /// Name of the stored progress entry that is read back and saved.
        /// </summary>
        public const string progressKey = "TutorialIngameSaveProgress";

        public TutorialIngameSaveProgressSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            stateContext.CreateIntegerData(progressKey, 0, true);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.name.Name == progressSendKey;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                // This assumes exactly one entity holds progressKey, and Initialize creates that
                // entity. If several requests arrive in one frame, each one overwrites the last,
                // so the last in the list wins.
                var dataEntity = stateContext.GetEntitiesWithName(progressKey).SingleEntity();
                dataEntity.ReplaceInteger(entity.integer.Amount);
                dataEntity.isToSave = true;
                // Destroying the request keeps it from being collected again.
                entity.isDestroyed = true;
            }
        }
    }
}
