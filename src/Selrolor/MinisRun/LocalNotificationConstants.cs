using UnityEngine;

namespace Selrolor.MinisRun
{
	public static class LocalNotificationConstants
	{
		/// <summary>
		/// Background colour of the game's local notifications.
		/// </summary>
		public static readonly Color32 notificationColor32 = new Color32(255, 138, 0, 255);
	}
}
