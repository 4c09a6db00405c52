/*
 * Redeems a gift code by POSTing a signed JSON body and passing the outcome to a callback.
 * ExchangeGiftCode serializes the open id, code, app id and current Unix seconds, signs that JSON
 * with HMAC-SHA1 keyed by App_Key, serializes the same fields again with the signature added, and
 * runs Post as a coroutine through MidenoUtil. Post reports the HTTP status and body, or -1 with
 * the error text when the request fails at the network level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using I2.Loc.SimpleJSON;
using System.Text;
using System;
using System.Security.Cryptography;

public abstract class GiftCodeManageAbstract
{

    public delegate void GiftCodeCallBack(GiftCodeCodeInfo data);
    public abstract string POST_URL { get; }
    public abstract string Cp_Open_Id { get; }
    public abstract int App_Id { get; }
    public abstract string App_Key { get; }

    /// <summary>
    /// Joins every top-level key except sign, sign_type and the empty key as key=value pairs in
    /// sorted key order, e.g. app_id 7 and gift_code X give app_id=7&amp;gift_code=X, then hashes
    /// that string.
    /// </summary>
    string Sign(string payload, string app_key)
    {
        List<string> list = new List<string>();
        JSONNode jsonParam = JSONNode.Parse(payload);

        foreach (KeyValuePair<string, JSONNode> item in jsonParam.AsObject)
        {
            string key = item.Key;
            if (key.Equals("sign") || key.Equals("sign_type") || key.Equals(string.Empty))
                continue;

            list.Add(key);
        }

        list.Sort();

        string text = string.Empty;

        for (int i = 0; i < list.Count; i++)
        {
            string key = list[i];
            text += string.Format("{0}={1}&", key, jsonParam[key].Value);
        }

        // Drops the trailing & left by the loop.
        text = text.Remove(text.Length - 1, 1);
        string sig = ToBase64hmac(text, app_key);
        return sig;
    }


    private string ToBase64hmac(string strText, string strKey)
    {
        HMACSHA1 myHMACSHA1 = new HMACSHA1(System.Text.Encoding.UTF8.GetBytes(strKey));
        byte[] byteText = myHMACSHA1.ComputeHash(System.Text.Encoding.UTF8.GetBytes(strText));
        return System.Convert.ToBase64String(byteText);
    }

    /// <summary>
    /// Field names become the JSON keys, so they make up both the signed pairs and the posted body.
    /// </summary>
    [Serializable]
    class GiftToJsonClass
    {
        public string cp_open_id;
        public string gift_code;
        public int app_id;
        public int event_time_client;
        public string signature;
    }

    private string GiftToJson(string cp_open_id, string gift_code, int app_id, int event_time_client, string signature = null)
    {
        GiftToJsonClass obj = new GiftToJsonClass();
        obj.cp_open_id = cp_open_id;
        obj.gift_code = gift_code;
        obj.app_id = app_id;
        obj.event_time_client = event_time_client;
        if (signature != null)
        {
            obj.signature = signature;
        }
        string json = JsonUtility.ToJson(obj);
        return json;
    }

    private long GetTimestamp()
    {
        DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // Ticks are 100 ns units, so dividing by 10,000,000 gives whole seconds since the Unix
        // epoch in UTC.
        return (DateTime.Now.ToUniversalTime().Ticks - startTime.Ticks) / 10000000;
    }


    public class GiftCodeCodeInfo
    {
        public int responseCode;
        public string data;
    }


    public void ExchangeGiftCode(string giftCode, GiftCodeCallBack callBack)
    {
        string sign = Sign(GiftToJson(Cp_Open_Id, giftCode, App_Id, (int)GetTimestamp()), App_Key);
        string postData = GiftToJson(Cp_Open_Id, giftCode, App_Id, (int)GetTimestamp(), sign);
        MidenoUtil.ExcuteCoroutine(Post(POST_URL, postData, callBack));
    }

    IEnumerator Post(string url, string postData, GiftCodeCallBack callBack)
    {
        Debug.Log("mideno_gift_post--" + postData);

        GiftCodeCodeInfo presentCodeInfo = new GiftCodeCodeInfo();

        // -1 is what the callback sees on the network-error path.
        presentCodeInfo.responseCode = -1;
        using (UnityWebRequest www = new UnityWebRequest(url, "POST"))
        {

            byte[] postBytes = Encoding.UTF8.GetBytes(postData);

            www.uploadHandler = new UploadHandlerRaw(postBytes);
            www.downloadHandler = new DownloadHandlerBuffer();
            www.SetRequestHeader("Content-Type", "application/json");
            yield return www.Send();

            // HTTP error statuses such as 404 do not take this path; they are reported with their
            // code and body.
            if (www.isNetworkError)
            {
                Debug.LogError(www.error);
                presentCodeInfo.data = www.error;
                callBack(presentCodeInfo);
                yield break;
            }

            try
            {
                presentCodeInfo.responseCode = (int)www.responseCode;
                presentCodeInfo.data = www.downloadHandler.text;

                Debug.Log("mideno_gift_callback--" + presentCodeInfo.data);
                callBack(presentCodeInfo);
            }
            catch (Exception e)
            {
                // The callback still runs with whatever fields were set before the exception.
                callBack(presentCodeInfo);
                Debug.LogError(e.ToString());
            }
        }
    }
}
