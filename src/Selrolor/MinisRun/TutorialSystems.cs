/*
 * Collects the tutorial systems into one Entitas Feature and fixes the order in which they run
 * each frame. Level setup, trigger, time control and UI systems come first, followed by each
 * step's skip system before its main system.
 */
using Entitas;

namespace Selrolor.MinisRun
{
	public class TutorialSystems : Feature
	{
		public TutorialSystems(Contexts contexts) : base("Tutorial Systems")
		{
			Add(new TutorialLevelInitializeSystem(contexts));
			Add(new TutorialTriggerReachedSystem(contexts));
			Add(new TutorialTimeControlSystem(contexts));
			Add(new TutorialInformUiSystem(contexts));

			//Single Jump
			Add(new TutorialSkipSingleJumpSystem(contexts));
			// Placed after its skip system, so a jump in the window removes the step before this
			// system checks it on the same frame.
			Add(new TutorialSingleJumpSystem(contexts));

			//Slide
			Add(new TutorialEndSlideSystem(contexts));
			Add(new TutorialSlideSystem(contexts));

			//Double Jump
			Add(new TutorialSkipDoubleJumpSystem(contexts));
			Add(new TutorialDoubleJumpSystem(contexts));

			//God Mode
			Add(new TutorialGodModeSystem(contexts));
			
			//EndlessSingleSkin - Reset Score
			Add(new TutorialResetScoreSystem(contexts));
			
			//EndlessSingleSkin - Reset Coins
			Add(new TutorialResetCoinsSystem(contexts));
		}
	}
}
