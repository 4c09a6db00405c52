/*
 * For each upgrade-companion request, reads the companion's stored upgrade level. It then creates
 * a saved-data entity, labelled with the companion id, that carries that level plus one. Nothing
 * in this system changes the stored level entity itself.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class CompanionUpgradeSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;
		
        public CompanionUpgradeSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }
		
        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) => 
            context.CreateCollector(StateMatcher.UpgradeCompanion);
		
        protected override bool Filter(StateEntity entity) => entity.hasUpgradeCompanion;

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                var label = "CompUpgradeData" + entity.upgradeCompanion.CompanionId;
                // The lookup is by name with this label, and it assumes exactly one matching
                // entity that has an integer component.
                var compUpgradeDataEntity = stateContext.GetEntitiesWithName(label).SingleEntity();

                var compDataEntity = stateContext.CreateEntity();
                compDataEntity.isSavedData = true;
                compDataEntity.AddLabel("CompUpgradeData" + entity.upgradeCompanion.CompanionId);
                compDataEntity.AddName("CompUpgradeDataSend");
                // A stored level of 5 produces a saved value of 6.
                compDataEntity.AddInteger(compUpgradeDataEntity.integer.Amount + 1);
            }
        }
    }
}
