/*
 * Once at start, gives the player the number of possible relays, the list of relayable character
 * ids, and a map from each of their ability names to a count of 0. The ids come from the keys of
 * OptimizationHelper.Instance.relayableCharacters. Each id's ability name is found through the
 * character data and the balancing data's name table. PlayerLoadRelayCharactersSystem reads the
 * RelayableCharacters list added here.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerRelayInitSystem : IInitializeSystem
    {
        private readonly GameContext gameContext;
        private readonly StateContext stateContext;

        public PlayerRelayInitSystem(Contexts contexts)
        {
            gameContext = contexts.game;
            stateContext = contexts.state;
        }
        
        public void Initialize()
        {
            GameEntity player = gameContext.playerEntity;

            int possibleRelays = RelayableCharactersProvider.GetPossibleRelays();
            player.AddRelaysPossible(possibleRelays);

            player.AddRelayableCharacters(GetRelayableCharacters());
            InitializeRelayableCharactersData();
        }
        
        /// <summary>
        /// Gets the ids of all chars that can relay.
        /// </summary>
        List<int> GetRelayableCharacters()
        {
            // The dictionary is copied and its keys taken into a new list, so the player's list is
            // separate from the helper's dictionary.
            Dictionary<int, AbilityType> dictionary = new Dictionary<int, AbilityType>(OptimizationHelper.Instance.relayableCharacters);
            List<int> relayCharacters = new List<int>(dictionary.Keys);
            return relayCharacters;
        }

        void InitializeRelayableCharactersData()
        {
            GameEntity player = gameContext.playerEntity;

            // Starts empty; each name is then added with a count of 0.
            player.AddEndlessAbilityCollectionDictionary(new Dictionary<string, int>());
            
            List <int> charAbilitiesData = player.relayableCharacters.relayCharIds;
            
            foreach (int charId in charAbilitiesData)
            {
                CSCharacterData data = DataProviderHelper.GetCharData(charId);
                string abilityActionName = stateContext.balancingDataEntity.abilitiesBalancingData.Names[data.Ability.ABILITYTYPE];
                // Dictionary.Add throws on a repeated key, so two ids whose abilities share a name
                // stop initialization here.
                player.endlessAbilityCollectionDictionary.Map.Add(abilityActionName, 0);
            }
        }
    }
}
