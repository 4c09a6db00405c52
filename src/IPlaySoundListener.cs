/*
 * Receives a Unity AudioClip to play through PlaySound.
 */
using UnityEngine;

public interface IPlaySoundListener {
    void PlaySound(AudioClip soundClip);
}
