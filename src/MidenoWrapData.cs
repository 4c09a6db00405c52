/*
 * Returns a fresh PlayerInfo with coin and diamond left at zero.
 */
using UnityEngine;

public class MidenoWrapData
{
	public static PlayerInfo GetPlayerInfo()
	{
		PlayerInfo info = new PlayerInfo();
		return info;
	}

	public class PlayerInfo
	{
		public int coin;
		public int diamond;
	}
}
