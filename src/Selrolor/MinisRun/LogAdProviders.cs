using System;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// The GDPR ad provider choice as logged: the names of the accepted and the rejected providers.
	/// </summary>
	[Serializable]
	public class LogAdProviders
	{
		public List<string> accepted;
		public List<string> rejected;

		public LogAdProviders(List<string> accepted, List<string> rejected)
		{
			this.accepted = accepted;
			this.rejected = rejected;
		}
	}
}
