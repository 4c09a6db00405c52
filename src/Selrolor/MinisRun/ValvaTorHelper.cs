/*
 * Static rate-me helpers over the shared state context. One decides from saved counters and
 * balancing data whether the popup may appear, and the other requests the popup when no tutorial
 * is in the way.
 */
using Entitas;
using VALVATOR.O7ADSDK;

namespace Selrolor.MinisRun {
    /// <summary>
    /// Class for static helpers.
    /// </summary>
    public static class ValvaTorHelper {
		public static bool RateMePopupShowPossible() {
		    StateContext stateContext = Contexts.sharedInstance.state;
		    ValvaTorBalancingDataComponent balancingData = stateContext.balancingDataEntity.valvaTorBalancingData;

		    var rateMeShown = stateContext.GetEntitiesWithName("RateMeShown").SingleEntity().integer.Amount;
		    var rateMeDontLike = stateContext.GetEntitiesWithName("RateMeDontLike").SingleEntity().boolean.Value;
		    var runCount = stateContext.GetEntitiesWithName("EndlessRunCount").SingleEntity().integer.Amount;
		    var rateMeShownInSession = stateContext.sessionEntity.isValvaTorRateMeShownInSession;

		    // This is the threshold of endless runs. With no prior shows the first balancing value
		    // applies and after one show the second applies. From two shows on it stays 0, so the
		    // run count no longer matters. For example, with Ratemefirsttime 3, no shows yet and 3
		    // runs, the run check passes.
		    int raccesCountToShow = 0;

		    if (rateMeShown == 0)
		    {
		        raccesCountToShow = balancingData.Data.Ratemefirsttime;
		    }
		    else if (rateMeShown == 1)
		    {
		        raccesCountToShow = balancingData.Data.Ratemesecondtime;
		    }

		    if (runCount >= raccesCountToShow && !rateMeDontLike && stateContext.valvaTorEntity != null && !rateMeShownInSession)
		    {
		        return true;
		    }

			return false;
		}

		public static void ShowRateMePopUp() {
		    StateContext stateContext = Contexts.sharedInstance.state;
		    // A missing session entity makes this false, so the method returns without creating a
		    // request.
		    bool tutorialNotSeenThisRound = stateContext.sessionEntity != null && !stateContext.sessionEntity.isOutgameTutorialSeenThisRound;

		    if (TutorialHelpers.IsTutorialActive() || !tutorialNotSeenThisRound)
		    {
		        return;
		    }

		    // Only a request entity is created here; a system reacting to isValvaTorRateMe shows the
		    // popup.
		    StateEntity rateMeEntity = stateContext.CreateEntity();
		    rateMeEntity.isValvaTorRateMe = true;
		}
	}
}
