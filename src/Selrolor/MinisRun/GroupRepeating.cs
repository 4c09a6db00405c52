namespace Selrolor.MinisRun
{
	/// <summary>
	/// Whether a tutorial step's group plays once or every time its trigger fires.
	/// </summary>
	public enum GroupRepeating
	{
		Once = 0,
		Always = 1,
	}
}
