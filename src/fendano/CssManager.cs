using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace fendano
{
    /// <summary>
    /// The CSS hide rules (one selector a line, stored like the other source\web_file data) and
    /// the stylesheet made from them, which the proxy puts into pages.
    /// </summary>
    public class CssManager
    {
        public static string RuleFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"source\web_file\css_rule.dat");
        public static string CssFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"www\js_inject\filter.css");

        private List<string> selectors = new List<string>();

        public void LoadRule()
        {
            selectors.Clear();
            string[] lines = Config.ReadFile(RuleFileName).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                string selector = EDCode.Decode(line.Trim());
                if (selector != "" && !selectors.Contains(selector))
                    selectors.Add(selector);
            }
        }

        /// <summary>
        /// Writes the stylesheet, each selector hidden, and hands it to the proxy.
        /// </summary>
        public void GenerateFile()
        {
            StringBuilder sb = new StringBuilder();
            foreach (string selector in selectors)
            {
                sb.AppendFormat("{0}{{display:none !important;}}\r\n", selector);
            }
            Config.WriteFile(CssFileName, sb.ToString());
            Fiddler.CONFIG.CssContent = sb.ToString();
        }
    }
}
