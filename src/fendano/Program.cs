/*
 * Sets default configuration, handles command-line arguments, keeps to one running instance
 * through a UDP port, and starts the main form only in an administrator process. Arguments are
 * read first: "u" uninstalls unless the program is locked, while "start" and "autostart" set
 * flags. A UDP socket is then bound exclusively to the saved port. If the bind fails, another
 * instance holds the port, so this process sends it one byte and exits. The bound socket keeps
 * receiving through EndCall, which raises DataReceived for each datagram. A process without admin
 * rights relaunches the executable elevated with the same arguments and then ends.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Security.Principal;
using System.Diagnostics;

namespace fendano
{
    static class Program
    {        
        public static event EventHandler DataReceived;
        /// <summary>
        /// Endpoint shared by the bind in Main and by EndReceive in EndCall, which overwrites it
        /// with each sender's address.
        /// </summary>
        private static IPEndPoint ip;
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Config.InitFilePath();
            Config.KidsMode = true; //默认开启家长模式
            Config.MyLanguage = Microsoft.VisualBasic.VbStrConv.SimplifiedChinese; //默认系统变简体

            #region 检查参数初始化生成巡警文件
            if (args.Length > 0)
            {
                foreach (string arg in args)
                {
                    // Arguments match case-insensitively. "u" returns from Main at once, so any
                    // arguments after it are not read.
                    switch (arg.ToLower())
                    {
                        case "u":
                            if (Config.Locked)
                            {
                                MessageBox.Show("请先解除锁定！","提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            else
                            {
                                Tools.SetPanel.UnInstall();
                                return;
                            }
                        case "start":
                            Config.FirstRun = true;
                            break;
                        case "autostart":
                            Config.SetAutoStart(true);
                            break;
                        default:
                            break;
                    }
                }
            }
            #endregion

            #region instance-checker
            // With no StartPort saved, port stays 0 and the system picks a free port. That port is
            // saved below, so later instances bind to or signal the same one.
            int port = 0;
            try
            {
                string sValue = Config.GetKeyValue("StartPort");
                if (sValue != "")
                    port = int.Parse(sValue);

                UdpClient uc = new UdpClient();
                // Mono shares UDP ports by default; exclusive use makes Bind fail as on Windows.
                uc.ExclusiveAddressUse = true;
                ip = new IPEndPoint(IPAddress.Any, port);
                // Bind throws SocketException when another instance already holds the port, which
                // sends control to the catch below.
                uc.Client.Bind(ip);

                //接收到就退出，用来关闭指定的实例
                uc.BeginReceive(new AsyncCallback(EndCall), uc);

                //保存端口
                IPEndPoint ipPoint = (IPEndPoint)uc.Client.LocalEndPoint;
                // Saving the bound port matters when port was 0: if the system assigns 50123, that
                // number becomes StartPort for later launches.
                Config.SetKeyValue("StartPort", ipPoint.Port.ToString());
            }
            catch (SocketException)
            {
                // Another instance owns the port. A one-byte datagram to it on loopback reaches
                // its EndCall, and this process returns without showing a form.
                UdpClient newuc = new UdpClient();
                Byte[] sendBytes = new Byte[1];
                newuc.Send(sendBytes, sendBytes.Length, new IPEndPoint(IPAddress.Parse("127.0.0.1"), port));
                return;
            }
            #endregion
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);

            // Only an administrator process runs the form. The else branch relaunches with the
            // runas verb and exits.
            if (principal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                Config.CheckAutoStart();
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // A stored password of "hack" stops start-up with an error message instead of
                // opening the form.
                if (Config.Password == "hack")
                {
                    MessageBox.Show("程序发生错误，请重新安装！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.ExitThread();
                    return;
                }
                Application.Run(new FrmMain());
            }
            else
            {
                ProcessStartInfo startinfo = new ProcessStartInfo();
                startinfo.FileName = Application.ExecutablePath;
                // Passing the same arguments lets flags such as autostart take effect in the
                // elevated process.
                startinfo.Arguments = String.Join(" ", args);
                startinfo.Verb = "runas";
                try
                {
                    Process.Start(startinfo);
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    // The elevation prompt was cancelled; this process ends as it would anyway.
                }
                Application.Exit();
                return;
            }
        }

        /// <summary>
        /// 用来关闭全部实例
        /// </summary>
        /// <param name="ar"></param>
        private static void EndCall(IAsyncResult ar)
        {
            UdpClient uc = ar.AsyncState as UdpClient;
            // EndReceive returns the datagram bytes and stores the sender in ip. The bytes are
            // passed as the sender argument of DataReceived.
            Byte[] receiveBytes = uc.EndReceive(ar, ref ip);
            if (DataReceived != null) //是否有侦听者
                DataReceived(receiveBytes, null);
            // Re-arming the receive keeps the socket listening. Without it, only the first
            // datagram would ever be handled.
            uc.BeginReceive(new AsyncCallback(EndCall), uc);
        }
    }
}
