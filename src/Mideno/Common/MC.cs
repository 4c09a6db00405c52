namespace Mideno.Common
{
	/// <summary>
	/// The store channel a build is made for; M_none is a build for no channel store.
	/// </summary>
	public enum MC
	{
		M_none,
		M_oppo,
		M_vivo
	}
}
