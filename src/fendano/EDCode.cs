using System;
using System.Text;

namespace fendano
{
    /// <summary>
    /// The stored form of the lines of the source\web_file\*.dat files (Base64 of the UTF-8 text),
    /// and the escaping of words put into param.js.
    /// </summary>
    public class EDCode
    {
        public static string Encode(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        public static string Decode(string text)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(text));
        }

        /// <summary>
        /// Escapes every character but letters, digits and - _ . ~, so that the word is safe inside
        /// a single- or double-quoted JS string literal (decodeURIComponent gives it back).
        /// </summary>
        public static string UrlEncode(string text)
        {
            return Uri.EscapeDataString(text);
        }
    }
}
