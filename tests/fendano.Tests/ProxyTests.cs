/*
 * Runs the filtering proxy, its PAC file, the browser setting, the injected script data, the
 * built-in web server, the word filter and the cache cleaner against local servers, files and the
 * current user's registry. StartProxy loads fixed word, black and white lists into Config, starts
 * ProxyServerConsole, regenerates the script and returns the proxy port. Tests fetch through that
 * port with TestEnv.ProxyGet and read the raw HTTP answer. A test that sets a mode switches it
 * back and regenerates the script afterwards, since Config is static and shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Fiddler;
using Microsoft.Win32;
using ProxyServer;
using Xunit;

namespace fendano.Tests
{
    public class ProxyTests
    {
        /// <summary>
        /// One page holds a listed word in another case, the same word inside a white word, and the
        /// strict word. It exercises masking, the white-word exception and strict blocking at once.
        /// </summary>
        private const string Page = "<html><head><title>t</title></head><body>a BadWord, goodbadwordok; STRICTX</body></html>";

        /// <summary>
        /// Starts filtering as the main window does and loads the user's lists.
        /// </summary>
        private static int StartProxy(bool strict)
        {
            TestEnv.Init();
            Config.word = "badword\r\nSTRICTX\r\n";
            Config.black = "http://www.blocked.test\r\n";
            Config.white = "white.test\r\nhttp://www.white2.test\r\n";
            // The white word file holds EDCode-encoded entries, one per line.
            File.WriteAllText(Config.web_white_word_FileName, EDCode.Encode("goodbadwordok") + "\r\n");
            Config.SetMode(Modes.WordStrictMode, strict);
            ProxyServerConsole.Start();
            ScriptInjector.InitOK = true;
            ScriptInjector.GenerateJS();
            // The proxy port is read from the [ProxyServer] Port key instead of being fixed.
            return int.Parse(INI.ReadIni("ProxyServer", "Port"));
        }

        [Fact]
        public void FiltersPagesBlocksDomainsAndStrictPages()
        {
            int port = StartProxy(false);
            int origin = TestEnv.Serve(new Dictionary<string, string> { { "/page.html", Page } });

            string answer = TestEnv.ProxyGet(port, "http://127.0.0.1:" + origin + "/page.html");
            Assert.StartsWith("HTTP/1.", answer);
            // The status code is looked for within the first 16 characters, which cover the status
            // line.
            Assert.Contains(" 200 ", answer.Substring(0, 16));
            // BadWord and STRICTX each become seven asterisks, one per letter. goodbadwordok is
            // kept because the white word covers it.
            Assert.Contains("a *******, goodbadwordok; *******", answer);
            // The data block listing both words must be inserted between <head> and </head>.
            int data = answer.IndexOf("fendano_data.key_words=['badword','STRICTX'];");
            Assert.True(data > answer.IndexOf("<head>") && data < answer.IndexOf("</head>"));

            // A subdomain of a listed black domain is refused with a 403 page that contains 拦截.
            string blocked = TestEnv.ProxyGet(port, "http://news.blocked.test/");
            Assert.Contains("403", blocked.Substring(0, 16));
            Assert.Contains("拦截", blocked);

            // The restart in strict mode reuses the same port. The page that holds a strict word
            // is now refused whole instead of masked.
            StartProxy(true);
            Assert.Contains("403", TestEnv.ProxyGet(port, "http://127.0.0.1:" + origin + "/page.html").Substring(0, 16));
            Config.SetMode(Modes.WordStrictMode, false);
            ScriptInjector.GenerateJS();
        }

        [Fact]
        public void PassesOtherAnswersAndAnswers502ForARefusedOrigin()
        {
            int port = StartProxy(false);
            int origin = TestEnv.Serve(new Dictionary<string, string> { { "/a.txt", "a badword" } }, "text/plain");
            // A text/plain answer passes unchanged, so the body after the headers keeps the listed
            // word.
            string answer = TestEnv.ProxyGet(port, "http://127.0.0.1:" + origin + "/a.txt");
            Assert.EndsWith("\r\n\r\na badword", answer);

            // Nothing listens on a free port, so the origin refuses the connection and the proxy
            // answers 502.
            Assert.Contains("502", TestEnv.ProxyGet(port, "http://127.0.0.1:" + TestEnv.FreePort() + "/").Substring(0, 16));
        }

        [Fact]
        public void OnlyWhiteModeBlocksHostsOffTheWhiteList()
        {
            int port = StartProxy(false);
            // In Only_White mode a host off the white list gets 403, while a subdomain of a white
            // entry passes. Port 1 there cannot be reached, so the check is only that the answer
            // is not 403.
            Config.SetMode(Modes.Only_White, true);
            ScriptInjector.GenerateJS();
            try
            {
                Assert.Contains("403", TestEnv.ProxyGet(port, "http://other.test/").Substring(0, 16));
                Assert.DoesNotContain("403", TestEnv.ProxyGet(port, "http://a.white.test:1/").Substring(0, 16));
            }
            finally
            {
                Config.SetMode(Modes.Only_White, false);
                ScriptInjector.GenerateJS();
            }
        }

        [Fact]
        public void PacSendsWhiteDomainsDirectAndTheRestToTheProxy()
        {
            int port = StartProxy(false);
            string pac = File.ReadAllText(Config.ProxyPacFileName);
            Assert.Contains("if (url.indexOf(\"localhost\") != -1){\r\nreturn 'DIRECT';}", pac);
            Assert.Contains("else if (url.indexOf(\"white.test\") != -1){\r\nreturn 'DIRECT';}", pac);
            Assert.Contains("else if (url.indexOf(\"white2.test\") != -1){\r\nreturn 'DIRECT';}", pac);
            Assert.DoesNotContain("blocked.test", pac);
            Assert.Contains("return \"PROXY 127.0.0.1:" + port + "\";\n}", pac.Replace("\r\n", "\n"));
            // A byte order mark may start the file, so it is trimmed before the check.
            Assert.StartsWith("function FindProxyForURL(url, host)", pac.TrimStart('\uFEFF'));
        }

        [Fact]
        public void PauseResumeAndReattachTheBrowserSetting()
        {
            StartProxy(false);
            // The browser setting is the PAC file's file URI, stored as AutoConfigURL under the
            // current user's Internet Settings key.
            string pacUrl = new Uri(Config.ProxyPacFileName).AbsoluteUri;
            Func<object> current = () => Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings").GetValue("AutoConfigURL");
            ProxyServerConsole.CheckProxyStatus();
            Assert.Equal(pacUrl, current());

            // Pause removes the setting and Resume writes it back. CheckProxyStatus writes it back
            // again after another value has been written over it.
            ProxyServerConsole.Pause();
            Assert.Equal(ProxyServerConsole.Status.Paused, ProxyServerConsole.ProxyStatus);
            Assert.NotEqual(pacUrl, current());
            ProxyServerConsole.Resume();
            Assert.Equal(pacUrl, current());

            Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings").SetValue("AutoConfigURL", "http://other.test/x.pac");
            ProxyServerConsole.CheckProxyStatus();
            Assert.Equal(pacUrl, current());

            // Closed stays closed until the next Start; Start after Pause runs normally again.
            ProxyServerConsole.Close();
            ProxyServerConsole.CheckProxyStatus();
            Assert.NotEqual(pacUrl, current());
            ProxyServerConsole.Start();
            Assert.Equal(pacUrl, current());
            // Start from the paused state brings the status back to Normal.
            ProxyServerConsole.Pause();
            ProxyServerConsole.Start();
            Assert.Equal(ProxyServerConsole.Status.Normal, ProxyServerConsole.ProxyStatus);
        }

        [Fact]
        public void DataBlockCarriesTheTipsAndFollowsEmptiedLists()
        {
            StartProxy(false);
            // black_tieba is stored encoded and jiese_tips is stored plain. The script carries
            // tips URL-escaped in double quotes (one tip becomes one%20tip) and forum names
            // decoded in single quotes.
            Config.black_tieba = EDCode.Encode("forum") + "\r\n";
            Config.jiese_tips = "one tip\r\n";
            Config.SetMode(Modes.jiese_tips_mode, true);
            try
            {
                ScriptInjector.GenerateJS();
                Assert.Contains("fendano_data.jiese_tips=[\"one%20tip\"];", Config.js);
                Assert.Contains("fendano_data.black_tieba=['forum'];", Config.js);

                // Emptied lists must produce empty arrays, not the old entries.
                Config.word = "";
                Config.black_tieba = "";
                ScriptInjector.GenerateJS();
                Assert.Contains("fendano_data.key_words=[];", Config.js);
                Assert.Contains("fendano_data.black_tieba=[];", Config.js);
            }
            finally
            {
                Config.SetMode(Modes.jiese_tips_mode, false);
                Config.jiese_tips = "";
                ScriptInjector.GenerateJS();
            }
        }

        [Fact]
        public void WebServerServesAgainAfterStopAndStart()
        {
            // Start on the same port must succeed again after Stop, and the restarted server must
            // still serve proxy.js. Proxy = null keeps the request off any system proxy.
            int port = TestEnv.FreePort();
            HttpServer server = new HttpServer();
            Assert.True(server.Start(port));
            server.Stop();
            Assert.True(server.Start(port));
            try
            {
                Assert.Contains("FindProxyForURL", new System.Net.WebClient { Proxy = null }.DownloadString("http://127.0.0.1:" + port + "/proxy.js"));
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void WordFilterMasksLongestWordsIgnoringCaseOutsideWhiteWords()
        {
            BadWordsFilter bad = new BadWordsFilter();
            BadWordsFilter white = new BadWordsFilter();
            // The list holds a duplicate and an empty entry. ABC is masked as *** because the
            // longest match wins in any case, not ** for ab. xabcx is kept because the white list
            // holds it, and a lone a matches nothing.
            bad.Init(new[] { "ab", "abc", "", "ab" });
            white.Init(new[] { "xabcx" });
            Assert.Equal("*** xabcx ** a", bad.Mask("ABC xabcx ab a", white));
            // FindFirst returns the matched text in its original case, AbC here. Letters split by
            // a space do not match.
            Assert.Equal("zAbC", bad.FindFirst("zAbCd") == null ? null : "z" + bad.FindFirst("zAbCd"));
            Assert.Null(bad.FindFirst("a b"));
            // With an empty white list, the abc inside xabcx is masked. With an empty word list,
            // nothing is masked.
            white.Init(new string[0]);
            Assert.Equal("x***x", bad.Mask("xabcx", white));
            bad.Init(new string[0]);
            Assert.Equal("abc", bad.Mask("abc", white));
        }

        [Fact]
        public void ClearsTheChosenKindsOfCacheEntriesAndTypedUrls()
        {
            // The cache folder is given through WININET_CACHE_DIR, with one file per entry: a
            // cookie, a visited history entry, an image URL and a page URL.
            string cache = Path.Combine(Path.GetTempPath(), "wininet-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(cache);
            Environment.SetEnvironmentVariable("WININET_CACHE_DIR", cache);
            File.WriteAllText(Path.Combine(cache, "1"), "Cookie:user@site.test/\n");
            File.WriteAllText(Path.Combine(cache, "2"), "Visited: user@http://site.test/\n");
            File.WriteAllText(Path.Combine(cache, "3"), "http://site.test/a.png\n");
            File.WriteAllText(Path.Combine(cache, "4"), "http://site.test/b.html\n");

            // Each call removes only the chosen kinds. The first call leaves only entries 1 and 2,
            // the second removes the cookie, and ClearHistory removes the visited entry.
            WinINETCache.ClearCacheItems(true, false);
            Assert.Equal(new[] { "1", "2" }, Entries(cache));
            WinINETCache.ClearCacheItems(false, true);
            Assert.Equal(new[] { "2" }, Entries(cache));
            IE.ClearHistory();
            Assert.Empty(Entries(cache));

            // ClearTypedUrls must delete every value under TypedURLs in the current user's
            // registry.
            Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs").SetValue("url1", "http://site.test/");
            IE.ClearTypedUrls();
            Assert.Empty(Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs").GetValueNames());
        }

        /// <summary>
        /// Returns the file names sorted, so the comparison does not depend on directory order.
        /// </summary>
        private static string[] Entries(string folder)
        {
            List<string> names = new List<string>();
            foreach (string file in Directory.GetFiles(folder))
                names.Add(Path.GetFileName(file));
            names.Sort();
            return names.ToArray();
        }
    }
}
