/*
 * For each upgrade-character request, reads the character's stored upgrade level. It then creates
 * a saved-data entity, labelled with the character id, that carries that level plus one.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	public class CharacterUpgradeSystem : ReactiveSystem<StateEntity>
	{
		private readonly StateContext stateContext;
		
		public CharacterUpgradeSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
		}
		
		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) => 
			context.CreateCollector(StateMatcher.UpgradeCharacter);
		
		protected override bool Filter(StateEntity entity) => entity.hasUpgradeCharacter;

		protected override void Execute(List<StateEntity> entities)
		{
			foreach (var entity in entities)
			{
				var label = "CharUpgradeData" + entity.upgradeCharacter.CharacterId;
				// The lookup is by name with this label, and it assumes exactly one matching
				// entity that has an integer component.
				var charUpgradeDataEntity = stateContext.GetEntitiesWithName(label).SingleEntity();
				
				var charDataEntity = stateContext.CreateEntity();
				charDataEntity.isSavedData = true;
				charDataEntity.AddLabel("CharUpgradeData" + entity.upgradeCharacter.CharacterId);
				charDataEntity.AddName("CharUpgradeDataSend");
				// A stored level of 3 produces a saved value of 4; the stored entity itself is not
				// modified here.
				charDataEntity.AddInteger(charUpgradeDataEntity.integer.Amount + 1);
			}
		}
	}
}
