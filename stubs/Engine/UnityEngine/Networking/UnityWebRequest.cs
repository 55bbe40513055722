// Stand-in for UnityEngine.Networking.UnityWebRequest (Unity engine): real HTTP over HttpClient; the
// request completes on the frame loop's thread, and the loop keeps real time while it is in flight.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UploadHandlerRaw
    {
        public readonly byte[] data;
        public string contentType;
        public UploadHandlerRaw(byte[] data) => this.data = data;
    }

    public class DownloadHandlerBuffer
    {
        public byte[] data { get; internal set; }
        public string text => data == null ? null : Encoding.UTF8.GetString(data);
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        public const string kHttpVerbGET = "GET", kHttpVerbPOST = "POST", kHttpVerbPUT = "PUT";
        static readonly HttpClient client = new HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

        readonly Dictionary<string, string> headers = new Dictionary<string, string>();

        public string url { get; set; }
        public string method { get; set; }
        public UploadHandlerRaw uploadHandler { get; set; }
        public DownloadHandlerBuffer downloadHandler { get; set; }
        /// <summary>Seconds before the request is given up; 0 is no limit.</summary>
        public int timeout { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public Result result { get; private set; } = Result.InProgress;
        public bool isDone => result != Result.InProgress;

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public UnityWebRequest(string url, string method, DownloadHandlerBuffer downloadHandler, UploadHandlerRaw uploadHandler)
            : this(url, method)
        {
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public void SetRequestHeader(string name, string value) => headers[name] = value;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var operation = new UnityWebRequestAsyncOperation { webRequest = this };
            StandIn.Player.BeginBusy();
            Send().ContinueWith(t =>
            {
                var (code, body, failure) = t.Result;
                StandIn.Player.Post(() =>
                {
                    responseCode = code;
                    if (downloadHandler != null) downloadHandler.data = body;
                    // An HTTP status of 400 or more gives only the code here, e.g. "HTTP/1.1 404",
                    // where Unity adds the status text, as in "HTTP/1.1 404 Not Found".
                    error = failure ?? (code >= 400 ? $"HTTP/1.1 {code}" : null);
                    result = failure != null ? Result.ConnectionError : code >= 400 ? Result.ProtocolError : Result.Success;
                    operation.Complete();
                });
                StandIn.Player.EndBusy();
            }, TaskScheduler.Default);
            return operation;
        }

        async Task<(long, byte[], string)> Send()
        {
            try
            {
                using var message = new HttpRequestMessage(new HttpMethod(method), url);
                if (uploadHandler?.data != null)
                {
                    message.Content = new ByteArrayContent(uploadHandler.data);
                    if (uploadHandler.contentType != null)
                        message.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType);
                }
                foreach (var header in headers)
                    if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value))
                        message.Content?.Headers.TryAddWithoutValidation(header.Key, header.Value);
                using var cts = timeout > 0 ? new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new System.Threading.CancellationTokenSource();
                using var response = await client.SendAsync(message, cts.Token);
                return ((long)response.StatusCode, await response.Content.ReadAsByteArrayAsync(), null);
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                return (0, null, e.Message);
            }
        }

        /// <summary>
        /// This does nothing here, whereas Unity's Dispose releases the request and its handlers.
        /// </summary>
        public void Dispose() { }
    }
}
