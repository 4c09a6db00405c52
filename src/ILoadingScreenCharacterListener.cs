/*
 * Receives the UI entity and a character GameObject for the loading screen.
 */
using UnityEngine;

public interface ILoadingScreenCharacterListener {
    void OnLoadingScreenCharacter(UIEntity entity, GameObject character);
}
