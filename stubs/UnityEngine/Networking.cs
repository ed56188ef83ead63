// Stand-in for UnityWebRequest: a real HTTP GET on a background task; the request's operation is
// done when the answer or the error has come.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public class UnityWebRequest : IDisposable
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly string url;

        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        public string error { get; private set; }

        private UnityWebRequest(string url)
        {
            this.url = url;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri);
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            UnityWebRequestAsyncOperation operation = new UnityWebRequestAsyncOperation();
            // Finishes on a thread-pool task, not on Unity's main thread, and error holds the .NET
            // exception message instead of Unity's own error text.
            Task.Run(async () =>
            {
                try
                {
                    downloadHandler.data = await client.GetByteArrayAsync(url);
                }
                catch (Exception e)
                {
                    error = e.Message;
                }
                operation.progress = 1;
                operation.isDone = true;
            });
            return operation;
        }

        public void Dispose()
        {
        }
    }
}
