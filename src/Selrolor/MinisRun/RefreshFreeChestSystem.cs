/*
 * Forwards free chest state to UI listeners: whenever a FreeChest component is added to a state
 * entity, its lock flag and unlock time are copied into a new FreeChestData and passed to every
 * FreeChestStateListener entity.
 */
using System.Collections.Generic;
using Entitas;


namespace Selrolor.MinisRun {
    public class RefreshFreeChestSystem : ReactiveSystem<StateEntity> {

        public RefreshFreeChestSystem(Contexts contexts) : base(contexts.state) {
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
            return context.CreateCollector(StateMatcher.FreeChest.Added());
        }

        protected override bool Filter(StateEntity entity) {
            return entity.hasFreeChest;
        }

        protected override void Execute(List<StateEntity> entities) {
            foreach (StateEntity entity in entities) {
                FreeChestData freeChest = new FreeChestData() {IsLocked = entity.freeChest.IsLocked, UnlockTime = entity.freeChest.UnlockTime};
                // The listener group is fetched from Contexts.sharedInstance on each pass rather
                // than stored; with no Initialize step, listeners learn the state only when it
                // changes.
                IGroup<UIEntity> freeChestStateListener = Contexts.sharedInstance.uI.GetGroup(UIMatcher.FreeChestStateListener);
                foreach (UIEntity entityToInform in freeChestStateListener.GetEntities()) {
                    entityToInform.freeChestStateListener.listener.FreeChestStateChanged(freeChest);
                }
            }
        }
    }
}
