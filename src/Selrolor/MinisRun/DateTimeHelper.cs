using System;

namespace Selrolor.MinisRun
{
	public static class DateTimeHelper
	{
		private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		/// <summary>
		/// Seconds since 1970-01-01 UTC; a time that is not UTC counts as local time.
		/// </summary>
		public static long DateTimeToUnixTimestamp(this DateTime dateTime)
		{
			return (long) (dateTime.ToUniversalTime() - UnixEpoch).TotalSeconds;
		}

		/// <summary>
		/// Gives local time, as DateTime.Now does.
		/// </summary>
		public static DateTime UnixTimestampToDateTime(long timestamp)
		{
			return UnixEpoch.AddSeconds(timestamp).ToLocalTime();
		}
	}
}
