namespace Mideno.Common
{
	/// <summary>
	/// The channel this build is made for and its tracking SDK settings; this build is for none.
	/// </summary>
	public class ChannelInfo
	{
		public class TrackSdkConfig
		{
			public int platform_id;
		}

		public static readonly ChannelInfo INSTANCE = new ChannelInfo();

		public MC MChannel = MC.M_none;

		public TrackSdkConfig trackSdkConfig = new TrackSdkConfig();
	}
}
