using System.Collections.Generic;

namespace Mideno.Common.UI
{
    /// <summary>
    /// The user's activities as the global center sends them; activityInfo stays null until it
    /// answers.
    /// </summary>
    public class GlobalCenterData : MidenoSingleton<GlobalCenterData>
    {
        public List<MidenoUserActivityManageAbstract.ActivityInfo> activityInfo;

        /// <summary>
        /// Null when the activity is not among them.
        /// </summary>
        public MidenoUserActivityManageAbstract.ActivityInfo GetActivity(int id)
        {
            if (activityInfo == null)
            {
                return null;
            }
            return activityInfo.Find(info => info.id == id);
        }
    }
}
