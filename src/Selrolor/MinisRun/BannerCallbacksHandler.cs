using VALVATOR.O7ADSDK;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Created once banners may show: it loads the banner ad, which the show requests then switch
	/// between screens.
	/// </summary>
	public class BannerCallbacksHandler
	{
		private readonly O7ADBannerAdManager bannerAdManager;

		public BannerCallbacksHandler(O7ADBannerAdManager bannerAdManager)
		{
			this.bannerAdManager = bannerAdManager;
			this.bannerAdManager.LoadBannerAd();
		}
	}
}
