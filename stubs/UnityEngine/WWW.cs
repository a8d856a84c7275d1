// Stand-in for the Unity engine (UnityEngine): WWW, a real HTTP GET/POST (a WWWForm posts a form) through HttpClient on a
// background task, or a file read for file:// URLs. Usable in a coroutine (yield return www).
// Host names resolve only through WWW.Hosts, like a hosts file: the host program or a test maps a name the game's code
// names to a port on this machine (WWW.Hosts["login.example"] = 8080 sends http://login.example/x to 127.0.0.1:8080).
// A name not listed there does not resolve (the request ends with an error); addresses and "localhost" go as they are.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> mFields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            mFields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient sClient = new HttpClient();

        // Host name -> port on 127.0.0.1.
        public static readonly ConcurrentDictionary<string, int> Hosts = new ConcurrentDictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        private readonly CancellationTokenSource mCancel = new CancellationTokenSource();
        private volatile bool mDone;
        private byte[] mBytes = new byte[0];
        private string mError;

        public WWW(string url) : this(url, (WWWForm)null) { }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            HttpContent content = form != null ? new FormUrlEncodedContent(form.mFields) : null;
            Start(content);
        }

        public WWW(string url, byte[] postData)
        {
            this.url = url;
            Start(postData != null ? new ByteArrayContent(postData) : null);
        }

        public string url { get; private set; }
        public bool isDone { get { return mDone; } }
        public float progress { get { return mDone ? 1f : 0f; } }
        public string error { get { return mDone ? mError : null; } }
        public byte[] bytes { get { return mDone ? mBytes : new byte[0]; } }
        public Dictionary<string, string> responseHeaders { get; private set; } = new Dictionary<string, string>();

        public string text
        {
            get
            {
                if (!mDone) return string.Empty;
                using (StreamReader reader = new StreamReader(new MemoryStream(mBytes), Encoding.UTF8, true)) return reader.ReadToEnd();
            }
        }

        // Image decoding is not done; the texture is a blank placeholder.

        public override bool keepWaiting { get { return !mDone; } }

        private void Start(HttpContent content)
        {
            Task.Run(async () =>
            {
                try
                {
                    Uri uri = new Uri(url);
                    if (uri.IsFile)
                    {
                        mBytes = File.ReadAllBytes(uri.LocalPath);
                        return;
                    }
                    uri = Resolve(uri);
                    using (HttpResponseMessage response = content == null
                        ? await sClient.GetAsync(uri, mCancel.Token)
                        : await sClient.PostAsync(uri, content, mCancel.Token))
                    {
                        mBytes = await response.Content.ReadAsByteArrayAsync();
                        Dictionary<string, string> headers = new Dictionary<string, string>();
                        foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers) headers[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                        responseHeaders = headers;
                        if (!response.IsSuccessStatusCode) mError = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                catch (Exception e)
                {
                    mError = e is OperationCanceledException ? "Aborted" : e.Message;
                }
                finally
                {
                    mDone = true;
                }
            });
        }

        private static Uri Resolve(Uri uri)
        {
            int port;
            if (Hosts.TryGetValue(uri.Host, out port))
            {
                return new UriBuilder(uri) { Host = "127.0.0.1", Port = port }.Uri;
            }
            if (uri.HostNameType == UriHostNameType.Dns && !uri.IsLoopback)
            {
                throw new HttpRequestException("Cannot resolve destination host " + uri.Host);
            }
            return uri;
        }

        public void Dispose()
        {
            if (!mDone) mCancel.Cancel();
        }
    }
}
