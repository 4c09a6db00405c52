namespace Mideno.Common
{
	/// <summary>
	/// The channel store's own ads, asked for through the Android activity.
	/// </summary>
	public static class ADSbase
	{
		public static bool adEnable { get; set; }

		public static bool getAdDataReady(string adId)
		{
			return adEnable && AndroidManager.Instance.ActivityCall<bool>("getAdDataReady", adId);
		}
	}
}
