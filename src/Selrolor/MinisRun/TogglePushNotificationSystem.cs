/*
 * Each PushNotificationToggled input asks to unsubscribe when the stored PushNotificationEnabled
 * flag is on, and to subscribe when it is off. The stored flag is not changed here.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
	public class TogglePushNotificationSystem : ReactiveSystem<InputEntity> {
		readonly StateContext stateContext;

		public TogglePushNotificationSystem(Contexts contexts) : base(contexts.input) {
			this.stateContext = contexts.state;
			
		}

		protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
			return context.CreateCollector(InputMatcher.PushNotificationToggled);
		}

		protected override bool Filter(InputEntity entity) {
			return entity.isPushNotificationToggled;
		}

		protected override void Execute(List<InputEntity> entities) {
			for (int i = 0; i < entities.Count; i++)
			{
                var pushNotificationStateEntities = stateContext.GetEntitiesWithName("PushNotificationEnabled");
				// When no PushNotificationEnabled entity exists, notifications count as enabled,
				// so the first toggle unsubscribes. Because the flag is left as it is, several
				// toggles in one pass all send the same request.
				bool isEnabled = pushNotificationStateEntities.Count > 0 ? pushNotificationStateEntities.SingleEntity().boolean.Value : true;
				if (isEnabled) {
					stateContext.CreateEntity().isValvaTorPushNotificationUnSubscribe = true;
				}
				else {
					stateContext.CreateEntity().isValvaTorPushNotificationSubscribe = true;
				}
			}

        }
	}
}
