using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

namespace Mideno.Common.UI
{
    /// <summary>
    /// Posts logged events to the partner's background server, signed with the app key the partner
    /// issues; none is issued to this build, so the key is empty.
    /// </summary>
    public static class MidenoPluginBase
    {
        public static string m_MidenoBackGroundURL = "http://127.0.0.1/mideno/background";
        public static int m_appid;
        public static string m_appkey = string.Empty;
        public static string postdata = string.Empty;

        public static long GetTimestamp()
        {
            return (DateTime.UtcNow.Ticks - 621355968000000000L) / 10000000L;
        }

        public static IEnumerator PostToBackground()
        {
            return PostUrl(m_MidenoBackGroundURL, postdata, GetTimestamp(), m_appid, m_appkey);
        }

        /// <summary>
        /// A network error is logged and the data is dropped, with no retry.
        /// </summary>
        public static IEnumerator PostUrl(string url, string data, long timestamp, int appid, string appkey)
        {
            string text = string.Format("app_id={0}&data={1}&timestamp={2}", appid, data, timestamp);
            HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(appkey));
            string sign = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(text)));

            WWWForm form = new WWWForm();
            form.AddField("app_id", appid);
            form.AddField("data", data);
            form.AddField("timestamp", timestamp.ToString());
            form.AddField("sign", sign);

            UnityWebRequest www = UnityWebRequest.Post(url, form);
            www.downloadHandler = new DownloadHandlerBuffer();
            yield return www.Send();

            if (www.isNetworkError)
            {
                Debug.LogError("Mideno background post failed: " + www.error);
                yield break;
            }
            Debug.Log("Mideno background post: " + www.responseCode + " " + www.downloadHandler.text);
        }
    }
}
