/*
 * Each MusicToggled input flips the boolean on the state entity named Music and marks it ToSave.
 * It then emits a MuteMusic entity carrying the negation of the new value. Two toggles in one pass
 * flip the flag twice, leaving it unchanged while still emitting two mute entities.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
	public class ToggleMusicSystem : ReactiveSystem<InputEntity> {
		readonly StateContext stateContext;

		public ToggleMusicSystem(Contexts contexts) : base(contexts.input) {
			this.stateContext = contexts.state;
		}

		protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
			return context.CreateCollector(InputMatcher.MusicToggled);
		}

		protected override bool Filter(InputEntity entity) {
			return entity.isMusicToggled;
		}

		protected override void Execute(List<InputEntity> entities) {
			for(int i=0;i<entities.Count;i++) {
				var oldMusicEntity = stateContext.GetEntitiesWithName("Music").SingleEntity();
				oldMusicEntity.ReplaceBoolean(!oldMusicEntity.boolean.Value);
				oldMusicEntity.isToSave = true;
				// A stored true means music is on, so the mute request is its negation.
				stateContext.CreateEntity().AddMuteMusic(!oldMusicEntity.boolean.Value);
            }

        }
	}
}
