/*
 * Converts GDPR dialog states into event labels and builds a JSON summary of which ad providers
 * the user accepted or rejected. The provider data comes from the ValvaTorGdprAdProviders
 * component on the shared state context's valvaTor entity.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using UnityEngine;

namespace Selrolor.MinisRun {
    /// <summary>
    /// Separated for each game. Private onces inside each game.
    /// </summary>
    public static class ValvaTorEventsHelper {
        /// <summary>
        /// Labels for the second GDPR event. The first and later automatic shows are told apart as
        /// "initial" and "updated", and a show from settings gives "settings". DontShow, or any
        /// state not listed, gives an empty string.
        /// </summary>
        public static string GetGDPR_P2_Event_Name(GDPRShowState state) {
            string displayName = string.Empty;
            switch (state) {
                case GDPRShowState.DontShow:
                    displayName = string.Empty;
                    break;
                case GDPRShowState.FirstShow:
                    displayName = "initial";
                    break;
                case GDPRShowState.NotFirstShow:
                    displayName = "updated";
                    break;
                case GDPRShowState.FromSettings:
                    displayName = "settings";
                    break;
            }

            return displayName;
        }

        /// <summary>
        /// Unlike the P2 name, both automatic shows map to "auto" and a show from settings maps to
        /// "manual". DontShow, or any state not listed, still gives an empty string.
        /// </summary>
        public static string GetGDPR_P1_Event_Name(GDPRShowState state) {
            string displayName = string.Empty;
            switch (state) {
                case GDPRShowState.DontShow:
                    displayName = string.Empty;
                    break;
                case GDPRShowState.FirstShow:
                case GDPRShowState.NotFirstShow:
                    displayName = "auto";
                    break;
                case GDPRShowState.FromSettings:
                    displayName = "manual";
                    break;
            }

            return displayName;
        }

        /// <summary>
        /// Returns two lists encoded in json string:
        /// accepted_providers: []
        /// rejected_providers: []
        /// </summary>
        [CanBeNull]
        public static string GetGDPRConsentProvidersJson() {
            var stateEntity = Contexts.sharedInstance.state.valvaTorEntity;
            var jsonResult = string.Empty;

            // With no valvaTor entity, or no provider list, the result is an empty string, not null.
            if (stateEntity == null) return jsonResult;

            if (stateEntity.hasValvaTorGdprAdProviders) {
                // Providers are split by IsConsentProvided, each list keeping the input order, so
                // every provider lands in exactly one of the two lists.
                var acceptedProviders =
                    stateEntity.valvaTorGdprAdProviders.providers.Where(x => x.IsConsentProvided).ToList();
                var rejectedProviders =
                    stateEntity.valvaTorGdprAdProviders.providers.Where(x => !x.IsConsentProvided).ToList();

                var acceptedProvidersNames = GetProviders(acceptedProviders);
                var rejectedProvidersNames = GetProviders(rejectedProviders);

                return JsonUtility.ToJson(new LogAdProviders(acceptedProvidersNames, rejectedProvidersNames));
            }

            return jsonResult;
        }

        /// <summary>
        /// The output keeps the input order and includes duplicate display names as they are.
        /// </summary>
        private static List<string> GetProviders(List<AdProvider> providers) {
            var list = new List<string>();
            foreach (var provider in providers) {
                list.Add(provider.displayName);
            }

            return list;
        }
    }
}
