/*
 * Reacts to UI entities that gain a Setup component and carry the free-chest request flag. It adds
 * to each a response copied from the first entity in the state context's free chest group.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Answers free chest requests with the lock state and unlock time of the first free chest.
    /// </summary>
    public class FreeChestDataProviderSystem : ReactiveSystem<UIEntity> {
        private readonly IGroup<StateEntity> freeChests;

        public FreeChestDataProviderSystem(Contexts contexts) : base(contexts.uI) {
            freeChests = contexts.state.GetGroup(StateMatcher.FreeChest);
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            // The collector uses the matcher's default added event, so an entity counts when Setup
            // is added.
            return context.CreateCollector(UIMatcher.Setup);
        }

        protected override bool Filter(UIEntity entity) {
            return entity.isUIFreeChestRequest;
        }

        protected override void Execute(List<UIEntity> entities) {
            // First throws when the group is empty, so a free chest entity must exist before
            // requests arrive. The chest is read once, so all requests in one batch get the same
            // values.
            FreeChest freeChest = freeChests.GetEntities().First().freeChest;
            foreach (UIEntity entity in entities) {
                // The bool and DateTime are copied into a new object, so later changes to the
                // chest do not reach this response.
                entity.AddUIFreeChestResponse(new FreeChestData() {IsLocked = freeChest.IsLocked, UnlockTime = freeChest.UnlockTime});
            }
        }
    }
}
