/*
 * Once at start, loads the in-game prefab for each relayable character id asynchronously from
 * Resources and gathers the prefabs in a dictionary keyed by id. Each load is tracked by a new
 * game entity carrying an AsyncRequest with a completion callback; the callback stores the prefab
 * and spawns an inactive instance. When the dictionary holds as many prefabs as ids were
 * requested, it is handed to the world entity as RelayableCharactersPrefabs. The player must
 * already carry RelayableCharacters, which PlayerRelayInitSystem adds.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Loads the game objects related to relayable characters with their respective entities.
    /// </summary>
    public class PlayerLoadRelayCharactersSystem : IInitializeSystem
    {
        private readonly GameContext gameContext;

        /// <summary>
        /// Distinct ids requested; its count is the target for completion.
        /// </summary>
        private HashSet<int> requestedCharacters;
        /// <summary>
        /// Filled by load callbacks and given to the world entity when complete.
        /// </summary>
        private Dictionary<int, GameObject> loadedCharacters;

        public PlayerLoadRelayCharactersSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }
        
        public void Initialize()
        {
            GameEntity player = gameContext.playerEntity;

            List<int> relayableChars = player.relayableCharacters.relayCharIds;
            requestedCharacters = new HashSet<int>();
            loadedCharacters = new Dictionary<int, GameObject>();

            // The loop starts at index 1, so the first id in the list is not loaded; a repeated id
            // is requested once.
            for (int i = 1; i < relayableChars.Count; i++)
            {
                if (!requestedCharacters.Contains(relayableChars[i]))
                {
                    requestedCharacters.Add(relayableChars[i]);
                    RequestNewCharacter(relayableChars[i]);
                }
            }
        }
      
        private void RequestNewCharacter(int charId)
        {
            SettingsSO settingsSo = SettingsService.SettingsSO;

            ResourceRequest charRequestAsync =
                Resources.LoadAsync<GameObject>("Characters/Ingame/" +
                                                settingsSo.CharSettings[charId].IngameAssetName);

            GameEntity loadCharactersEntity = gameContext.CreateEntity();
            
            // The callback is stored on the entity for whatever processes AsyncRequest; it
            // captures charId and the request, so each result is filed under its own id.
            loadCharactersEntity.AddAsyncRequest(charRequestAsync, () =>
            {
                GameObject newCharPrefab = (GameObject) charRequestAsync.asset;
                AddToDictionary(charId, newCharPrefab);
                SpawnCharacterToInitSpine(newCharPrefab);
            });
        }

        /// <summary>
        /// Store character loaded with its entity to be accessed later
        /// </summary>
        private void AddToDictionary(int charId, GameObject newCharPrefab)
        {
            loadedCharacters.Add(charId, newCharPrefab);

            // Completion is detected by count, e.g. three distinct ids need three callbacks; with
            // no ids past index 0 nothing is requested and the world never receives the component.
            if (loadedCharacters.Count.Equals(requestedCharacters.Count))
            {
                GameEntity worldEntity = gameContext.worldEntity;
                worldEntity.AddRelayableCharactersPrefabs(loadedCharacters);
            }
        }

        private static void SpawnCharacterToInitSpine(GameObject charData)
        {
            // The instance is placed at (-50, -50), deactivated at once and not kept by this
            // system.
            GameObject newChar = GameObject.Instantiate(charData, new Vector3(-50, -50, 0), Quaternion.identity);
            newChar.gameObject.SetActive(false);
        }
    }
}
