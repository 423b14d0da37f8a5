// Stand-in for Unity's UnityEngine.Networking.UnityWebRequest: a real HTTP GET through HttpClient.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient();
        readonly string m_Url;
        HttpResponseMessage m_Response;

        UnityWebRequest(string url) { m_Url = url; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri); }

        public bool isNetworkError { get; private set; }

        public bool isHttpError { get; private set; }

        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation();
            // Unity finishes requests on the main thread; this continuation runs on a thread-pool
            // thread, setting the error flags and text before isDone.
            s_Client.GetAsync(m_Url).ContinueWith(t =>
            {
                isNetworkError = t.IsFaulted || t.IsCanceled;
                m_Response = isNetworkError ? null : t.Result;
                isHttpError = m_Response != null && !m_Response.IsSuccessStatusCode;
                downloadHandler.text = m_Response == null ? "" : m_Response.Content.ReadAsStringAsync().Result;
                op.isDone = true;
            }, TaskScheduler.Default);
            return op;
        }

        public void Dispose() { if (m_Response != null) { m_Response.Dispose(); } }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class DownloadHandler
    {
        public string text { get; internal set; }
    }
}
