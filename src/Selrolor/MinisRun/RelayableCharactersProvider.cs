/*
 * Works out which characters can take part in a run's relays: the relay count comes from restore
 * balancing data, then unique characters starting from the selected one are mapped to their
 * ability types. Without balancing data it falls back to one relay, and to the selected character
 * with no ability.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public static class RelayableCharactersProvider
    {
        public static Dictionary<int, AbilityType> GetRelaybleCharacters()
        {
            int possibleRelays = GetPossibleRelays();
            return FindRelayableCharacters(possibleRelays);
        }
        
        /// <summary>
        /// One base relay plus the first value of each of four per-play restore settings; with free
        /// 1, video 2, HC 1 and SC 0 the result is 5.
        /// </summary>
        public static int GetPossibleRelays()
        {
            if (Contexts.sharedInstance.state.balancingDataEntity != null)
            {
                var restoreSettingsBalancingData = Contexts.sharedInstance.state.balancingDataEntity.restoreSettingsBalancingData;
                var basePossibleRelays = 1;
                var possibleVideoRelays = restoreSettingsBalancingData.Map[RestoreSettings.RelaysForVideoPerPlay][0];
                var possibleFreeRelays = restoreSettingsBalancingData.Map[RestoreSettings.RelaysForFreePerPlay][0];
                var possibleHCRelays = restoreSettingsBalancingData.Map[RestoreSettings.RelaysForHCPerPlay][0];
                var possibleSCRelays = restoreSettingsBalancingData.Map[RestoreSettings.RelaysForSCPerPlay][0];
                return basePossibleRelays + possibleFreeRelays + possibleVideoRelays +
                       possibleHCRelays + possibleSCRelays;
            }
            else
            {
                return 1;
            }
        }
        
        private static Dictionary<int, AbilityType> FindRelayableCharacters(int possibleRelays)
        {
            var relayableCharacters = new Dictionary<int, AbilityType>();
            int selectedCharId = GetSelectedCharId();
            // The selected character is added first in both branches.
            if (Contexts.sharedInstance.state.balancingDataEntity != null )
            {
                var characterStaticData = Contexts.sharedInstance.state.balancingDataEntity.characterStaticBalancingData;
                var selectedCharData = characterStaticData.Map[selectedCharId];
                relayableCharacters.Add(selectedCharId, selectedCharData.ABILITYTYPE);
                var uniqueCharactersStartingFromSelected = DataProviderHelper.GetUniqueCharactersStartingFromSelected(selectedCharId, possibleRelays);
                // Starts at index 1, leaving the first list entry out; Add throws
                // ArgumentException on a repeated id, so ids from index 1 on must be distinct and
                // differ from the selected id.
                for (int i = 1; i < uniqueCharactersStartingFromSelected.Count; ++i)
                {
                    selectedCharData = characterStaticData.Map[uniqueCharactersStartingFromSelected[i]];
                    // Keys come from the data row's ID, not from the list value used to look it
                    // up.
                    relayableCharacters.Add(selectedCharData.ID, selectedCharData.ABILITYTYPE);
                }
            }
            else
            {
                relayableCharacters.Add(selectedCharId, AbilityType.None);
            }

            return relayableCharacters;
        }

        private static int GetSelectedCharId()
        {
            var settings = SettingsService.SettingsSO;
            var selectedCharEntities = Contexts.sharedInstance.state.GetEntitiesWithName("FirstCharSelectData");
            // Falls back to character 0 when no FirstCharSelectData entity exists.
            int selectedCharId = 0;
            if(selectedCharEntities.Count > 0)
            {
                StateEntity selectedCharEntity = selectedCharEntities.SingleEntity();
                selectedCharId = selectedCharEntity.integer.Amount;
            }
            
            return selectedCharId;
        }
    }
}
