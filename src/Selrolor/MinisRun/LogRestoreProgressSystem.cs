using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Sends the "restore" user-state event when the player settles a conflict between the local
    /// and the cloud progress, naming the side kept. It runs before
    /// VALVATORUserStateConflictSolverSystem, which removes the request.
    /// </summary>
    public class LogRestoreProgressSystem : ReactiveSystem<StateEntity>
    {
        readonly StateContext stateContext;

        public LogRestoreProgressSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.UserStateSolveConflict.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.hasUserStateSolveConflict;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                string keptData = entity.userStateSolveConflict.KeepLocalData ? ValvaTorEventsConstants.RESTORE_NEW_SELECTED : ValvaTorEventsConstants.RESTORE_PREVIOUS_SELECTED;

                StateEntity stateEntity = stateContext.CreateEntity();
                stateEntity.isValvaTorCall = true;
                stateEntity.AddEventCustom(ValvaTorEventsConstants.EID_RESTORE,
                    ValvaTorEventsConstants.GID_USER_STATE, keptData, null, null, null, null, null, null, false);
            }
        }
    }
}
