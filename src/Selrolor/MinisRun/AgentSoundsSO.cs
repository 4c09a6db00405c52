/*
 * Odin-serialized asset mapping agent sound types to clips; playing a sound creates a state entity
 * that carries the clip's name as the sound key.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "AgentSoundsSO", menuName = "SO/AgentSoundsSO")]
    public class AgentSoundsSO : SerializedScriptableObject
    {
        [Space] [SerializeField] public Dictionary<AgentSoundType, AudioClip> Sounds;

        /// <summary>
        /// Does nothing when the type has no entry or the clip name is empty; only the name, not
        /// the clip, goes into the entity.
        /// </summary>
        public void PlaySound(AgentSoundType soundType)
        {
            if (!Sounds.ContainsKey(soundType))
                return;

            var soundKey = Sounds[soundType].name;
            if (string.IsNullOrEmpty(soundKey))
                return;

            var entity = Contexts.sharedInstance.state.CreateEntity();
            entity.AddPlaySoundEffect(soundKey);
        }
    }
}
