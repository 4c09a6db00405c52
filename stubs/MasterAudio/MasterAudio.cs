// Working replacement of DarkTonic Master Audio (written from the callers in src/): with no audio output it keeps what would be heard (sounds, muted buses, the playlist clip); the mute settings persist in PlayerPrefs.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    // Keeps the sounds started and not stopped, the muted buses and the playlist clip; no sound
    // starts while the mixer is muted.
    public static class MasterAudio
    {
        static readonly HashSet<string> s_Sounds = new HashSet<string>();
        static readonly HashSet<string> s_MutedBuses = new HashSet<string>();
        static string s_PlaylistClip;

        public static bool PlaySoundAndForget(string sType)
        {
            if (PersistentAudioSettings.MixerMuted == true)
                return false;
            s_Sounds.Add(sType);
            return true;
        }

        public static void StopAllOfSound(string sType) => s_Sounds.Remove(sType);

        public static void MuteBus(string busName) => s_MutedBuses.Add(busName);

        public static void UnmuteBus(string busName) => s_MutedBuses.Remove(busName);

        public static bool TriggerPlaylistClip(string clipName)
        {
            s_PlaylistClip = clipName;
            return true;
        }

        public static void StopPlaylist() => s_PlaylistClip = null;
    }

    // null: not set.
    public static class PersistentAudioSettings
    {
        const string MusicMutedKey = "MA_MusicMuted";
        const string MixerMutedKey = "MA_MixerMuted";

        public static bool? MusicMuted
        {
            get => Get(MusicMutedKey);
            set => Set(MusicMutedKey, value);
        }

        public static bool? MixerMuted
        {
            get => Get(MixerMutedKey);
            set => Set(MixerMutedKey, value);
        }

        static bool? Get(string key) => PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) != 0 : (bool?)null;

        static void Set(string key, bool? value)
        {
            if (value.HasValue)
                PlayerPrefs.SetInt(key, value.Value ? 1 : 0);
            else
                PlayerPrefs.DeleteKey(key);
        }
    }

    public class PlaySoundResult
    {
    }
}
