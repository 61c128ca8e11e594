/*
 * Builds the JavaScript data block for pages: a fendano_data object with keyword, tip and forum
 * blacklist arrays plus on/off mode flags, stored in Config.js. GenerateJS fills four static
 * strings through the readers, formats them, then calls ProxyServerConsole.Update to reload the
 * proxy lists and PAC. Tips are sampled, taking up to 20 random lines per source; the samples are
 * merged and then shuffled by RandomSort. Every array item is URL-encoded and quoted. Nothing is
 * generated until InitOK is set.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace fendano
{
    class ScriptInjector
    {
        /// <summary>
        /// Each holds comma-separated, quoted, URL-encoded items ready to sit inside a JS array
        /// literal. They keep their values between calls until a reader overwrites them.
        /// </summary>
        private static string strict_words = string.Empty;
        private static string key_words = string.Empty;
        private static string jiese_tips = string.Empty;
        private static string black_tieba = string.Empty;

        /// <summary>
        /// Splitting on either character with RemoveEmptyEntries handles \r\n, \n and \r line ends
        /// alike.
        /// </summary>
        private static char[] lineBreaks = { '\r', '\n' };

        public static bool InitOK { get; set; }

        public static void GenerateJS()
        {
            if (InitOK == false) return;
            // The readers fill the static fields that the builder below formats. They must run
            // before the StringBuilder is filled, or the arrays from the previous run are written.
            GetWord();
            GetTips();
            Get_jiese_tips();
            Get_black_tieba();

            string mode_names = @"fendano_data.article_mode='{0}';
fendano_data.sina_blog_mode='{1}';
fendano_data.strengthen_mode='{2}';
fendano_data.tieba_thum_mode='{3}';
fendano_data.tieba_head_mode='{4}';
fendano_data.jiese_tips_mode='{5}';
fendano_data.quan_min_fan_huang='{6}';
fendano_data.article_comment_mode='{7}';
fendano_data.ban_baidu_right='{8}';
fendano_data.se_strict_mode='{9}';
fendano_data.no_img='{10}';
";

            // The jiese_tips_mode slot is on when any of four tip flags is set, and se_strict_mode
            // is always written as false.
            mode_names = string.Format(mode_names, Config.GetMode(Modes.article_mode), Config.GetMode(Modes.sina_blog_mode), Config.GetMode(Modes.strengthen_mode),
                Config.GetMode(Modes.tieba_thum_mode), Config.GetMode(Modes.tieba_head_mode),
                Config.GetMode(Modes.jiese_tips_mode) | Config.GetMode(Modes.xiushen_tips_mode) | Config.Dynamic_xiushen_tips_mode | Config.Dynamic_dizigui_tips_mode,
                Config.GetMode(Modes.quan_min_fan_huang), Config.GetMode(Modes.article_comment_mode),
                Config.GetMode(Modes.baidu_right), false, Config.GetMode(Modes.NoPicture));
            // bool.ToString gives "True"/"False". The script expects 'on'/'off', for example
            // fendano_data.no_img='off'.
            mode_names = mode_names.Replace("True", "on").Replace("False", "off");
            StringBuilder sb = new StringBuilder();
            sb.Append("var fendano_data={};\r\n");
            sb.AppendFormat("fendano_data.key_words=[{0}];\r\n", key_words);
            sb.AppendFormat("fendano_data.jiese_tips=[{0}];\r\n", jiese_tips);
            sb.AppendFormat("fendano_data.black_tieba=[{0}];\r\n", black_tieba);
            sb.Append(mode_names + "\r\n");

            Config.js = sb.ToString();

            // Update runs last so the proxy's word, domain and image lists and the PAC file are
            // reloaded along with the script.
            ProxyServerConsole.Update();
        }
        private static void GetTips()
        {
            // WebTips is cleared and refilled on each call, so tips from modes that were switched
            // off are removed.
            Fiddler.CONFIG.WebTips.Clear();
            string c = string.Empty;
            // Either source may contribute. The texts are joined, jiese first, then split into one
            // tip per line.
            if (Config.GetMode(Modes.jiese_tips_mode) || Config.Dynamic_dizigui_tips_mode)
                c = Config.jiese_tips;
            if (Config.GetMode(Modes.xiushen_tips_mode) | Config.Dynamic_xiushen_tips_mode)
                c = c + Config.xiushen_tips;
            string[] data = c.Split(lineBreaks, StringSplitOptions.RemoveEmptyEntries);
            Fiddler.CONFIG.WebTips.AddRange(data);
        }

        private static void Get_black_tieba()
        {
            // An empty list empties black_tieba and returns early, because the trailing-comma
            // removal below would throw on an empty builder.
            if (Config.black_tieba == "") { black_tieba = ""; return; }
            //读取贴吧黑名单
            string[] str_Lines = Config.black_tieba.Split(lineBreaks, StringSplitOptions.RemoveEmptyEntries);
            StringBuilder sb = new StringBuilder();
            string str;
            foreach (string item in str_Lines)
            {
                str = item.Trim();
                if (str != "" & str != "\r\n")
                {
                    // Entries are decoded, then URL-encoded and written as a quoted item followed
                    // by a comma, such as 'abc',.
                    str = EDCode.Decode(str);
                    sb.AppendFormat("'{0}',", EDCode.UrlEncode(str));
                }
            }
            // Drops the comma after the last entry.
            sb.Remove(sb.Length - 1, 1);
            black_tieba = sb.ToString();
        }
        /// <summary>
        /// 读取键字信息
        /// </summary>
        private static void GetWord()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                string dynamic = Config.word;
                // Unlike ProxyServerConsole.ReadWordList, lines here are not trimmed or
                // deduplicated. File lines are decoded, and dynamic lines are used as they are.
                string fix = Config.ReadFile(Config.web_word_FileName);

                if (fix != "")
                {
                    string[] str_Lines = fix.Split(lineBreaks, StringSplitOptions.RemoveEmptyEntries);
                    string str;
                    foreach (string item in str_Lines)
                    {
                        str = EDCode.Decode(item);
                        if (str != "")
                            sb.AppendFormat("'{0}',", EDCode.UrlEncode(str));
                    }
                }

                if (dynamic != "")
                {
                    string[] str_Lines = dynamic.Split(lineBreaks, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string item in str_Lines)
                    {
                        if (item != "")
                            sb.AppendFormat("'{0}',", EDCode.UrlEncode(item));
                    }
                }

                // Drops the trailing comma. With no words at all key_words becomes empty.
                if (sb.Length > 0)
                    sb.Remove(sb.Length - 1, 1);
                key_words = sb.ToString();
            }
            catch (Exception)
            {
                return;
            }
        }

        private static Random rnd = new Random();
        //以下获取无重复数字的随机数
        private static int getNum(int[] arrNum, int tmp, int minValue, int maxValue, Random ra)
        {
            // Scans the slots for tmp. Unfilled slots hold minValue - 1, which is never drawn.
            for (int j = 0; j <= arrNum.Length - 1; j++)
            {
                // A clash draws a new value and rescans the whole array through recursion. A value
                // is returned only when no slot holds it.
                if (arrNum[j] == tmp) //判断随机数是否有重复
                {
                    tmp = ra.Next(minValue, maxValue);    //如果重复就重新随机获取这个数
                    return getNum(arrNum, tmp, minValue, maxValue, ra);     //如果刚才的数字和取到的新随机数发生重复，则重新调用
                }
            }
            return tmp;
        }
        /// <summary>
        /// Returns num distinct values from [minValue, maxValue), with maxValue exclusive as in
        /// Random.Next. num must not exceed maxValue - minValue, or no free value remains to draw.
        /// </summary>
        private static int[] getRandomNum(int num, int minValue, int maxValue)
        {
            // Seeded from the clock ticks. RandomSort uses its own default-seeded Random.
            Random r = new Random((int)DateTime.Now.Ticks);
            int[] arrNum = new int[num];  //声明返回的数组
            // Slots start at minValue - 1 so an unfilled slot never equals a drawn value. Left at
            // the default 0, the value 0 in [0, n) would look already taken.
            for (int i = 0; i < num; i++) arrNum[i] = minValue - 1;
            int tmp = 0;          //中转

            for (int i = 0; i <= num - 1; i++)
            {
                tmp = r.Next(minValue, maxValue);    //获取下一个随机数
                arrNum[i] = getNum(arrNum, tmp, minValue, maxValue, r);    //传递数组和刚才取得的数字给重复判断
            }
            return arrNum;
        }
        private static void Get_jiese_tips()
        {
            try
            {
                jiese_tips = "";
                // The jiese sample here depends only on jiese_tips_mode, while GetTips also
                // accepts Dynamic_dizigui_tips_mode.
                if (Config.GetMode(Modes.jiese_tips_mode))
                    jiese_tips = Get_Tips(Config.jiese_tips);
                if (Config.GetMode(Modes.xiushen_tips_mode) | Config.Dynamic_xiushen_tips_mode)
                {
                    // A comma joins the two samples so they split back into one array below.
                    if (jiese_tips != "")
                        jiese_tips += ",";
                    jiese_tips += Get_Tips(Config.xiushen_tips);
                }

                // With both sources empty, this splits into a single empty item, and the result
                // below is an empty string.
                string[] StrArr = jiese_tips.Split(new char[] { ',' });
                StrArr = RandomSort(StrArr);

                StringBuilder sb = new StringBuilder();

                foreach (string s in StrArr)
                {
                    sb.AppendFormat("{0},", s);
                }
                sb.Remove(sb.Length - 1, 1);
                jiese_tips = sb.ToString();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Draws indexes until each of 0 to length-1 has been picked once, copying elements in draw
        /// order to give a random permutation. An empty array comes back empty at once.
        /// </summary>
        private static T[] RandomSort<T>(T[] array)
        {
            int length = array.Length;
            List<int> randomList = new List<int>();
            T[] randomTarget = new T[length];
            Random random = new Random();
            int temp;
            int temp1 = 0;
            while (randomList.Count < length)
            {
                temp = random.Next(0, length);
                if (!randomList.Contains(temp))
                {
                    randomList.Add(temp);
                    randomTarget[temp1] = array[temp];
                    temp1++;
                }
            }
            return randomTarget;
        }

        /// <summary>
        /// 读取随机提示语
        /// </summary>
        /// <param name="Content">按行分隔的提示语</param>
        /// <returns></returns>
        private static string Get_Tips(string Content)
        {
            try
            {
                if (Content == "") return "";

                string[] str_Lines = Content.Split(lineBreaks, StringSplitOptions.RemoveEmptyEntries);
                //获取随机取20个还是原总数
                int number = 20;
                int count = str_Lines.Length;
                if (number > count)
                    number = count;

                StringBuilder sb = new StringBuilder();
                int[] _rnd = getRandomNum(number, 0, str_Lines.Length);
                // Sorting the picked indexes keeps the chosen tips in file order. The shuffle
                // happens later, in Get_jiese_tips.
                Array.Sort(_rnd);

                string s;
                foreach (int i in _rnd)
                {
                    // Tips are wrapped in double quotes, unlike the single-quoted keyword items.
                    s = str_Lines[i].Trim();
                    // Blank lines are skipped.
                    if (s != "" & s != "\r\n")
                        sb.AppendFormat("\"{0}\",", EDCode.UrlEncode(s));
                }
                // If every chosen line was blank, Remove throws and the catch returns an empty
                // string.
                sb.Remove(sb.Length - 1, 1);
                return sb.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
