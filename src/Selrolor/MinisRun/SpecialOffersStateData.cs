/*
 * Serializable wrapper that holds a list of special offer states in one field.
 */
using System;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
	[Serializable]
	public class SpecialOffersStateData
	{
		public List<SpecialOfferState> SpecialOffersState;

		public SpecialOffersStateData(List<SpecialOfferState> specialOffersState)
		{
			SpecialOffersState = specialOffersState;
		}
	}
}
