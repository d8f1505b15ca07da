using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Collection.Tests
{
    /// <summary>
    /// Serves a list page and its articles on 127.0.0.1, each request on a thread of its own.
    /// </summary>
    public sealed class PageServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly Dictionary<string, string> Pages = new Dictionary<string, string>();
        public readonly string Root;

        /// <summary>How long an article takes to come.</summary>
        public int Delay;

        /// <summary>How many articles were asked for.</summary>
        public int Requested;

        public PageServer()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Root = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            listener.Prefixes.Add(Root + "/");
            listener.Prefixes.Add(Root.Replace("127.0.0.1", "localhost") + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// A list page linking three articles: relative, by /path and absolute; the first opens with a block
        /// that ends as its content does, the last has no author.
        /// </summary>
        public static PageServer News()
        {
            PageServer server = new PageServer();
            server.Pages["/news"] = "<html><div id=\"list\"><a href=\"a.html\">一</a> <a href=\"/news/b.html\">二</a> <a href=\""
                + server.Root + "/news/c.html\">三</a></div></html>";
            server.Pages["/news/a.html"] = "<div>导航</div><h1>标题一</h1><i>作者甲</i><b>2026-01-01 10:00</b><div class=\"c\">内容一</div>";
            server.Pages["/news/b.html"] = "<h1>标题二</h1><i>作者乙</i><b>2026-01-02 11:00</b><div class=\"c\">内容二</div>";
            server.Pages["/news/c.html"] = "<h1>标题三</h1><b>2026-01-03 12:00</b><div class=\"c\">内容三</div>";
            return server;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Answer(context)) { IsBackground = true }.Start();
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string page;
            string path = context.Request.Url.AbsolutePath;
            if (path.EndsWith(".html"))
            {
                Interlocked.Increment(ref Requested);
                Thread.Sleep(Delay);
            }
            if (!Pages.TryGetValue(path, out page))
                context.Response.StatusCode = 404;
            byte[] body = Encoding.UTF8.GetBytes(page ?? "");
            try
            {
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
