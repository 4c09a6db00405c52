/*
 * True only when a session entity exists and carries the China-build flag.
 */
namespace Selrolor.MinisRun
{
	public static class ChinaHelper
	{
		public static bool IsChinaBuild()
		{
			StateEntity session = Contexts.sharedInstance.state.sessionEntity;
			return session != null && session.isChinaBuild;
		}
	}
}
