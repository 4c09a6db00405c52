// Plain stand-in of the VALVATOR ads SDK (written from the callers in src/): rewarded video ads; a fetch loads one on the next frame, and a shown ad plays for a short stand-in time, then grants its reward and closes.
using System;

namespace VALVATOR.O7ADSDK
{
    public class O7ADRewardAdManager
    {
        bool loaded;

        public event Action OnRewardAdLoadSuccess;
        public event Action<string> OnRewardAdLoadFail;
        public event Action OnRewardAdShowSuccess;
        public event Action OnRewardAdShowFail;
        public event Action OnRewardAdClosed;
        public event Action<string> OnRewardRecieved;

        public void FetchRewardsAd()
        {
            VALVATORRunner.After(0, () =>
            {
                loaded = true;
                OnRewardAdLoadSuccess?.Invoke();
            });
        }

        public bool IsVideoLoaded() => loaded;

        public void ShowRewardsAd()
        {
            if (!loaded)
            {
                VALVATORRunner.After(0, () => OnRewardAdShowFail?.Invoke());
                return;
            }

            loaded = false;
            VALVATORRunner.Print("rewarded ad");
            VALVATORRunner.After(0, () => OnRewardAdShowSuccess?.Invoke());
            VALVATORRunner.After(VALVATORRunner.AdDuration, () =>
            {
                OnRewardRecieved?.Invoke(VALVATORRunner.AdProviderId);
                OnRewardAdClosed?.Invoke();
            });
        }
    }
}
