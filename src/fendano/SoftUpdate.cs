using System;
using System.IO;
using System.Windows.Forms;
using System.Net;

namespace fendano
{
    class SoftUpdate
    {
        /// <summary>
        /// Holds both the downloaded server INI and the fetched updater executable.
        /// </summary>
        static string UpdatePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update");

        static string ServerUpdateFileName = Path.Combine(UpdatePath, "Update.txt");


        /// <summary>
        /// The local INI. Its UpdateURL entry tells CheckUpdate where to fetch the server copy.
        /// </summary>
        public static string UpdateFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update.txt");

        public static string App = Path.Combine(UpdatePath, "update.exe");

        public struct UpdateInfo
        {
            /// <summary>
            ///  更新版本
            /// </summary>
            public Version Version { get; set; }

            /// <summary>
            /// 更新时间
            /// </summary>
            public string UpdateTime { get; set; }

            /// <summary>
            /// 下载文件地址
            /// </summary>
            public string UpdateURL { get; set; }

            /// <summary>
            /// 更新程序名
            /// </summary>
            public string UpdateApp { get; set; }

            /// <summary>
            /// 更新说明
            /// </summary>
            public string UpdateDescription { get; set; }

            /// <summary>
            ///  是否需要更新
            /// </summary>
            public Boolean NeedUpdate { get; set; }
        }


        /// <summary>
        /// 是否有新的更新
        /// </summary>
        public static bool NeedUpdate { get; set; }

        /// <summary>
        /// 服务器更新信息
        /// </summary>
        public static UpdateInfo ServerUpdateInfo { get; set; }

        /// <summary>
        /// A single shared client, so the asynchronous updater download in DownLoad runs on this
        /// instance after StartUpdate returns.
        /// </summary>
        public static WebClient client = new WebClient();
        /// <summary>
        /// 检测更新
        /// </summary>
        public static UpdateInfo CheckUpdate()
        {
            UpdateInfo MyUpdateInfo = ReadUpdateInfo(UpdateFileName);
            DirectoryInfo MyDi = new DirectoryInfo(UpdatePath);
            if (!MyDi.Exists)
            {
                MyDi.Create();
            }
            // The result of the download is ignored. If it fails, whatever server INI is already
            // in the Update folder from an earlier check is read instead.
            WebDownload.DownLoadFile(MyUpdateInfo.UpdateURL, ServerUpdateFileName);
            UpdateInfo SerUpdate = ReadUpdateInfo(ServerUpdateFileName);
            if (SerUpdate.Version > MyUpdateInfo.Version)
            {
                SerUpdate.NeedUpdate = true;
                NeedUpdate = true;
            }
            ServerUpdateInfo = SerUpdate;
            return SerUpdate;
        }

        public static void StartUpdate()
        {
            DownLoad();
        }

        /// <summary>
        /// 下载
        /// </summary>
        static void DownLoad()
        {
            try
            {
                UpdateInfo SerUpdate = ReadUpdateInfo(ServerUpdateFileName);
                // The old executable is removed before the new download begins. The exception
                // handler below also catches a malformed UpdateApp URI.
                File.Delete(App);//删除原有的下载文件
                Uri uri = new Uri(SerUpdate.UpdateApp);
                // The call returns at once, and the file is written in the background.
                client.DownloadFileAsync(uri, App);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
        }

        static UpdateInfo ReadUpdateInfo(string fileName)
        {
            UpdateInfo MyUpdateInfo = new UpdateInfo();

            // A non-empty value that is not a valid version string makes the Version constructor
            // throw. ReadUpdateInfo does not catch that, so the exception reaches the caller.
            string v = INI.ReadIni("UpdateInfo", "Version", fileName);
            if (v == "")
            {
                MyUpdateInfo.Version = new Version("1.0.0.0");
            }
            else
            {
                MyUpdateInfo.Version = new Version(v);
            }
            MyUpdateInfo.UpdateTime = INI.ReadIni("UpdateInfo", "UpdateTime", fileName);
            MyUpdateInfo.UpdateApp = INI.ReadIni("UpdateInfo", "UpdateApp", fileName);
            MyUpdateInfo.UpdateURL = INI.ReadIni("UpdateInfo", "UpdateURL", fileName);
            MyUpdateInfo.UpdateDescription = INI.ReadIni("UpdateInfo", "UpdateDescription", fileName);
            return MyUpdateInfo;
        }

    }
}
