using System;
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	public static class ChestPurchaseHelper
	{
		/// <summary>
		/// True when the last chest purchase was on an earlier day than today, or there was none,
		/// so the daily purchase count starts again.
		/// </summary>
		public static bool IsChestPurchaseNextDayPossible()
		{
			StateContext stateContext = Contexts.sharedInstance.state;
			HashSet<StateEntity> dayEntities = stateContext.GetEntitiesWithName(ChestPurchaseDaySaveDataSystem.selectKey);
			DateTime lastPurchaseDay = dayEntities.Count > 0 ? dayEntities.SingleEntity().dateTime.Value : DateTime.MinValue;

			return lastPurchaseDay.Date < stateContext.currentRealTime.CurrentTime.Date;
		}
	}
}
