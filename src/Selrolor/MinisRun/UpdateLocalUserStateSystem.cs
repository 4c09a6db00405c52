/*
 * When the ToSave flag is removed from a user-state data entity, the values of those entities are
 * copied into the local user state's data through FillWithData. Nothing happens until a local user
 * state entity exists. The false argument distinguishes this from the initial fill.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
	public class UpdateLocalUserStateSystem : ReactiveSystem<StateEntity> {
		readonly StateContext stateContext;

		public UpdateLocalUserStateSystem(Contexts contexts) : base(contexts.state) {
			this.stateContext = contexts.state;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
			return context.CreateCollector(StateMatcher.ToSave.Removed());
		}

		protected override bool Filter(StateEntity entity) {
			return entity.isUserStateData && stateContext.localUserStateEntity != null;
		}

		protected override void Execute(List<StateEntity> entities) {
			var data = stateContext.localUserStateEntity.localUserState.StateData;
			data.FillWithData(entities, false);
		}

	}
}
