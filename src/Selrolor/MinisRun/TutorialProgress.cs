/*
 * Whether a tracked tutorial step has been started or finished.
 */
namespace Selrolor.MinisRun
{
	public enum TutorialProgress
	{
		Started = 0,
		Finished = 1,
	}
}
