using UnityEngine;

namespace Selrolor.MinisRun
{
	public static class PowerupsHelper
	{
		/// <summary>
		/// The player's invulnerability time for a new protection of the given length; one already
		/// running longer is kept.
		/// </summary>
		public static float GetInvulnerability(float time)
		{
			GameEntity player = Contexts.sharedInstance.game.playerEntity;
			float timeLeft = player != null && player.hasInvulnerability ? player.invulnerability.TimeLeft : 0f;
			return Mathf.Max(time, timeLeft);
		}
	}
}
