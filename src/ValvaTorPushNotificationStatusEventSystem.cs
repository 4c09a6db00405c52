/*
 * Passes each newly added push-notification status on a UI entity to every listener held by
 * listener entities. The collector reacts only to the component being added, and Execute hands
 * each listener the source entity together with its status value.
 */
using System.Collections.Generic;
using Entitas;

public sealed class ValvaTorPushNotificationStatusEventSystem : ReactiveSystem<UIEntity> {

    readonly IGroup<UIEntity> _listeners;

    public ValvaTorPushNotificationStatusEventSystem(Contexts contexts) : base(contexts.uI) {
        _listeners = contexts.uI.GetGroup(UIMatcher.ValvaTorPushNotificationStatusListener);
    }

    protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
        return context.CreateCollector(UIMatcher.ValvaTorPushNotificationStatus.Added());
    }

    /// <summary>
    /// Entities that lost the status component after being collected are dropped before Execute.
    /// </summary>
    protected override bool Filter(UIEntity entity) {
        return entity.hasValvaTorPushNotificationStatus;
    }

    protected override void Execute(List<UIEntity> entities) {
        foreach (var entity in entities) {
            var component = entity.valvaTorPushNotificationStatus;
            // The group is read live, so listener entities added earlier in the same frame are
            // included.
            foreach (var listenerEntity in _listeners) {
                foreach (var listener in listenerEntity.valvaTorPushNotificationStatusListener.value) {
                    listener.OnValvaTorPushNotificationStatus(entity, component.status);
                }
            }
        }
    }
}
