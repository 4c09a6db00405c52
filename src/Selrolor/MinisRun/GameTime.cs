using UnityEngine;

namespace Selrolor.MinisRun
{
	public static class GameTime
	{
		/// <summary>
		/// A frame after the app was paused can be very long; it counts as at most a third of a
		/// second, as scaled time does in Unity.
		/// </summary>
		private const float MaxDeltaTime = 1f / 3f;

		public static float UnscaledDeltaTime
		{
			get { return Mathf.Min(Time.unscaledDeltaTime, MaxDeltaTime); }
		}
	}
}
