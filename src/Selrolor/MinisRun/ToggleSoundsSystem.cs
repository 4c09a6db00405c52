/*
 * Each SoundsToggled input flips the boolean on the state entity named Sounds and marks it ToSave.
 * It then emits a MuteSound entity carrying the negated new value, since true means sounds are on.
 * An even number of toggles in one pass leaves the setting as it was.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
	public class ToggleSoundsSystem : ReactiveSystem<InputEntity> {
		readonly StateContext stateContext;

		public ToggleSoundsSystem(Contexts contexts) : base(contexts.input) {
			this.stateContext = contexts.state;
		}

		protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
			return context.CreateCollector(InputMatcher.SoundsToggled);
		}

		protected override bool Filter(InputEntity entity) {
			return entity.isSoundsToggled;
		}

		protected override void Execute(List<InputEntity> entities) {
            for (int i = 0; i < entities.Count; i++)
			{
                var oldSoundsEntity = stateContext.GetEntitiesWithName("Sounds").SingleEntity();
				oldSoundsEntity.ReplaceBoolean(!oldSoundsEntity.boolean.Value);
				oldSoundsEntity.isToSave = true;
				stateContext.CreateEntity().AddMuteSound(!oldSoundsEntity.boolean.Value);
            }   
            

        }
	}
}
