// Stand-in for the product's backend API, which can't be had here: the HTTP listener and its dispatch table.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace QuavoVia.ApiStandIn
{
    /// <summary>The fields of one POST, read as the client sends them (form or JSON body).</summary>
    public class Req
    {
        public Dictionary<string, string> Fields = new Dictionary<string, string>();
        public string RemoteIp;

        /// <summary>The field's value; "" when absent.</summary>
        public string this[string key]
        {
            get
            {
                string value;
                return Fields.TryGetValue(key, out value) && value != null ? value : "";
            }
        }

        public string Email
        {
            get { return this["userEmail"].Trim().ToLower(); }
        }

        public string Mac
        {
            get { return this["macAddressDevice"]; }
        }
    }

    /// <summary>
    /// One HttpListener on 127.0.0.1. POST /apiclients/NAME goes to the handler of NAME and is always
    /// answered with HTTP 200 and one JSON object; GET of a web page gives a small HTML page.
    /// </summary>
    public partial class ApiServer
    {
        public const int DefaultPort = 18480;

        private readonly ApiStore store;
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Func<Req, Session, JObject>> handlers = new Dictionary<string, Func<Req, Session, JObject>>();
        /// <summary>Endpoints that need a logged-in session (app_token + userEmail + macAddressDevice).</summary>
        private readonly HashSet<string> needSession = new HashSet<string>();

        private static readonly Dictionary<string, string> pages = new Dictionary<string, string>
        {
            ["/signup"] = "Create an account",
            ["/reset-password"] = "Reset your password",
            ["/help"] = "Help",
            ["/renew"] = "Renew your plan",
            ["/change-password"] = "Change your password"
        };

        public int Port { get; private set; }

        public string BaseUrl
        {
            get { return "http://127.0.0.1:" + Port; }
        }

        public ApiServer(ApiStore store, int port)
        {
            this.store = store;
            Port = port;
            RegisterHandlers();
        }

        /// <summary>A TCP port on 127.0.0.1 that nothing listens on now.</summary>
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Add(string name, Func<Req, Session, JObject> handler, bool loggedIn = true)
        {
            handlers["/apiclients/" + name] = handler;
            if (loggedIn)
                needSession.Add("/apiclients/" + name);
        }

        public void Start()
        {
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            Task.Run(Loop);
        }

        public void Stop()
        {
            listener.Close();
        }

        private async Task Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.TrimEnd('/');
            string body;
            string type = "application/json";
            try
            {
                if (context.Request.HttpMethod == "GET" && path.StartsWith("/json/"))
                {
                    body = LocationByIp(path.Substring("/json/".Length)).ToString(Newtonsoft.Json.Formatting.None);
                }
                else if (context.Request.HttpMethod == "GET")
                {
                    string title;
                    if (!pages.TryGetValue(path, out title))
                    {
                        context.Response.StatusCode = 404;
                        title = "Not found";
                    }
                    type = "text/html";
                    body = "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + title + "</title></head><body><h1>" + title
                        + "</h1><p>QuavoVia API stand-in: this page stands in for the web site.</p><p>" + WebUtility.HtmlEncode(context.Request.Url.Query) + "</p></body></html>";
                }
                else
                {
                    Req req = Read(context.Request);
                    body = Handle(path, req).ToString(Newtonsoft.Json.Formatting.None);
                    Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " POST " + path + " " + req.Email + " -> " + (body.Length > 200 ? body.Substring(0, 200) + "..." : body));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error on " + path + ": " + ex);
                body = Err("0EX00x4.500").ToString();
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.ContentType = type + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>Runs the handler of the path under the store's lock.</summary>
        public JObject Handle(string path, Req req)
        {
            Func<Req, Session, JObject> handler;
            if (!handlers.TryGetValue(path, out handler))
                return Err("0EX00x4.404");
            lock (store)
            {
                Session session = null;
                if (needSession.Contains(path))
                {
                    store.Sessions.TryGetValue(req["app_token"], out session);
                    if (session == null || !session.Authenticated || session.Email != req.Email || session.Mac != req.Mac)
                    {
                        return path.EndsWith("/status-user") ? new JObject { ["status_user"] = E_SESSION } : Err(E_SESSION);
                    }
                }
                return handler(req, session);
            }
        }

        private static Req Read(HttpListenerRequest request)
        {
            Req req = new Req { RemoteIp = request.RemoteEndPoint.Address.ToString() };
            string text;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                text = reader.ReadToEnd();
            }
            if (text.TrimStart().StartsWith("{"))
            {
                foreach (KeyValuePair<string, JToken> item in JObject.Parse(text))
                    req.Fields[item.Key] = item.Value.Type == JTokenType.Null ? "" : item.Value.ToString();
                return req;
            }
            foreach (string pair in text.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
                req.Fields[key] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
            }
            return req;
        }

        private static JObject Err(string code)
        {
            return new JObject { ["error_server"] = code };
        }
    }
}
