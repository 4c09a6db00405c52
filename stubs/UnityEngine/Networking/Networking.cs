// Plain stand-in of the Unity engine (written from the callers in src/): UnityWebRequest, WWW and WWWForm with no network: a request finishes in the next frame with a network error.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) => m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));

        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());

        // The fields url-encoded, as the form is sent.
        internal byte[] data
        {
            get
            {
                var parts = new List<string>();
                foreach (var entry in m_Fields)
                    parts.Add(Uri.EscapeDataString(entry.Key) + "=" + Uri.EscapeDataString(entry.Value));
                return Encoding.UTF8.GetBytes(string.Join("&", parts));
            }
        }
    }

    // Yielded on; done in the next frame, with an error and no text.
    public class WWW : CustomYieldInstruction
    {
        readonly Networking.UnityWebRequest m_Request;
        readonly AsyncOperation m_Operation;

        public WWW(string url)
        {
            m_Request = new Networking.UnityWebRequest(url, "GET") { downloadHandler = new Networking.DownloadHandlerBuffer() };
            m_Operation = m_Request.Send();
        }

        public bool isDone => m_Operation.isDone;

        public string error => isDone ? m_Request.error : null;

        public string text => isDone ? m_Request.downloadHandler.text : "";

        public override bool keepWaiting => !isDone;
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] m_Data = new byte[0];

        public string text => Encoding.UTF8.GetString(m_Data);
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public class UploadHandler
    {
        internal byte[] m_Data;
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) => m_Data = data;
    }

    // Send finishes in the next frame: there is no network here, so the request ends with a
    // network error, response code 0 and an empty download.
    public class UnityWebRequest : IDisposable
    {
        internal const string NoNetwork = "Cannot resolve destination host";
        readonly string m_Url;
        readonly string m_Method;
        readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();
        string m_Error;

        public UnityWebRequest(string url, string method)
        {
            m_Url = url;
            m_Method = method;
        }

        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest(uri, "POST")
        {
            uploadHandler = new UploadHandlerRaw(formData.data),
            downloadHandler = new DownloadHandlerBuffer()
        };

        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public string error => m_Error;
        public bool isNetworkError => m_Error != null;
        public long responseCode => 0;

        public void SetRequestHeader(string name, string value) => m_Headers[name] = value;

        public AsyncOperation Send()
        {
            var operation = new AsyncOperation();
            operation.completed += _ => m_Error = NoNetwork;
            return operation;
        }

        public void Dispose()
        {
        }
    }
}
