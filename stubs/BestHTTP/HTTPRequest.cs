// Stands in for BestHTTP (working replacement): requests run on System.Net.Http in the background; each finished request is
// queued and its callback runs on the game loop, from a DontDestroyOnLoad runner's Update on the frame after the send.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
    public enum HTTPMethods
    {
        /// <summary>
        /// Only POST exists here; BestHTTP's enum also has GET, PUT, DELETE and other methods.
        /// </summary>
        Post
    }

    /// <summary>
    /// BestHTTP also has Initial, Queued and Aborted states, which this stub never reports.
    /// </summary>
    public enum HTTPRequestStates
    {
        Processing,
        Finished,
        Error,
        ConnectionTimedOut,
        TimedOut
    }

    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public class HTTPResponse
    {
        public int StatusCode { get; internal set; }
        public byte[] Data { get; internal set; }

        public bool IsSuccess
        {
            get { return (StatusCode >= 200 && StatusCode < 300) || StatusCode == 304; }
        }

        public string DataAsText
        {
            get { return Data == null ? null : Encoding.UTF8.GetString(Data); }
        }
    }

    public class HTTPRequest
    {
        private readonly List<KeyValuePair<string, string>> _fields = new List<KeyValuePair<string, string>>();

        public Uri Uri { get; private set; }
        public HTTPMethods MethodType { get; private set; }
        public OnRequestFinishedDelegate Callback { get; set; }
        public HTTPRequestStates State { get; internal set; }
        public HTTPResponse Response { get; internal set; }

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            MethodType = methodType;
            Callback = callback;
        }

        // Form fields, posted as application/x-www-form-urlencoded.
        public void AddField(string fieldName, string value)
        {
            _fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }

        public HTTPRequest Send()
        {
            HTTPManager.SendRequest(this);
            return this;
        }

        internal HttpRequestMessage ToMessage()
        {
            HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(MethodType.ToString().ToUpperInvariant()), Uri);
            if (_fields.Count > 0)
            {
                message.Content = new FormUrlEncodedContent(_fields);
            }
            return message;
        }
    }

    public static class HTTPManager
    {
        private static readonly HttpClient _client = new HttpClient(new SocketsHttpHandler { ConnectTimeout = TimeSpan.FromSeconds(20) })
        {
            Timeout = Timeout.InfiniteTimeSpan
        };
        private static readonly ConcurrentQueue<HTTPRequest> _finished = new ConcurrentQueue<HTTPRequest>();
        private static int _inFlight;
        private static HTTPUpdateDelegator _runner;

        internal static void SendRequest(HTTPRequest request)
        {
            if (_runner == null)
            {
                // A new game world: answers meant for the old one are dropped.
                HTTPRequest stale;
                while (_finished.TryDequeue(out stale))
                {
                }
                GameObject go = new GameObject("HTTPUpdateDelegator");
                go.hideFlags = HideFlags.HideAndDontSave;
                UnityEngine.Object.DontDestroyOnLoad(go);
                _runner = go.AddComponent<HTTPUpdateDelegator>();
            }
            request.State = HTTPRequestStates.Processing;
            Interlocked.Increment(ref _inFlight);
            Task.Run(() => Process(request));
        }

        private static async Task Process(HTTPRequest request)
        {
            using (CancellationTokenSource timeout = new CancellationTokenSource(TimeSpan.FromSeconds(60)))
            {
                try
                {
                    using (HttpResponseMessage reply = await _client.SendAsync(request.ToMessage(), timeout.Token))
                    {
                        request.Response = new HTTPResponse
                        {
                            StatusCode = (int)reply.StatusCode,
                            Data = await reply.Content.ReadAsByteArrayAsync(timeout.Token)
                        };
                        request.State = HTTPRequestStates.Finished;
                    }
                }
                catch (OperationCanceledException)
                {
                    request.State = timeout.IsCancellationRequested ? HTTPRequestStates.TimedOut : HTTPRequestStates.ConnectionTimedOut;
                }
                catch (Exception)
                {
                    request.State = HTTPRequestStates.Error;
                }
            }
            _finished.Enqueue(request);
            Interlocked.Decrement(ref _inFlight);
        }

        // Runs on the game loop: the frame after a request was sent waits for its answer (the server is on this machine),
        // so a run repeats; then each finished request goes to its callback.
        internal static void DeliverFinished()
        {
            // BestHTTP's own update delegator never blocks a frame; this one holds the game loop
            // for up to 60 seconds until no request is in flight.
            SpinWait.SpinUntil(() => Volatile.Read(ref _inFlight) == 0, TimeSpan.FromSeconds(60));
            HTTPRequest request;
            while (_finished.TryDequeue(out request))
            {
                if (request.Callback == null)
                {
                    continue;
                }
                try
                {
                    request.Callback(request, request.Response);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }

    internal class HTTPUpdateDelegator : MonoBehaviour
    {
        private void Update()
        {
            HTTPManager.DeliverFinished();
        }
    }
}
