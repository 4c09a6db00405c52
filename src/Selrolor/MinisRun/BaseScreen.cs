namespace Selrolor.MinisRun
{
  /// <summary>
  /// A full dialog screen; it shows and hides at once, without the popup's fade and scale.
  /// </summary>
  public abstract class BaseScreen : BaseDialog
  {
  }
}
