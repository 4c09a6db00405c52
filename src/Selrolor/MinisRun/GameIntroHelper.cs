using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	public static class GameIntroHelper
	{
		/// <summary>
		/// The intro plays until the first endless run is finished, unless the tutorial is
		/// disabled.
		/// </summary>
		public static bool IsIntroTime()
		{
			StateContext stateContext = Contexts.sharedInstance.state;
			if (stateContext.tutorialEntity != null && stateContext.tutorialEntity.isTutorialDisabled)
			{
				return false;
			}

			HashSet<StateEntity> runCountEntities = stateContext.GetEntitiesWithName(EndlessRunCountSaveDataSystem.ENDLESS_PLAYED_KEY);
			return runCountEntities.Count > 0 && runCountEntities.SingleEntity().integer.Amount == 0;
		}
	}
}
