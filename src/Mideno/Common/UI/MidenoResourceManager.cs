namespace Mideno.Common.UI
{
    /// <summary>
    /// Resources folders of the activity layer's prefabs; callers append the prefab's own path.
    /// </summary>
    public class MidenoResourceManager : MidenoSingleton<MidenoResourceManager>
    {
        public string MainUIPath()
        {
            return "Mideno/UI/";
        }

        public string DialogUIPath()
        {
            return "Mideno/Dialog/";
        }
    }
}
