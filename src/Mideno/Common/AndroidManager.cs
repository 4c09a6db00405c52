namespace Mideno.Common
{
	/// <summary>
	/// Calls into the game's Android activity. Off Android there is no activity: a call does
	/// nothing and a call for a value gives the type's default.
	/// </summary>
	public class AndroidManager
	{
		private static AndroidManager instance;

		public static AndroidManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new AndroidManager();
				}
				return instance;
			}
		}

		public void ActivityCall(string methodName, params object[] args)
		{
		}

		public T ActivityCall<T>(string methodName, params object[] args)
		{
			return default(T);
		}
	}
}
