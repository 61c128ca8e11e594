/*
 * Holds the program's settings and file locations as static members. These include fixed URLs and
 * data-file paths, boolean and string options kept in the Setup section of an INI file through
 * INI.ReadIni and INI.WriteIni, and whole text files exposed as string properties. Registry values
 * under HKEY_LOCAL_MACHINE and HKEY_CURRENT_USER hold autostart, the uninstall command and custom
 * keys. InitFilePath must run before the properties that pass SetupFileName or read the private
 * file paths, because those paths stay null until it sets them. Locked, AutoCheckUpdate, Mode and
 * Password call the INI overloads that take no file name.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;


namespace fendano
{
    class Config
    {
        public static string XiuShenURL="http://shield-service.example/cms/ggg/regest.php";
        public static string JieSeURL = "http://shield-service.example/cms/chijie/jiese.php?m=Moshi&a=jsms";
        /// <summary>
        /// These path fields are built once when the type initializes, from the application base
        /// directory, so they are ready without InitFilePath.
        /// </summary>
        public static string web_black_domain_FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"source\web_file\black_domain.dat");
        public static string web_black_url_FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"source\web_file\black_url.dat");
        public static string web_danger_domain_FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"source\web_file\danger_domain.dat");
        public static string web_white_domain_FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"source\web_file\white_domain.dat");
        public static string web_word_FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"source\web_file\word.dat");
        public static string ProxyFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"source\LocalProxy.exe");
        public static string GuardFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"source\反黄之盾守护进程.exe");
        /// <summary>
        /// Starts empty and nothing in this class assigns it.
        /// </summary>
        public static string ProxyServerName = String.Empty;
        public static string web_strict_word_FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"source\web_file\strict_word.dat");
        public static string web_white_word_FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"source\web_file\white_word.dat");
        public static string web_filter_image_FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"source\web_file\filter_image.dat");
        public static string ProxyConfigFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"source\LocalProxy.ini");
        public static string ProxyPacFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"www\proxy.pac");
        /// <summary>
        /// WebSite is a compile-time constant, so this initializer sees its value even though the
        /// constant is declared further down.
        /// </summary>
        public static string TotalUrl = WebSite + "/total.html";

        public const string ServerURL = "shield-service.example";
        public const string WebSite = "http://www.shield-service.example";
        public const string AppName = "反黄之盾";
        public const string NetworkError = "网络不通，请检查网线工作是否正常！";
        /// <summary>
        /// Subkey of HKEY_CURRENT_USER that GetKeyValue and SetKeyValue open or create.
        /// </summary>
        private static string RootKey = @"Software\反黄之盾\";

        /// <summary>
        /// Null until InitFilePath runs.
        /// </summary>
        public static string SetupFileName;
        public static string mainjs;
        /// <summary>
        /// These private paths are assigned only by InitFilePath, and the text-file properties
        /// below read and write through them.
        /// </summary>
        private static string wordFileName;
        private static string whiteFileName;
        private static string blackFileName;
        private static string black_imgFileName;
        private static string jsFileName;
        private static string jiese_tipsFileName;
        private static string xiushen_tipsFileName;
        private static string black_tiebaFileName;

        /// <summary>
        /// These auto-properties live only in memory; nothing here loads or saves them.
        /// </summary>
        public static bool Dynamic_xiushen_tips_mode { get; set; }//修身萌控_动态模式开关
        public static bool FirstRun { get; set; }//第一次运行
        public static bool Dynamic_dizigui_tips_mode { get; set; }//弟子规提示_动态模式开关
        public static bool KidsMode { get; set; }//家长模式
        public static Microsoft.VisualBasic.VbStrConv MyLanguage { get; set; }//界面语言
        /// <summary>
        /// param.js, the data block ScriptInjector writes through Config.js.
        /// </summary>
        public static string JSFileName { get { return jsFileName; } }

        #region 窗体巡警
        /// <summary>
        /// The four Patrol switches share GetSetupBool and SetSetupBool, so each property name is
        /// also its key in the Setup section.
        /// </summary>
        public static bool PatrolOtherSwitch
        {
            get { return GetSetupBool("PatrolOtherSwitch"); }
            set { SetSetupBool("PatrolOtherSwitch", value); }
        }
        public static bool PatrolAlert
        {
            get { return GetSetupBool("PatrolAlert"); }
            set { SetSetupBool("PatrolAlert", value); }
        }
        public static bool PatrolBrowser
        {
            get { return GetSetupBool("PatrolBrowser"); }
            set { SetSetupBool("PatrolBrowser", value); }
        }
        public static bool PatrolUseSysWord
        {
            get { return GetSetupBool("PatrolUseSysWord"); }
            set { SetSetupBool("PatrolUseSysWord", value); }
        }

        /// <summary>
        /// TryParse leaves b false when the key is missing or its text is not True or False (in any
        /// case), so an absent or malformed setting reads as false instead of throwing.
        /// </summary>
        private static bool GetSetupBool(string key)
        {
            bool b = false;
            bool.TryParse(INI.ReadIni("Setup", key, SetupFileName), out b);
            return b;
        }

        /// <summary>
        /// Writes "True" or "False", the text bool.ToString produces and GetSetupBool parses back.
        /// </summary>
        private static void SetSetupBool(string key, bool value)
        {
            INI.WriteIni("Setup", key, value.ToString(), SetupFileName);
        }
        #endregion
        /// <summary>
        /// Uses the same TryParse pattern as GetSetupBool, so a missing key means false.
        /// </summary>
        public static bool MainCloseButton
        {
            get
            {
                bool b = false;
                bool.TryParse(INI.ReadIni("Setup", "MainCloseButton", SetupFileName), out b);
                return b;
            }
            set
            {
                INI.WriteIni("Setup", "MainCloseButton", value.ToString(), SetupFileName);
            }
        }
        public static bool ShowNotifyIcon
        {
            get
            {
                bool b = false;
                bool.TryParse(INI.ReadIni("Setup", "ShowNotifyIcon", SetupFileName), out b);
                return b;
            }
            set
            {
                INI.WriteIni("Setup", "ShowNotifyIcon", value.ToString(), SetupFileName);
            }
        }

        /// <summary>
        /// Returned as raw text without parsing.
        /// </summary>
        public static string HotkeyValue
        {
            get
            {

                return INI.ReadIni("Setup", "HotkeyValue", SetupFileName);
            }
            set
            {
                INI.WriteIni("Setup", "HotkeyValue", value, SetupFileName);
            }
        }

        public static bool Locked
        {
            get
            {
                // Unlike the TryParse getters, bool.Parse throws FormatException on any nonempty
                // text other than true or false. Only an empty value maps to false.
                string value = INI.ReadIni("Setup", "Locked");
                bool b = false;
                if (value != "")
                {
                    b = bool.Parse(value);
                }
                return b;
            }
            set
            {
                INI.WriteIni("Setup", "Locked", value.ToString());
            }
        }

        public static bool AutoCheckUpdate
        {
            get
            {

                string value = INI.ReadIni("Setup", "AutoCheckUpdate");
                bool b = false;
                if (value != "")
                {
                    b = bool.Parse(value);
                }
                return b;
            }
            set
            {
                INI.WriteIni("Setup", "AutoCheckUpdate", value.ToString());
            }
        }


        /// <summary>
        /// The enum member's name is the INI key, so renaming a Modes member leaves its stored
        /// value under the old key.
        /// </summary>
        public static bool GetMode(Modes mode)
        {
            bool b = false;
            bool.TryParse(INI.ReadIni("Setup", mode.ToString(), SetupFileName), out b);
            return b;

        }

        public static void SetMode(Modes mode, bool b)
        {
            INI.WriteIni("Setup", mode.ToString(), b.ToString(), SetupFileName);
        }

        private static SoftModes _Mode;
        public static SoftModes Mode
        {
            get
            {
                // When the key has text, it is parsed as an integer and cast, and text that fails
                // to parse gives 0. When the key is empty, the last value held in _Mode is
                // returned, which starts as the enum's zero value.
                string mode = INI.ReadIni("Setup", "Mode");
                if (mode != "")
                {
                    int b = 0;
                    int.TryParse(mode, out b);
                    _Mode = (SoftModes)b;
                }
                return _Mode;
            }
            set
            {
                // The cache is updated before the write and the value is stored as its integer, so
                // a member worth 2 is saved as "2".
                _Mode = value;
                INI.WriteIni("Setup", "Mode", ((int)value).ToString());
            }
        }

        public static string Password
        {
            get
            {
                // Returns what is stored, not what was set. Setting "abc" stores
                // MD5.GetMD5Hash("abc") and the getter returns that hash. Setting "" stores the
                // marker and the getter returns "". If nothing was ever stored, the getter returns
                // "hack".
                string pwd = INI.ReadIni("Setup", "Password");
                if (pwd == "D22A44A8FDFE2FDD")//空密码
                {
                    return "";
                }
                else if (pwd == "")//默认hack
                {
                    return "hack";
                }
                else
                {
                    return pwd;
                }
            }
            set
            {
                // The empty case replaces the hash with the marker so that an empty password is
                // not stored as an empty value, which the getter would read as never set and turn
                // into "hack".
                string pwd = global::MD5.GetMD5Hash(value);
                if (value == "")//空密码则保存D22A44A8FDFE2FDD作为参考
                {
                    pwd = "D22A44A8FDFE2FDD";
                }
                INI.WriteIni("Setup", "Password", pwd);
            }
        }


        /// <summary>
        /// Each text-file property reads through ReadFile, which trims lines and drops blank ones,
        /// and writes verbatim through WriteFile, so reading back after a set can differ from the
        /// text that was set.
        /// </summary>
        public static string black_tieba
        {
            get { return ReadFile(black_tiebaFileName); }
            set { WriteFile(black_tiebaFileName, value); }
        }
        public static string xiushen_tips
        {
            get { return ReadFile(xiushen_tipsFileName); }
            set { WriteFile(xiushen_tipsFileName, value); }
        }
        public static string jiese_tips
        {
            get { return ReadFile(jiese_tipsFileName); }
            set { WriteFile(jiese_tipsFileName, value); }
        }
        public static string word
        {
            get { return ReadFile(wordFileName); }
            set { WriteFile(wordFileName, value); }
        }
        public static string white
        {
            get { return ReadFile(whiteFileName); }
            set { WriteFile(whiteFileName, value); }
        }
        public static string black
        {
            get { return ReadFile(blackFileName); }
            set { WriteFile(blackFileName, value); }
        }
        public static string js
        {
            get { return ReadFile(jsFileName); }
            set { WriteFile(jsFileName, value); }
        }

        /// <summary>
        /// Builds the paths that static initializers leave null. Before this runs,
        /// File.Exists(null) is false, so the text-file getters return "".
        /// </summary>
        public static void InitFilePath()
        {
            wordFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"source\word.txt");
            blackFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"source\black.txt");
            whiteFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"source\white.txt");
            black_imgFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"source\black_img.txt");
            jsFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"www\js_inject\param.js");
            jiese_tipsFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"source\jiese_tips.txt");
            xiushen_tipsFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"source\xiu_shen_tips.txt");
            black_tiebaFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"source\web_file\black_tieba.dat");
            mainjs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"source\js\main.js");
            SetupFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Setup.ini");
        }

        #region File
        /// <summary>
        /// Normalizes a UTF-8 text file by trimming each line, dropping blank lines and ending
        /// every kept line with CRLF. For example, lines "  a ", "" and "b" give "a\r\nb\r\n". A
        /// missing file or any read error returns "", so callers cannot tell absence from an empty
        /// file.
        /// </summary>
        public static string ReadFile(string FileName)
        {

            try
            {
                if (File.Exists(FileName))
                {
                    StringBuilder text = new StringBuilder();
                    string[] lines = File.ReadAllLines(FileName, Encoding.UTF8);
                    foreach (string line in lines)
                    {
                        string trimmed = line.Trim();
                        if (trimmed != "" && trimmed != "\r\n")
                        {
                            text.AppendFormat("{0}\r\n", trimmed);
                        }
                    }
                    return text.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Replaces the whole file with Contents in UTF-8. Any exception, such as a missing folder,
        /// denied access or a null path, is swallowed, so a failed save is silent.
        /// </summary>
        public static void WriteFile(string FileName, string Contents)
        {
            try
            {
                File.WriteAllText(FileName, Contents, Encoding.UTF8);
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region 开机启动
        /// <summary>
        /// If the machine-wide Run value exists and is nonempty, SetAutoStart(true) rewrites it so
        /// it points at the current executable with the start argument. A nonempty per-user value
        /// of the same name is then deleted, leaving at most the machine-wide entry. CreateSubKey
        /// opens each key for writing and creates it if absent.
        /// </summary>
        public static void CheckAutoStart()
        {
            string key = RunKey();
            //注册表HKEY_LOCAL_MACHINE，如果不存在则新建
            object o1;
            using (RegistryKey rk = Registry.LocalMachine.CreateSubKey(key))
                o1 = rk.GetValue(AppName);
            if (o1 != null && o1.ToString()!="")
            {
                SetAutoStart(true);
            }

            //注册表HKEY_CURRENT_USER，如果不存在则新建
            object o2;
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(key))
                o2 = rk.GetValue(AppName);
            // A per-user value that exists but is empty is left in place.
            if (o2 != null)
            {
                if (o2.ToString() == "")
                {
                    //正常
                }
                else
                {
                    using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(key))
                        rk.DeleteValue(AppName);
                }
            }
        }

        /// <summary>
        /// Chooses the Run path by pointer size. A 64-bit process gets the Wow6432Node path, and
        /// every other size gets the plain path, since the last two branches return the same
        /// string.
        /// </summary>
        private static string RunKey()
        {
            string key = "";
            if (IntPtr.Size == 8)//64位
            {
                key = @"Software\Wow6432Node\Microsoft\Windows\CurrentVersion\Run";
            }
            else if (IntPtr.Size == 4)//32位
            {
                key = @"Software\Microsoft\Windows\CurrentVersion\Run";
            }
            else
            {
                key = @"Software\Microsoft\Windows\CurrentVersion\Run";
            }
            return key;
        }

        /// <summary>
        /// Only the machine-wide value counts, and a missing or empty value means autostart is off.
        /// </summary>
        public static bool GetAutoStart()
        {
            string key = RunKey();
            //注册表HKEY_LOCAL_MACHINE，如果不存在则新建
            object o;
            using (RegistryKey rk = Registry.LocalMachine.CreateSubKey(key))
                o = rk.GetValue(AppName);
            if (o == null || o.ToString()=="")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stores the executable path followed by " start", without quotes. Turning it off calls
        /// DeleteValue, which throws ArgumentException when the value does not exist.
        /// </summary>
        public static void SetAutoStart(bool start)
        {
            string key = RunKey();
            if (start)
            {
                using (RegistryKey rk = Registry.LocalMachine.CreateSubKey(key))
                    rk.SetValue(AppName, Application.ExecutablePath + " start");
            }
            else
            {
                using (RegistryKey rk = Registry.LocalMachine.CreateSubKey(key))
                    rk.DeleteValue(AppName);
            }
        }

        #endregion

        #region 卸载
        /// <summary>
        /// Static initializer built from the AppName constant, so it is ready before any method
        /// runs.
        /// </summary>
        private static string UnInstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + AppName;

        /// <summary>
        /// Routes the system's uninstall entry through this program's "u" switch, so that
        /// uninstalling passes the lock check. The original command is kept the first time.
        /// </summary>
        public static void ChangeUnInstall()
        {
            // Opened writable under HKEY_LOCAL_MACHINE. A missing key means there is no uninstall
            // entry, and the method returns without changes.
            RegistryKey key = Registry.LocalMachine.OpenSubKey(UnInstallKey, true);
            if (key == null)
                return;
            string command = "\"" + Application.ExecutablePath + "\" u";
            object o = key.GetValue("UninstallString");
            // The previous command is saved only when it differs from this program's own command
            // and nothing was saved before. Repeated calls therefore never overwrite the saved
            // command with the "u" command.
            if (o != null && o.ToString() != command && GetKeyValue("UnInstall") == "")
            {
                SetKeyValue("UnInstall", o.ToString());
            }
            key.SetValue("UninstallString", command);
            key.Close();
        }
        #endregion

        #region 自定义Key

        /// <summary>
        /// Opens or creates RootKey under HKEY_CURRENT_USER. A missing value and an empty one both
        /// return "", and a non-string value comes back through ToString.
        /// </summary>
        public static string GetKeyValue(string key)
        {
            object o;
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(RootKey))
                o = rk.GetValue(key);
            if (o == null || o.ToString()=="")
            {
                return "";
            }
            return o.ToString();
        }

        /// <summary>
        /// Creates RootKey if needed. A null value makes SetValue throw ArgumentNullException.
        /// </summary>
        public static void SetKeyValue(string key, string value)
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(RootKey))
                rk.SetValue(key, value);
        }

        #endregion
    }
}
