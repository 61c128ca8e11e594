/*
 * Reads and writes INI values through the Win32 private-profile functions, using Setup.ini in the
 * application base directory when no path is given. Writing creates the file first if it is
 * absent, while reading returns an empty string when the file does not exist.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace fendano
{
    public class INI
    {
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(String section, String key, String def, StringBuilder retVal, int size, String filePath);
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(String section, String key, String val, String filePath);

        /// <summary> 
        /// 写INI文件
        /// </summary> 
        public static long WriteIni(String section, String key, String value, String filePath)
        {
            if (!File.Exists(filePath))
            {
                // Creates an empty file and closes the writer at once, so no handle stays open
                // when the Win32 call writes to it.
                File.CreateText(filePath).Close();
            }
            return WritePrivateProfileString(section, key, value, filePath);
        }

        /// <summary> 
        /// 写INI文件
        /// </summary> 
        public static long WriteIni(String section, String key, String value)
        {
            return WriteIni(section, key, value, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setup.ini"));
        }

        /// <summary> 
        /// 读取INI文件
        /// </summary> 
        public static string ReadIni(String section, String key)
        {
            return ReadIni(section, key, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setup.ini"));
        }

        /// <summary> 
        /// 读取INI文件
        /// </summary> 
        public static string ReadIni(String section, String key, String filePath)
        {
            if (File.Exists(filePath))
            {
                StringBuilder temp = new StringBuilder(255);
                // The 255-character buffer includes the terminating null, so values longer than
                // 254 characters are cut short; a missing section or key yields the empty default.
                GetPrivateProfileString(section, key, "", temp, temp.Capacity, filePath);
                return temp.ToString();
            }
            else
            {
                return "";
            }
        }
    }
}
