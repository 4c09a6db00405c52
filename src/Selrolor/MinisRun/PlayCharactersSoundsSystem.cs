/*
 * Turns character sound requests in the state context into concrete sound-effect requests. It
 * picks either the raccoon's or a character's sound settings, looks up the entry for the requested
 * sound type, and creates a PlaySoundEffect entity carrying its name.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayCharactersSoundsSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;

        public PlayCharactersSoundsSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.AnyOf(
                StateMatcher.PlayCharacterSoundEffect,
                StateMatcher.PlayRaccoonSoundEffect));
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.hasPlayCharacterSoundEffect || entity.hasPlayRaccoonSoundEffect;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                // If an entity has both request components, the raccoon request wins. In that case
                // charId 0 is passed but PlaySound never uses it.
                int charId = entity.hasPlayRaccoonSoundEffect ? 0 : entity.playCharacterSoundEffect.CharId;
                CharacterSoundType characterSoundType = entity.hasPlayRaccoonSoundEffect ?
                    entity.playRaccoonSoundEffect.CharacterSoundType : entity.playCharacterSoundEffect.CharacterSoundType;
                PlaySound(charId, entity.hasPlayRaccoonSoundEffect, characterSoundType);
            }
        }

        void PlaySound(int charId, bool isRaccoon, CharacterSoundType soundType)
        {
            var settings = SettingsService.GetSetting<SettingsSO>();
            // CharSettings is indexed directly by charId, so the id must be a valid index into it.
            var charSettings = isRaccoon ? settings.RaccoonSettings : settings.CharSettings[charId];

            // A sound type with no entry, or an entry with an empty name, logs an error and
            // creates no sound request instead of throwing.
            if (!charSettings.CharSounds.ContainsKey(soundType))
            {
                Debug.LogError("Couldn't find sound of given soundType in currentChar!");
                return;
            }

            string soundName = charSettings.CharSounds[soundType].name;

            if (string.IsNullOrEmpty(soundName))
            {
                Debug.LogError("SoundName is null or empty!");
                return;
            }

            // The sound itself is played by whatever system consumes PlaySoundEffect entities, not
            // here.
            stateContext.CreateEntity().AddPlaySoundEffect(soundName);
        }
    }
}
