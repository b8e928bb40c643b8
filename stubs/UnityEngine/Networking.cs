// Stand-in for UnityEngine.Networking: UnityWebRequest.Get over .NET's HttpClient.
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        readonly Task task;

        internal UnityWebRequestAsyncOperation(Task task)
        {
            this.task = task;
        }

        public override bool isDone
        {
            get { return task.IsCompleted; }
        }

        internal override void Wait()
        {
            task.Wait();
        }
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        readonly string url;

        UnityWebRequest(string url)
        {
            this.url = url;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri);
        }

        public int timeout { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            return new UnityWebRequestAsyncOperation(Task.Run(async () =>
            {
                using CancellationTokenSource cts = timeout > 0 ? new CancellationTokenSource(timeout * 1000) : new CancellationTokenSource();
                try
                {
                    using HttpResponseMessage response = await client.GetAsync(url, cts.Token);
                    downloadHandler.text = await response.Content.ReadAsStringAsync(cts.Token);
                    responseCode = (long)response.StatusCode;
                    isHttpError = responseCode >= 400;
                    error = isHttpError ? "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase : null;
                }
                catch (Exception e)
                {
                    isNetworkError = true;
                    error = cts.IsCancellationRequested ? "Request timeout" : e.Message;
                }
            }));
        }

        /// <summary>
        /// Frees nothing, unlike Unity, which releases the request's native resources.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
