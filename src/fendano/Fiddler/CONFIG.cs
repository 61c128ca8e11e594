using System.Collections.Generic;

namespace Fiddler
{
    /// <summary>
    /// The filter state the proxy works from. ProxyServerConsole clears and refills the lists and
    /// sets the switches; the proxy threads read them.
    /// </summary>
    public static class CONFIG
    {
        public static List<string> WebTips = new List<string>();
        public static List<string> white_domain = new List<string>();
        public static List<string> words = new List<string>();
        public static List<string> StrictWords = new List<string>();
        public static List<string> WhiteWords = new List<string>();
        public static List<string> image_list = new List<string>();
        public static List<string> black_domains = new List<string>();
        public static List<string> user_black_domains = new List<string>();

        /// <summary>
        /// The param.js data block put into every page as a script.
        /// </summary>
        public static string JSContent = string.Empty;

        /// <summary>
        /// The stylesheet CssManager generated, put into every page.
        /// </summary>
        public static string CssContent = string.Empty;

        public static string ImageList = string.Empty;

        /// <summary>
        /// Only hosts in white_domain are let through.
        /// </summary>
        public static bool OnlyWhiteDomains;

        /// <summary>
        /// A page holding a strict word is blocked as a whole.
        /// </summary>
        public static bool WordStrictMode;

        /// <summary>
        /// Starts the proxy from an empty state: no lists, no page data, no switches on.
        /// </summary>
        public static void Init()
        {
            foreach (List<string> list in new List<string>[] { WebTips, white_domain, words, StrictWords, WhiteWords, image_list, black_domains, user_black_domains })
            {
                list.Clear();
            }
            JSContent = string.Empty;
            CssContent = string.Empty;
            ImageList = string.Empty;
            OnlyWhiteDomains = false;
            WordStrictMode = false;
        }

        /// <summary>
        /// A copy of a list for a proxy thread, taken while ProxyServerConsole may be refilling it.
        /// </summary>
        public static string[] Snapshot(List<string> list)
        {
            try
            {
                return list.ToArray();
            }
            catch (System.ArgumentException)
            {
                return new string[0];
            }
        }
    }
}
