using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Stores the id of the first selected character that a send entity carries and flags it for
    /// saving. The player starts a run with this character.
    /// </summary>
    public class CharacterFirstSelectedSaveDataSystem : ReactiveSystem<StateEntity>,
        IInitializeSystem
    {
        private readonly StateContext stateContext;
        public const string selectSendKey = "FirstCharSelectDataSend";
        public const string selectKey = "FirstCharSelectData";

        public CharacterFirstSelectedSaveDataSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            // Character 0 is the one a new player runs with.
            stateContext.CreateIntegerData(selectKey, 0, true);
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
