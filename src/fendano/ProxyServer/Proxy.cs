/*
 * A filtering HTTP proxy bound to the loopback address that serves each browser connection on a
 * thread-pool thread. Each request goes through Serve: its head is read, the host is checked
 * against the domain lists in CONFIG, the request is rewritten as HTTP/1.0 with Connection: close
 * and sent to the origin, and Answer relays the reply. Replies that are not HTML pass through byte
 * for byte. HTML bodies are buffered whole, decoded, run through Filter (strict block, word
 * masking, script and style injection), re-encoded and sent with a new Content-Length. Block and
 * error pages are built by Reply.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Fiddler;

namespace ProxyServer
{
    /// <summary>
    /// The filtering HTTP proxy on 127.0.0.1: blocks black-listed hosts (or every host off the white
    /// list in white-list mode), masks bad words in HTML pages or blocks them in strict mode, and puts
    /// the param.js data block and the hide stylesheet into each page.
    /// </summary>
    public class Proxy
    {
        /// <summary>
        /// Latin-1 maps every byte to one char and back, so header bytes survive the trip through
        /// strings unchanged.
        /// </summary>
        private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");
        /// <summary>
        /// Shared by all pool threads, so BlockPage locks it before each use.
        /// </summary>
        private static readonly Random random = new Random();

        private TcpListener listener;

        public int Port { get; private set; }

        /// <summary>
        /// Listens on port, or on a free port when that one is taken; Port tells which.
        /// </summary>
        public void Start(int port)
        {
            try
            {
                listener = new TcpListener(IPAddress.Loopback, port);
                listener.Start();
            }
            catch (SocketException)
            {
                // Port 0 lets the system pick any free loopback port.
                listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
            }
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true, Name = "proxy" }.Start();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    // A failing accept ends the loop and the thread; no further connections are
                    // served.
                    return;
                }
                ThreadPool.QueueUserWorkItem(Serve, client);
            }
        }

        /// <summary>
        /// Owns and disposes the client; broken or reset connections are dropped without a reply.
        /// </summary>
        private static void Serve(object state)
        {
            using (TcpClient client = (TcpClient)state)
            {
                try
                {
                    Serve(client.GetStream());
                }
                catch (IOException)
                {
                }
                catch (SocketException)
                {
                }
            }
        }

        private static void Serve(NetworkStream browser)
        {
            string[] head = ReadHead(browser);
            if (head == null)
                return;
            string[] request = head[0].Split(' ');
            Uri url;
            // Needs exactly method, absolute URL and version, with the http scheme; a CONNECT
            // tunnel or any request whose target is not an absolute http URL gets 400.
            if (request.Length != 3 || !Uri.TryCreate(request[1], UriKind.Absolute, out url) || url.Scheme != Uri.UriSchemeHttp)
            {
                Reply(browser, "400 Bad Request", "只能代理 http 网址。");
                return;
            }
            if (IsBlocked(url.Host))
            {
                Reply(browser, "403 Forbidden", BlockPage());
                return;
            }

            // HTTP/1.0 with Connection: close, so that the answer is neither chunked nor kept
            // alive, and uncompressed, so that the HTML can be read.
            StringBuilder forward = new StringBuilder();
            forward.AppendFormat("{0} {1} HTTP/1.0\r\n", request[0], url.PathAndQuery);
            long bodyLength = 0;
            // Index 0 is the request line, so header lines start at 1.
            for (int i = 1; i < head.Length; i++)
            {
                string name = HeaderName(head[i]);
                // Hop-by-hop and encoding headers are dropped; the proxy sets its own versions
                // below.
                if (Regex.IsMatch(name, "^(proxy-connection|connection|keep-alive|accept-encoding|te|upgrade)$", RegexOptions.IgnoreCase))
                    continue;
                // Without a Content-Length, bodyLength stays 0 and no request body is forwarded.
                if (name.Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                    long.TryParse(HeaderValue(head[i]), out bodyLength);
                forward.Append(head[i]).Append("\r\n");
            }
            forward.Append("Accept-Encoding: identity\r\nConnection: close\r\n\r\n");

            TcpClient origin;
            try
            {
                origin = new TcpClient(url.Host, url.Port);
            }
            catch (SocketException)
            {
                Reply(browser, "502 Bad Gateway", "无法连接到网站 " + WebUtility.HtmlEncode(url.Host));
                return;
            }
            using (origin)
            {
                NetworkStream server = origin.GetStream();
                byte[] bytes = Latin1.GetBytes(forward.ToString());
                server.Write(bytes, 0, bytes.Length);
                // Copies exactly the declared body, e.g. 120 bytes for Content-Length: 120, and
                // then waits for the answer.
                Copy(browser, server, bodyLength);
                Answer(browser, server);
            }
        }

        /// <summary>
        /// Hands the origin's answer to the browser: an HTML page filtered, anything else as it is.
        /// </summary>
        private static void Answer(NetworkStream browser, NetworkStream server)
        {
            string[] head = ReadHead(server);
            if (head == null)
            {
                Reply(browser, "502 Bad Gateway", "网站没有应答。");
                return;
            }
            string contentType = "";
            // -1 tells Copy to read until the origin closes, which it does because the request
            // asked for Connection: close.
            long length = -1;
            foreach (string line in head)
            {
                if (HeaderName(line).Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                    contentType = HeaderValue(line);
                else if (HeaderName(line).Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                    long.TryParse(HeaderValue(line), out length);
            }
            // Pass-through path: the head is rebuilt from its normalized lines and the body is
            // streamed without buffering.
            if (contentType.IndexOf("text/html", StringComparison.OrdinalIgnoreCase) == -1)
            {
                Write(browser, string.Join("\r\n", head) + "\r\n\r\n");
                Copy(server, browser, length);
                return;
            }

            MemoryStream body = new MemoryStream();
            Copy(server, body, length);
            Encoding encoding = GetEncoding(contentType);
            string page = Filter(encoding.GetString(body.ToArray()));
            if (page == null)
            {
                Reply(browser, "403 Forbidden", BlockPage());
                return;
            }
            // Masking keeps the char count but can change the byte count, e.g. a Chinese char is 3
            // UTF-8 bytes but '*' is 1, so the length is measured after re-encoding.
            byte[] bytes = encoding.GetBytes(page);
            StringBuilder sb = new StringBuilder();
            foreach (string line in head)
            {
                // The status line has no colon, so its name is "" and it is kept.
                if (!Regex.IsMatch(HeaderName(line), "^(content-length|transfer-encoding|connection)$", RegexOptions.IgnoreCase))
                    sb.Append(line).Append("\r\n");
            }
            sb.AppendFormat("Content-Length: {0}\r\nConnection: close\r\n\r\n", bytes.Length);
            Write(browser, sb.ToString());
            browser.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// The page with its bad words masked and the page data put in, or null when strict mode
        /// blocks it.
        /// </summary>
        private static string Filter(string page)
        {
            // Strict words are sought in the whole text, markup included, before any masking.
            if (CONFIG.WordStrictMode && BadWordsFilter.strict.Contains(page))
                return null;
            page = BadWordsFilter.bad.Mask(page, BadWordsFilter.white);
            string inject = string.Format("<script type=\"text/javascript\">\r\n{0}</script>\r\n<style type=\"text/css\">\r\n{1}</style>\r\n",
                CONFIG.JSContent, CONFIG.CssContent);
            int i = page.IndexOf("</head>", StringComparison.OrdinalIgnoreCase);
            // The injection goes before the first </head>; a page without one gets it at the very
            // start.
            return i == -1 ? inject + page : page.Insert(i, inject);
        }

        /// <summary>
        /// A host on a black list (itself or a sub-domain of an entry), or off the white list in
        /// white-list mode.
        /// </summary>
        private static bool IsBlocked(string host)
        {
            // Black lists win even in white-list mode.
            if (InList(host, CONFIG.black_domains) || InList(host, CONFIG.user_black_domains))
                return true;
            return CONFIG.OnlyWhiteDomains && !InList(host, CONFIG.white_domain);
        }

        private static bool InList(string host, System.Collections.Generic.List<string> list)
        {
            host = host.ToLowerInvariant();
            foreach (string entry in CONFIG.Snapshot(list))
            {
                string domain = entry.Trim().ToLowerInvariant().TrimEnd('/');
                if (domain != "" && (host == domain || host.EndsWith("." + domain)))
                    return true;
            }
            return false;
        }

        private static string BlockPage()
        {
            string[] tips = CONFIG.Snapshot(CONFIG.WebTips);
            string tip = "";
            if (tips.Length > 0)
            {
                lock (random)
                {
                    tip = tips[random.Next(tips.Length)];
                }
            }
            return "<h2>该网页含有不良信息，已被反黄之盾拦截。</h2>\r\n<p>" + WebUtility.HtmlEncode(tip) + "</p>";
        }

        private static void Reply(Stream browser, string status, string message)
        {
            // The message is inserted raw, so callers encode any outside text; Content-Length
            // counts UTF-8 bytes, not chars.
            byte[] body = Encoding.UTF8.GetBytes("<html><head><meta charset=\"utf-8\"><title>反黄之盾</title></head><body>" + message + "</body></html>");
            Write(browser, string.Format("HTTP/1.0 {0}\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n", status, body.Length));
            browser.Write(body, 0, body.Length);
        }

        private static Encoding GetEncoding(string contentType)
        {
            // For "text/html; charset=GBK" the group is "GBK"; surrounding quotes are skipped.
            Match m = Regex.Match(contentType, "charset=\"?([^\";]+)", RegexOptions.IgnoreCase);
            try
            {
                if (m.Success)
                    return Encoding.GetEncoding(m.Groups[1].Value.Trim());
            }
            catch (ArgumentException)
            {
            }
            // No charset, or a name the runtime rejects, falls back to UTF-8.
            return Encoding.UTF8;
        }

        /// <summary>
        /// The request or status line and the header lines, up to the empty line; null when the
        /// other side closed first.
        /// </summary>
        private static string[] ReadHead(Stream stream)
        {
            MemoryStream head = new MemoryStream();
            int last = 0;
            while (true)
            {
                // One byte at a time, so nothing after the blank line is consumed and the body
                // stays in the stream for Copy.
                int b = stream.ReadByte();
                if (b == -1)
                    return null;
                head.WriteByte((byte)b);
                // Keeps the most recent bytes in one int; the mask keeps the shifted value
                // non-negative.
                last = (last << 8 | b) & 0x7FFFFFFF;
                // Low three bytes 0x0A0D0A mean the stream ended with "\n\r\n", the tail of
                // "\r\n\r\n"; 0x0A0A accepts a bare "\n\n".
                if ((last & 0xFFFFFF) == 0x0A0D0A || (last & 0xFFFF) == 0x0A0A)
                    break;
            }
            // Line ends are normalized and the trailing blank line removed, so callers get only
            // the first line and the header lines.
            string text = Latin1.GetString(head.ToArray()).Replace("\r\n", "\n").TrimEnd('\n');
            return text.Split('\n');
        }

        private static string HeaderName(string line)
        {
            int i = line.IndexOf(':');
            return i == -1 ? "" : line.Substring(0, i).Trim();
        }

        private static string HeaderValue(string line)
        {
            // Called only on lines whose name matched, so the colon is there.
            return line.Substring(line.IndexOf(':') + 1).Trim();
        }

        private static void Write(Stream stream, string text)
        {
            // Chars above U+00FF cannot be sent this way; heads read by ReadHead never contain
            // any.
            byte[] bytes = Latin1.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Copies length bytes, or to the end of the stream when length is negative.
        /// </summary>
        private static void Copy(Stream from, Stream to, long length)
        {
            byte[] buffer = new byte[8192];
            while (length != 0)
            {
                // A positive length caps each read, e.g. 10000 bytes are copied as 8192 then 1808;
                // a negative one reads full buffers.
                int n = from.Read(buffer, 0, length < 0 ? buffer.Length : (int)Math.Min(buffer.Length, length));
                // The stream ending early stops the copy quietly, with fewer bytes than asked.
                if (n <= 0)
                    return;
                to.Write(buffer, 0, n);
                if (length > 0)
                    length -= n;
            }
        }
    }
}
