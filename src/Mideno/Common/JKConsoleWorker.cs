/*
 * An abstract hook for build and console tasks, reached through one static instance.
 */
namespace Mideno.Common
{
	public abstract class JKConsoleWorker
	{
		public abstract string GetEclipseProjectPath();

		public virtual ChannelInfo.TrackSdkConfig GetDefaultTrackSdkConfig()
		{
			return new ChannelInfo.TrackSdkConfig();
		}

		public abstract void PerformAndroidReleaseBuildFromEditor();

		/// <summary>
		/// Null until some code assigns a concrete worker.
		/// </summary>
		public static JKConsoleWorker INSTANCE;
	}
}
