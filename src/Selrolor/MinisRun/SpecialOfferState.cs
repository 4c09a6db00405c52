using System;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// The saved state of one special offer; the end time is a Unix timestamp.
	/// </summary>
	[Serializable]
	public class SpecialOfferState
	{
		public int offerId;
		public bool isDone;
		public long offerEndTime;
	}
}
