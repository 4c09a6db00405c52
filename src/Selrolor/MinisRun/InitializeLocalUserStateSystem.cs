/*
 * When InitLocalUserState is added, a UserStateData is built from every state entity that has both
 * UserStateData and Name. If migration changes it, the migrated values are written back to those
 * entities. The result is then published on a new entity as the LocalUserState. The trigger
 * entities are destroyed first, and several triggers in one pass still produce a single user
 * state.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
	public class InitializeLocalUserStateSystem : ReactiveSystem<StateEntity> {
		readonly StateContext stateContext;
		readonly IGroup<StateEntity> userStateDataGroup;

		public InitializeLocalUserStateSystem(Contexts contexts) : base(contexts.state) {
			this.stateContext = contexts.state;
			this.userStateDataGroup = stateContext.GetGroup(StateMatcher.AllOf(StateMatcher.UserStateData, StateMatcher.Name));
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
			return context.CreateCollector(StateMatcher.InitLocalUserState.Added());
		}

		protected override bool Filter(StateEntity entity) {
			return true;
		}

		protected override void Execute(List<StateEntity> entities) {
			foreach (StateEntity e in entities) {
				e.isDestroyed = true;
			}

			var userState = GetUserStateData();
			// Writing back only when migration reports a change keeps the named entities in step
			// with the migrated data before LocalUserState appears.
			if (userState.MigrateLocalIfNeeded()) {
				SpreadMigratedData(userState);
			}
			var sendUserState = stateContext.CreateEntity();
			sendUserState.AddLocalUserState(userState);
		}

		private UserStateData GetUserStateData() {
			var userState = new UserStateData();
			var dataList = new List<StateEntity>(userStateDataGroup.GetEntities());
			// The true flag here contrasts with the false used when saved entities are merged
			// later in UpdateLocalUserStateSystem.
			userState.FillWithData(dataList, true);
			return userState;
		}

		private void SpreadMigratedData(UserStateData userState) {
			var dataList = new List<StateEntity>(userStateDataGroup.GetEntities());
			userState.SpreadDataToEntities(dataList);
		}
	}
}
