/*
 * Serializable user-state reply: response code, last timestamp, state data.
 */
using System;

namespace Selrolor.MinisRun
{
	[Serializable]
	public class UserStateResponse
	{
		public uint responseCode;
		public ulong lastResponseTs;
		public UserStateData u;

		public UserStateResponse(){}
	}
}
