// Stand-in for Unity's UnityEngine.Networking.UnityWebRequest: a real HTTP GET through HttpClient.
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        static readonly HttpClient s_Client = new HttpClient();
        readonly string m_Url;

        UnityWebRequest(string url) { m_Url = url; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri); }

        public bool isNetworkError { get; private set; }

        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation();
            s_Client.GetStringAsync(m_Url).ContinueWith(t =>
            {
                isNetworkError = t.IsFaulted || t.IsCanceled;
                downloadHandler.text = isNetworkError ? "" : t.Result;
                op.isDone = true;
            }, TaskScheduler.Default);
            return op;
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class DownloadHandler
    {
        public string text { get; internal set; }
    }
}
