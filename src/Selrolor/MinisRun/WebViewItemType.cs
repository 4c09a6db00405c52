namespace Selrolor.MinisRun
{
	/// <summary>
	/// What the native web view opens; the number is passed to it.
	/// </summary>
	public enum WebViewItemType
	{
		VideoGallery = 0,
	}
}
