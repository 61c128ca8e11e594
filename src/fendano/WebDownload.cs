/*
 * Wraps WebClient downloads so that callers get an empty string or false instead of an exception.
 * DownloadFileEx builds on DownLoadData to save a filtered, optionally EDCode-encoded copy of a
 * remote text list.
 */
using System;
using System.Text;
using System.Net;
using System.Windows.Forms;
using System.IO;

namespace fendano
{
    class WebDownload
    {
        /// <summary>
        /// 获取URL文本
        /// </summary>
        /// <param name="URL"></param>
        public static string DownLoadData(string URL)
        {
            try
            {
                WebClient wc = new WebClient();
                byte[] bytes = wc.DownloadData(URL);
                // The bytes are decoded as UTF-8 whatever encoding the server declares, and a
                // leading byte-order mark stays in the string.
                return Encoding.UTF8.GetString(bytes);
            }
            catch (Exception)
            {
                // An empty string means failure, but a genuinely empty response also looks the
                // same to callers.
                return "";
            }
        }

        /// <summary>
        /// 下载URL文件 解密方便添加过滤
        /// </summary>
        /// <param name="URL">URL</param>
        /// <param name="FileName">本地文件名</param>
        public static void DownloadFileEx(string URL, string FileName,bool Encode=true)
        {
            string temp = DownLoadData(URL);
            try
            {
                // On a failed download the existing local file is left untouched.
                if (temp == "")
                    return;
                string[] datas = temp.Split(new char[] { '\n' });
                StringBuilder result = new StringBuilder();
                for (int i = 0; i < datas.Length; i++)
                {
                    // Trim removes the '\r' left over from CRLF line endings, so "#" comments and
                    // blank lines are recognised in both formats.
                    string s = datas[i].Trim();
                    if (!s.StartsWith("#") & s != "" & s != "\n")
                    {
                        if (Encode)
                        {
                            s = EDCode.Encode(s);
                        }
                        result.AppendFormat("{0}\n", s);
                    }
                }
                // Each kept line ends with '\n', and the target file is replaced completely. Any
                // write error is swallowed.
                File.WriteAllText(FileName, result.ToString(), Encoding.UTF8);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="URL"></param>
        /// <param name="FileName"></param>
        public static bool DownLoadFile(string URL, string FileName)
        {
            try
            {
                WebClient wc = new WebClient();
                wc.DownloadFile(URL, FileName);
                return true;
            }
            catch (Exception)
            {
                // Any exception, whether from the network or from the file system, gives false. A
                // partial file may remain on disk.
                return false;
            }
        }

    }
}
