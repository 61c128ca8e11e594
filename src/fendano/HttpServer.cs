/*
 * Serves static files over HTTP for GET requests from a root folder, which defaults to "www" under
 * the application base directory. Start opens an HttpListener for any host name on the given port
 * and starts a thread that accepts requests in a loop, giving each request its own thread.
 * HandleRequest maps the decoded URL path under the root and answers 404 for paths outside it or
 * for missing files. Otherwise it streams the file with a content type picked by extension. Stop
 * ends the listener, which also ends the accept loop.
 */
namespace fendano
{
    using System;
    using System.IO;
    using System.Net;
    using System.Threading;
    using System.Web;
    public class HttpServer
    {
        private string port;

        private string homeDir;

        private HttpListener listener;

        private Thread listenThread;

        public HttpServer()
        {
            // The constructor creates the default root, so HandleRequest always starts with a
            // folder that exists.
            this.homeDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "www");
            if (!Directory.Exists(this.homeDir))
            {
                Directory.CreateDirectory(this.homeDir);
            }
        }

        public string HomeDir
        {
            get
            {
                return this.homeDir;
            }
            set
            {
                // A folder that does not exist throws, and the current root stays unchanged.
                if (!Directory.Exists(value))
                {
                    throw new Exception("http服务器设置的根目录不存在!");
                }
                this.homeDir = value;
            }
        }
        /// <summary>
        /// 检测当前http 服务器是否运行
        /// </summary>
        public bool IsRunning
        {
            get
            {
                // Stop does not clear the listener, so this is false both before the first Start
                // and after Stop.
                return this.listener != null && this.listener.IsListening;
            }
        }
        /// <summary>
        /// 开启http 服务器 
        /// </summary>
        public bool Start(int Port)
        {
            this.port = Port.ToString();
            // A second call while the listener runs keeps the first port and returns true; the
            // stored port still changes to the new value. After Stop a new listener is started.
            if (this.IsRunning)
            {
                return true;
            }
            try
            {
                this.listener = new HttpListener();
                // If listener.Start throws HttpListenerException, for example because the port is
                // taken, Start returns false and no thread is created.
                this.listener.Prefixes.Add("http://*:" + port + "/");
                this.listener.Start();
                // IsBackground is not set, so this thread is a foreground thread and the process
                // keeps running until Stop lets the loop end.
                this.listenThread = new Thread(new ThreadStart(this.AcceptClient))
                {
                    Name = "httpserver"
                };
                this.listenThread.Start();
                return true;
            }
            catch (HttpListenerException)
            {
                return false;
            }
        }
        /// <summary>
        /// 关闭http服务器
        /// </summary>
        public void Stop()
        {
            if (this.listener != null)
            {
                // A GetContext call that is blocked in AcceptClient then throws, and the loop
                // exits because IsListening is now false.
                this.listener.Stop();
            }
        }
        /// <summary>
        /// 处理根据请求进行线程指派
        /// </summary>
        private void AcceptClient()
        {
            // Every exception is swallowed, including the one GetContext throws after Stop.
            while (this.listener.IsListening)
            {
                try
                {
                    HttpListenerContext context = this.listener.GetContext();
                    // Each request gets a new thread, and there is no limit on how many run at
                    // once.
                    new Thread(new ParameterizedThreadStart(this.HandleRequest)).Start(context);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// 处理具体的请求资源
        /// </summary>
        private void HandleRequest(object ctx)
        {
            HttpListenerContext context = ctx as HttpListenerContext;
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;
            // Any other method, HEAD included, gets 404, but Abort drops the connection, so the
            // client may not receive that status.
            if (request.HttpMethod.ToUpper() != "GET")
            {
                response.ContentLength64 = 0L;
                response.StatusCode = 404;
                response.Abort();
                return;
            }
            // The path alone, without any query string, so "/a.html?x=1" serves "a.html".
            string filePath = HttpUtility.UrlDecode(request.Url.AbsolutePath);
            // Dropping the leading slash keeps Path.Combine from treating the path as rooted. For
            // example, "/img/a.png" becomes "img/a.png", then "img\a.png" on Windows, then
            // homeDir\img\a.png; "/" becomes "", which names the root folder itself and gets 404.
            filePath = filePath.Substring(filePath.IndexOf("/") + 1);
            filePath = filePath.Replace("/", Path.DirectorySeparatorChar.ToString());
            filePath = Path.Combine(this.homeDir, filePath);
            // The trailing separator stops a sibling such as "www2" from passing the prefix test.
            // GetFullPath resolves "..", so "/../x.txt" lands outside the root and gets 404.
            string root = Path.GetFullPath(this.homeDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            filePath = Path.GetFullPath(filePath);
            FileStream stream = null;
            if (!filePath.StartsWith(root, StringComparison.OrdinalIgnoreCase) || !File.Exists(filePath))
            {
                response.StatusCode = 404;
                response.Close();
            }
            else
            {
                try
                {
                    stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    response.ContentLength64 = stream.Length;
                    // Extensions are compared case-sensitively, so ".PNG" falls to
                    // application/octet-stream.
                    response.ContentType = this.GetContentType(Path.GetExtension(filePath));
                    byte[] buffer = new byte[0x1000];
                    int num;
                    while ((num = stream.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        response.OutputStream.Write(buffer, 0, num);
                    }
                    // The bytes written must add up to ContentLength64, which is set from the
                    // stream length before sending.
                    response.Close();
                    stream.Close();
                }
                catch
                {
                    // A file that can't be opened, or a client gone while sending, ends the
                    // connection.
                    if (stream != null)
                        stream.Close();
                    response.Abort();
                }
            }
        }
        /// <summary>
        /// 根据请求的文件适应相应的序列化格式
        /// </summary>
        private string GetContentType(string fileExtension)
        {
            switch (fileExtension)
            {
                case ".bmp":
                    return "application/x-bmp";
                case ".png":
                    return "image/png";
                case ".jpg":
                case ".jpeg":
                    return "image/jpeg";
                case ".html":
                    return "text/html";
                case ".css":
                    return "text/css";
                case ".js":
                    return "application/x-javascript";
                default:
                    return "application/octet-stream";
            }
        }
    }
}
