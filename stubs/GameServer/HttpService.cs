// Stand-in for the game's HTTP services on 127.0.0.1: the account service HttpManager calls (/api/login, /api/regist,
// /api/createRole, form fields "user"/"password") and the version service VersionCheckManager asks (/api/version),
// with the files of an offered update under /files/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace GameServer
{
    internal sealed class HttpService
    {
        private readonly StandInServer mServer;
        private readonly HttpListener mListener = new HttpListener();

        public HttpService(StandInServer server, int port)
        {
            mServer = server;
            if (port == 0)
            {
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
            }
            Port = port;
            mListener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public int Port { get; private set; }

        public void Start()
        {
            mListener.Start();
            Thread thread = new Thread(Loop);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            mListener.Close();
        }

        private void Loop()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = mListener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("http " + context.Request.Url + " failed: " + e);
                }
                context.Response.Close();
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            mServer.Print("http " + context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery);
            if (path == "/api/login" || path == "/api/regist")
            {
                Dictionary<string, string> form = ReadForm(context.Request);
                string user;
                form.TryGetValue("user", out user);
                WriteJson(context.Response, path == "/api/login" ? Login(user) : Regist(user));
            }
            else if (path == "/api/createRole")
            {
                WriteJson(context.Response, new Dictionary<string, object> { { "ret", "0" }, { "msg", string.Empty } });
            }
            else if (path == "/api/version")
            {
                WriteJson(context.Response, Version(context.Request.QueryString["version"]));
            }
            else if (path.StartsWith("/files/") && mServer.UpdateFolder != null)
            {
                SendFile(context, path.Substring("/files/".Length));
            }
            else
            {
                context.Response.StatusCode = 404;
            }
        }

        // Any user id logs in (ret "0", with the room server's address); an empty one is not an account (ret "-2").
        private object Login(string user)
        {
            if (string.IsNullOrEmpty(user))
            {
                return new Dictionary<string, object> { { "ret", "-2" }, { "msg", "账号不能为空" }, { "data", new Dictionary<string, object>() } };
            }
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("serverIp", "127.0.0.1");
            data.Add("serverPort", mServer.RoomPort.ToString());
            data.Add("serverId", "1");
            data.Add("userId", user);
            data.Add("sign", string.Empty);
            data.Add("timestamp", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString());
            return new Dictionary<string, object> { { "ret", "0" }, { "msg", string.Empty }, { "data", data } };
        }

        // Any user id registers; an empty one is refused with a message (ret "-1").
        private object Regist(string user)
        {
            if (string.IsNullOrEmpty(user))
            {
                return new Dictionary<string, object> { { "ret", "-1" }, { "msg", "账号不能为空" } };
            }
            return new Dictionary<string, object> { { "ret", "0" }, { "msg", string.Empty } };
        }

        // Up to date unless an update is offered and the client's version is another one.
        private object Version(string clientVersion)
        {
            List<object> files = new List<object>();
            string version = clientVersion;
            if (mServer.UpdateFolder != null && mServer.UpdateVersion != clientVersion)
            {
                version = mServer.UpdateVersion;
                string root = Path.GetFullPath(mServer.UpdateFolder);
                foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                {
                    string name = Path.GetRelativePath(root, file).Replace('\\', '/');
                    files.Add(new Dictionary<string, object> { { "name", name }, { "url", "http://127.0.0.1:" + Port + "/files/" + name } });
                }
            }
            return new Dictionary<string, object> { { "version", version }, { "restart", mServer.UpdateRestart }, { "files", files } };
        }

        // A file of the offered update; a Range request (DownLoad resuming) gets the rest from its start.
        private void SendFile(HttpListenerContext context, string name)
        {
            string root = Path.GetFullPath(mServer.UpdateFolder);
            string file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(name)));
            if (!file.StartsWith(root) || !File.Exists(file))
            {
                context.Response.StatusCode = 404;
                return;
            }
            byte[] bytes = File.ReadAllBytes(file);
            int start = 0;
            string range = context.Request.Headers["Range"];
            if (range != null && range.StartsWith("bytes=") && range.EndsWith("-"))
            {
                start = Math.Min(int.Parse(range.Substring(6, range.Length - 7)), bytes.Length);
                context.Response.StatusCode = 206;
                context.Response.AddHeader("Content-Range", "bytes " + start + "-" + (bytes.Length - 1) + "/" + bytes.Length);
            }
            context.Response.ContentLength64 = bytes.Length - start;
            context.Response.OutputStream.Write(bytes, start, bytes.Length - start);
        }

        private static Dictionary<string, string> ReadForm(HttpListenerRequest request)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            foreach (string pair in body.Split('&'))
            {
                int equal = pair.IndexOf('=');
                if (equal > 0)
                {
                    form[WebUtility.UrlDecode(pair.Substring(0, equal))] = WebUtility.UrlDecode(pair.Substring(equal + 1));
                }
            }
            return form;
        }

        private static void WriteJson(HttpListenerResponse response, object value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value));
            response.ContentType = "application/json; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
