// Plain stand-in of the VALVATOR ads SDK (written from the callers in src/): interstitial ads; a requested ad is always there, shows on the next frame and closes after a short stand-in time.
using System;

namespace VALVATOR.O7ADSDK
{
    public class O7ADInterstitialAdManager
    {
        public event Action OnInterstitialLoadSuccess;
        public event Action<string> OnInterstitialLoadFail;
        public event Action OnInterstitialShowSuccess;
        public event Action OnInterstitialShowFail;
        public event Action OnInterstitialClosed;

        // Shown between two screens, from and to.
        public void ShowInterstitialAd(string fromScreen, string toScreen)
        {
            VALVATORRunner.Print("interstitial ad " + fromScreen + " -> " + toScreen);
            VALVATORRunner.After(0, () => OnInterstitialShowSuccess?.Invoke());
            VALVATORRunner.After(VALVATORRunner.AdDuration, () => OnInterstitialClosed?.Invoke());
        }
    }
}
