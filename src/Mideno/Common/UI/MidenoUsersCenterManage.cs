using System.Collections.Generic;

namespace Mideno.Common.UI
{
    /// <summary>
    /// Holds the activities the users center server sent, by name; with no answer from it every
    /// lookup gives null.
    /// </summary>
    public class MidenoUsersCenterManage : MidenoSingleton<MidenoUsersCenterManage>
    {
        protected Dictionary<string, MidenoActivityData> activityDatas = new Dictionary<string, MidenoActivityData>();

        public MidenoInfoData MidenoInfoData { get; protected set; }

        public MidenoUsersCenterManage()
        {
            MidenoInfoData = new MidenoInfoData();
        }

        public MidenoActivityData GetMidenoActivityData(string activityName)
        {
            MidenoActivityData data;
            activityDatas.TryGetValue(activityName, out data);
            return data;
        }
    }
}
