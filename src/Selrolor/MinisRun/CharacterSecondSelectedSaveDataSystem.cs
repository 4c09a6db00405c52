using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Stores the id of the second selected character that a send entity carries and flags it for
    /// saving.
    /// </summary>
    public class CharacterSecondSelectedSaveDataSystem : ReactiveSystem<StateEntity>,
        IInitializeSystem
    {
        private readonly StateContext stateContext;
        public const string selectSendKey = "SecondCharSelectDataSend";
        public const string selectKey = "SecondCharSelectData";

        public CharacterSecondSelectedSaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            // 1, so the two slots start with different characters, as CharSelectedDataProviderSystem
            // assumes when nothing is saved.
            stateContext.CreateIntegerData(selectKey, 1, true);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.name.Name == selectSendKey;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (StateEntity e in entities)
            {
                var targetEntity = stateContext.GetEntitiesWithName(selectKey).SingleEntity();
                targetEntity.ReplaceInteger(e.integer.Amount);
                targetEntity.isToSave = true;

                e.isDestroyed = true;
            }
        }
    }
}
