namespace Mideno.Common.UI
{
    public abstract class MidenoUserActivityManageAbstract
    {
        /// <summary>
        /// One activity of the user: its id and its data as json.
        /// </summary>
        public class ActivityInfo
        {
            public int id;
            public I2.Loc.SimpleJSON.JSONNode dataJson;
        }
    }
}
