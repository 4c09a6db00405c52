/*
 * Each ReplaceUserState request replaces the local user state's data with its NewState. The data
 * is then spread to every named user-state entity, and the Music and Sounds flags are re-applied
 * to MasterAudio's persistent mute settings. Requests are held back while no local user state
 * entity exists.
 */
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using Entitas;

namespace Selrolor.MinisRun {
	public class ReplaceLocalUserStateSystem : ReactiveSystem<StateEntity> {
		readonly StateContext stateContext;
		private IGroup<StateEntity> userStateDataGroup;

		public ReplaceLocalUserStateSystem(Contexts contexts) : base(contexts.state) {
			this.stateContext = contexts.state;
			this.userStateDataGroup = stateContext.GetGroup(StateMatcher.AllOf(StateMatcher.UserStateData, StateMatcher.Name));
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
			return context.CreateCollector(StateMatcher.ReplaceUserState.Added());
		}

		protected override bool Filter(StateEntity entity) {
			return stateContext.localUserStateEntity != null;
		}

		protected override void Execute(List<StateEntity> entities) {
            for (int i = 0; i < entities.Count; i++)
			{
				var data = entities[i].replaceUserState.NewState;
				// With several requests in one pass, each overwrites the previous one, so only the
				// last NewState is kept; all requests are destroyed.
				stateContext.localUserState.StateData = data;
				entities[i].isDestroyed = true;
                
            }    

            var dataList = new List<StateEntity>(userStateDataGroup.GetEntities());
			stateContext.localUserState.StateData.SpreadDataToEntities(dataList);
			RefreshSoundSettings();
		}

		private void RefreshSoundSettings() {
			var musicEntity = stateContext.GetEntitiesWithName("Music").SingleEntity();
			// The stored flags mean on, so mute is their negation. This expects exactly one entity
			// named Music and one named Sounds.
			PersistentAudioSettings.MusicMuted = !musicEntity.boolean.Value;
			var soundEntity = stateContext.GetEntitiesWithName("Sounds").SingleEntity();
			PersistentAudioSettings.MixerMuted = !soundEntity.boolean.Value;
		}
	}
}
