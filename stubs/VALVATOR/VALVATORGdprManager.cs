// Plain stand-in of the VALVATOR services SDK (written from the callers in src/): GDPR consent; asked for on the first launch, and the providers' answers the game submits are kept in PlayerPrefs.
using UnityEngine;

namespace VALVATOR
{
    public class VALVATORGdprManager
    {
        const string ProvidersKey = "VALVATOR.GdprConsentProviders";

        // GDPRShowState's codes.
        const int DontShow = 0;
        const int FirstShow = 1;

        public bool IsGdprConsentRequired() => true;

        public int MustShowGdprConsent() => PlayerPrefs.HasKey(ProvidersKey) ? DontShow : FirstShow;

        // A JSON array of the ad providers: the submitted answers, or else the stand-in's one ad
        // source with no consent given yet.
        public string GetGdprConsentProviders(int mode)
        {
            string fresh = "[{\"id\":\"" + VALVATORRunner.AdProviderId + "\",\"displayName\":\"" + VALVATORRunner.AdProviderName + "\"}]";
            return PlayerPrefs.GetString(ProvidersKey, fresh);
        }

        public void SetGdprConsentProviders(string providersJson)
        {
            PlayerPrefs.SetString(ProvidersKey, providersJson);
        }
    }
}
