using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace fendano.Tests
{
    /// <summary>
    /// What the tests share: the program's start-up settings, the program's files in the test's
    /// output folder, message boxes answered, a local web server and raw requests through the proxy.
    /// </summary>
    static class TestEnv
    {
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// As Program.Main starts: the file paths, kids mode and simplified Chinese.
        /// </summary>
        public static void Init()
        {
            Config.InitFilePath();
            Config.KidsMode = true;
            Config.MyLanguage = Microsoft.VisualBasic.VbStrConv.SimplifiedChinese;
        }

        public static string Read(string relative)
        {
            string path = Path.Combine(Dir, relative);
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        public static void Write(string relative, string text)
        {
            File.WriteAllText(Path.Combine(Dir, relative), text);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Clicks a control or a menu item, as the mouse does.
        /// </summary>
        public static void Click(object control)
        {
            control.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Runs action and closes each message box it shows; answers how many there were.
        /// </summary>
        public static int AnswerMessageBoxes(Action action)
        {
            int shown = 0;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in new List<Form>(EnumerateForms()))
                {
                    if (form.GetType().Name == "MessageBoxForm" && form.Visible)
                    {
                        shown++;
                        form.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return shown;
        }

        private static IEnumerable<Form> EnumerateForms()
        {
            foreach (Form form in Application.OpenForms)
                yield return form;
        }

        /// <summary>
        /// A web server on 127.0.0.1 answering each path from pages (any host, as a proxy would be
        /// asked); answers its port.
        /// </summary>
        public static int Serve(Dictionary<string, string> pages, string contentType = "text/html; charset=utf-8")
        {
            Dictionary<string, byte[]> bodies = new Dictionary<string, byte[]>();
            foreach (KeyValuePair<string, string> page in pages)
                bodies[page.Key] = Encoding.UTF8.GetBytes(page.Value);
            return Serve(bodies, contentType);
        }

        /// <summary>
        /// A port on 127.0.0.1 that nothing listens on.
        /// </summary>
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public static int Serve(Dictionary<string, byte[]> pages, string contentType)
        {
            int port = FreePort();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    byte[] body;
                    context.Response.StatusCode = pages.TryGetValue(context.Request.Url.AbsolutePath, out body) ? 200 : 404;
                    body = body ?? new byte[0];
                    context.Response.ContentType = contentType;
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return port;
        }

        /// <summary>
        /// The whole answer (status, headers, body) to a GET of url through the proxy on port.
        /// </summary>
        public static string ProxyGet(int port, string url)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", port))
            {
                NetworkStream stream = client.GetStream();
                byte[] request = Encoding.ASCII.GetBytes("GET " + url + " HTTP/1.1\r\nHost: " + new Uri(url).Authority + "\r\nAccept-Encoding: gzip\r\n\r\n");
                stream.Write(request, 0, request.Length);
                return new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            }
        }
    }
}
