/*
 * Controls the local filtering proxy: starts it, attaches it to and detaches it from the system
 * proxy setting, and reloads filter lists into CONFIG. Start creates the proxy once, asking for
 * port 8888, then copies the port it reports into the attachment helper and the INI file. Update
 * reloads CSS rules, word lists, domain lists and the image list from files and Config. It then
 * writes a PAC script that sends white domains direct and everything else through the proxy port.
 * ProxyStatus records Normal, Paused or Closed as the attach calls run. Each list reader catches
 * its own exceptions, so one failing list does not stop the others in Update.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using ProxyGateway;
using Fiddler;
using ProxyServer;
using System.Net.NetworkInformation;

namespace fendano
{
    class ProxyServerConsole
    {
        /// <summary>
        /// Values start at 1, so ProxyStatus begins as 0, matches none of them, and the first Start
        /// call is not skipped.
        /// </summary>
        public enum Status
        {
            Normal = 1,
            Closed = 2,
            Paused = 3,
            Error=4
        }

        private const string Update_Proxy = "http://fendano_soft_update.com";
        private const string Pause_Proxy = "http://fendano_soft_pause.com";
        private const string Resume_Proxy = "http://fendano_soft_resume.com";
        private const string Auto_Start = "http://fendano_soft_set_auto_start.com";
        private const string Not_AutoStart = "http://fendano_soft_set_not_auto_start.com";
        private const string ping_Proxy = "http://fendano_soft_ping.com";

        /// <summary>
        /// Shared system-proxy helper. GeneratePAC writes ie.Port, so the PAC points at the right
        /// port only after Start has set it.
        /// </summary>
        private static IEProxy ie = new IEProxy();

        public static Status ProxyStatus { get; set; }

        /// <summary>
        /// Created on the first Start and kept across Close, so a restart reuses the same listener
        /// and port.
        /// </summary>
        private static Proxy proxy;

        public static void Start()
        {
            // Already running: returning here keeps CONFIG.Init and Attach from running twice.
            if (ProxyStatus == Status.Normal)
                return;

            CONFIG.Init();

            ProxyStatus = Status.Normal;
            if (proxy == null)
            {
                proxy = new Proxy();
                proxy.Start(8888);
                ie.Port = proxy.Port;
                INI.WriteIni("ProxyServer", "Port", ie.Port.ToString());
            }
            // Attach runs on every Start, including a restart after Close, which points the system
            // setting back at the proxy.
            ie.Attach(false);
        }

        public static void Close()
        {
            // The result of Detach is not checked here, and the status becomes Closed either way,
            // unlike in Pause.
            ie.Detach();
            ProxyStatus = Status.Closed;
        }

        public static void CheckProxyStatus()
        {
            // Only a running proxy is re-attached. Paused and Closed states stay detached.
            if (ProxyStatus == Status.Normal)
            {
                ie.ReAttach();
            }
        }

        /// <summary>
        /// 更新并生成js
        /// </summary>
        public static void Update()
        {
            // The readers run before GeneratePAC because the PAC is built from
            // CONFIG.white_domain, which ReadWhiteList fills.
            try
            {
                //更新CSS配置
                CssManager cssmgr = new CssManager();
                cssmgr.LoadRule();
                cssmgr.GenerateFile();

                // The strict reader and ReadWordList both merge the user words in Config.word into
                // their own lists.
                ReadStrictWordList();
                
                ReadBlackList();
                ReadWhiteList();
                ReadWordList();
                ReadWhiteWordList();
                ReadImageList();
                CONFIG.JSContent = Config.ReadFile(Config.JSFileName);

                //开启白名单列表
                CONFIG.OnlyWhiteDomains = Config.GetMode(Modes.Only_White);

                CONFIG.WordStrictMode = Config.GetMode(Modes.WordStrictMode);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            finally
            {
                // Placed in finally so the PAC file is rewritten even when a step above throws,
                // using whatever white domains were loaded by then.
                GeneratePAC();

            }
        }

        /// <summary>
        /// 生成PAC配置
        /// </summary>
        private static void GeneratePAC()
        {
            // Placeholder text in the www\proxy.js template that the generated branches replace.
            string white_marker = @"//FENDANOWhiteList";

            StringBuilder sb = new StringBuilder();

            // Braces are written as 【 and 】 because AppendFormat treats { and } as format markers.
            // They are swapped for real braces once all branches are built.
            sb.AppendFormat("if (url.indexOf(\"{0}\") != -1)【\r\nreturn 'DIRECT';】\r\n", "localhost");

            sb.AppendFormat("else if (url.indexOf(\"{0}\") != -1)【\r\nreturn 'DIRECT';】\r\n", "https://");

            sb.AppendFormat("else if (url.indexOf(\"{0}\") != -1)【\r\nreturn 'DIRECT';】\r\n", "ftp://");

            // Matching is a substring test on the whole url, so a host such as example.com also
            // matches any url that merely contains that text.
            foreach (string host in CONFIG.white_domain)
            {
                sb.AppendFormat("else if (url.indexOf(\"{0}\") != -1)【\r\nreturn 'DIRECT';】\r\n", host);
            }


            // Removes the final \n of the last branch, leaving its \r before the default return
            // line that follows.
            sb.Remove(sb.Length - 1, 1);

            sb.Append("\r\n return \"PROXY 127.0.0.1:" + ie.Port + "\";");

            sb = sb.Replace("【", "{").Replace("】", "}");

            string file = AppDomain.CurrentDomain.BaseDirectory + "\\www\\proxy.js";
            // Without the template nothing is written, and any existing PAC file stays as it was.
            if (File.Exists(file))
            {
                string s = File.ReadAllText(file, Encoding.Default);

                s = s.Replace(white_marker, sb.ToString());

                try
                {
                    // If this write throws, the exception is dropped and the previous PAC file
                    // remains.
                    File.WriteAllText(Config.ProxyPacFileName, s, Encoding.Default);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Counts the dots in host by searching again from just past each one found. For example,
        /// "a.b.com" gives 2 and a host with no dot gives 0.
        /// </summary>
        private static int GetCount(string host)
        {
            int i = 0;
            int start = 0;
            while (true)
            {
                start = host.IndexOf(".", start);

                if (start == -1)
                    break;
                start++;
                i++;
            }

            return i;
        }

        public static void Pause()
        {
            // Status becomes Paused only when Detach reports success. Otherwise the proxy is
            // treated as still running.
            if (ie.Detach())
            {
                ProxyStatus = Status.Paused;
                return;
            }

            ProxyStatus = Status.Normal;
        }

        public static void Resume()
        {
            // Resume attaches without checking the result and always sets Normal.
            ie.Attach(false);
            ProxyStatus = Status.Normal;
        }

        /// <summary>
        /// Filled by ReadWordList with words joined by |. It is created on first use and appended
        /// to on each call.
        /// </summary>
        private static StringBuilder WordList { get; set; }

        /// <summary>
        /// 读取单词
        /// </summary>
        public static void ReadWordList()
        {
            try
            {
                // Lines are split only on \r\n, so a file with bare \n line ends is read as one
                // long line.
                string[] ln = { "\r\n" };

                string fix = Config.ReadFile(Config.web_word_FileName);

                string[] str_Lines = fix.Split(ln, StringSplitOptions.RemoveEmptyEntries);
                List<string> words_list = new List<string>();
                string str;
                foreach (string item in str_Lines)
                {
                    str = item.Trim();
                    if (str == "")
                        continue;

                    // File words are stored encoded, one per line, and are decoded before the
                    // duplicate check.
                    str = EDCode.Decode(str);
                    if (!words_list.Contains(str))
                        words_list.Add(str);
                }

                // User words from Config.word are added without decoding and skipped when already
                // present, so a word found in both sources appears once.
                str_Lines = Config.word.Split(ln, StringSplitOptions.RemoveEmptyEntries);
                foreach (string item in str_Lines)
                {
                    str = item.Trim();
                    if (str == "" || words_list.Contains(str))
                        continue;

                    if (!words_list.Contains(str))
                        words_list.Add(str);
                }

                if (WordList == null)
                    WordList = new StringBuilder();

                foreach (string item in words_list)
                {
                    WordList.Append(item + "|");
                }
                // Drops the trailing |. If the builder is empty, Remove throws and the catch
                // returns before CONFIG.words is changed.
                WordList.Remove(WordList.Length - 1, 1);

                CONFIG.words.Clear();
                CONFIG.words.AddRange(words_list);
                // The filter is rebuilt from the same list that replaced CONFIG.words, so both
                // hold the same words.
                BadWordsFilter.bad.Init(CONFIG.words.ToArray());

            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// 读取强敏感单词
        /// </summary>
        public static void ReadStrictWordList()
        {
            try
            {
                string[] ln = { "\r\n" };

                List<string> words_list = new List<string>();
                string[] str_Lines;
                string str;
                // The system strict file is read only when PatrolUseSysWord is set. User words
                // from Config.word are added either way, so they also count as strict words.
                if (Config.PatrolUseSysWord)
                {
                    string fix = Config.ReadFile(Config.web_strict_word_FileName);
                    str_Lines = fix.Split(ln, StringSplitOptions.RemoveEmptyEntries);
                  
                    foreach (string item in str_Lines)
                    {
                        str = item.Trim();
                        if (str == "")
                            continue;

                        str = EDCode.Decode(str);
                        if (!words_list.Contains(str))
                            words_list.Add(str);
                    }
                }

                str_Lines = Config.word.Split(ln, StringSplitOptions.RemoveEmptyEntries);
                foreach (string item in str_Lines)
                {
                    str = item.Trim();
                    if (str == "" || words_list.Contains(str))
                        continue;

                    words_list.Add(str);
                }

                CONFIG.StrictWords.Clear();
                CONFIG.StrictWords.AddRange(words_list);
                BadWordsFilter.strict.Init(CONFIG.StrictWords.ToArray());
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// 读取白名单单词表
        /// </summary>
        public static void ReadWhiteWordList()
        {
            try
            {
                string[] ln = { "\r\n" };

                // White words come only from the encoded file. No user list is merged here.
                string fix = Config.ReadFile(Config.web_white_word_FileName);

                string[] str_Lines = fix.Split(ln, StringSplitOptions.RemoveEmptyEntries);
                List<string> words_list = new List<string>();
                string str;
                foreach (string item in str_Lines)
                {
                    str = item.Trim();
                    if (str == "")
                        continue;

                    str = EDCode.Decode(str);
                    if (!words_list.Contains(str))
                        words_list.Add(str);
                }

                CONFIG.WhiteWords.Clear();
                CONFIG.WhiteWords.AddRange(words_list);
                BadWordsFilter.white.Init(CONFIG.WhiteWords.ToArray());
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// 读取图片白名单列表
        /// </summary>
        public static void ReadImageList()
        {
            try
            {
                string[] ln = { "\r\n" };
                string fix = Config.ReadFile(Config.web_filter_image_FileName);

                List<string> imagelist = new List<string>();
                StringBuilder sb = new StringBuilder();
                string[] str_Lines = fix.Split(ln, StringSplitOptions.RemoveEmptyEntries);
                string str;
                foreach (string item in str_Lines)
                {
                    str = item.Trim();


                    // Deduplication applies to image_list only. ImageList keeps every non-blank
                    // line, duplicates included, and uses the untrimmed item.
                    if (str != "")
                    {
                        if (!imagelist.Contains(str))
                            imagelist.Add(str);
                        sb.AppendFormat("{0}|", item);
                    }
                }

                // An emptied image list clears both image settings.
                if (sb.Length > 0)
                    sb.Remove(sb.Length - 1, 1);

                // ImageList is one |-joined string: lines a.jpg and b.png give "a.jpg|b.png". An
                // empty file gives an empty string.
                CONFIG.ImageList = sb.ToString();

                CONFIG.image_list.Clear();
                CONFIG.image_list.AddRange(imagelist);
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// 读取禁止网址
        /// </summary>
        public static void ReadBlackList()
        {
            try
            {
                string[] ln = { "\r\n" };
                string fix = Config.ReadFile(Config.web_black_domain_FileName);

                string[] str_Lines = fix.Split(ln, StringSplitOptions.RemoveEmptyEntries);
                List<string> black_list = new List<string>();
                string str;
                foreach (string item in str_Lines)
                {
                    str = item.Trim();
                    if (str == "")
                        continue;

                    str = EDCode.Decode(str);
                    if (!black_list.Contains(str))
                        black_list.Add(str);
                }

                // The system black list is published before the user list is built, and the two
                // stay in separate CONFIG lists.
                CONFIG.black_domains.Clear();
                CONFIG.black_domains.AddRange(black_list);

                black_list.Clear();
                str_Lines = Config.black.Split(ln, StringSplitOptions.RemoveEmptyEntries);
                string s;
                foreach (string item in str_Lines)
                {
                    s = item.Trim().Replace("http://", "").Replace("www.", "");

                    if (s == "" || black_list.Contains(s))
                        continue;

                    black_list.Add(s);
                }

                CONFIG.user_black_domains.Clear();
                CONFIG.user_black_domains.AddRange(black_list);

            }
            catch (Exception)
            {
                return;
            }
        }
        /// <summary>
        /// 读取白名单网址
        /// </summary>
        public static void ReadWhiteList()
        {
            try
            {
                string[] ln = { "\r\n" };
                string fix = Config.ReadFile(Config.web_white_domain_FileName);

                string[] str_Lines = fix.Split(ln, StringSplitOptions.RemoveEmptyEntries);
                List<string> white_list = new List<string>();
                string str;
                foreach (string item in str_Lines)
                {
                    str = item.Trim();
                    if (str == "")
                        continue;

                    str = EDCode.Decode(str);
                    if (!white_list.Contains(str))
                        white_list.Add(str);
                }

                str_Lines = Config.white.Split(ln, StringSplitOptions.RemoveEmptyEntries);
                string s;
                foreach (string item in str_Lines)
                {
                    // File domains and normalized user domains end up in one list, which
                    // GeneratePAC turns into DIRECT branches.
                    s = item.Trim().Replace("http://", "").Replace("www.", "");

                    if (s == "" || white_list.Contains(s))
                        continue;

                    white_list.Add(s);
                }

                CONFIG.white_domain.Clear();
                CONFIG.white_domain.AddRange(white_list);

            }
            catch (Exception)
            {
                return;
            }
        }
    }
}
