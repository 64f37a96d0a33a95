// Stand-in for the program's web servers: the licence server, which refuses every activation code
// because it holds no sold licence, and the update server, which serves the newest version number.
// Listens on 127.0.0.1 only; each endpoint is one line of the route table.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;

namespace StandIns
{
    public sealed class StandInServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Action<HttpListenerContext>> routes;

        public StandInServer(int port, string version)
        {
            routes = new Dictionary<string, Action<HttpListenerContext>>
            {
                { "/licence", context => Answer(context, HttpStatusCode.Forbidden, "Az aktiváló kód nem szerepel a licensz nyilvántartásban.") },
                { "/version", context => Answer(context, HttpStatusCode.OK, version) },
            };
            NavOnlineInvoicingService.AddRoutes(routes);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                if (routes.TryGetValue(context.Request.Url.AbsolutePath, out var route))
                {
                    route(context);
                }
                else
                {
                    Answer(context, HttpStatusCode.NotFound, "");
                }
            }
        }

        private static void Answer(HttpListenerContext context, HttpStatusCode status, string text)
        {
            var body = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = (int)status;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        public void Dispose() => listener.Close();
    }
}
