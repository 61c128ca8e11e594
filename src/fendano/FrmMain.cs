/*
 * Main window of a tray-resident web-filtering app, built as a borderless WinForms form. On load
 * it attaches to or starts a SafeGuard helper process and restarts that process whenever it exits,
 * then starts timers, a local HTTP server and a patrol form; a delayed timer later starts the
 * proxy and script generation. ChangeMode is the single place that switches between 普通模式, 戒色模式 and
 * 修身模式: it keeps two menu sets in step, drives the browser panel and header layout, writes the
 * child_mode INI flag and regenerates the JS. A persisted lock (Config.Locked) plus a per-session
 * UnLocked flag make most ways of showing the window go through a password dialog first. A user
 * close only hides the window to the tray; shutdown, Application.Exit or the static ExitApp flag
 * lead to a real exit that sends the guard a UDP "close".
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using fendano.MyControl;
using fendano.Tools;
using System.IO;
using System.Web;
using System.Runtime.InteropServices;

namespace fendano
{
    public class FrmMain : Form
    {
        /// <summary>
        /// Port for the local HttpServer. If it cannot be bound, FrmMain_Load sets ExitApp and
        /// closes the window.
        /// </summary>
        private const int DefaultPort = 809;

        /// <summary>
        /// SC_MOVE + HTCAPTION, sent as the wParam of WM_SYSCOMMAND, starts a caption-style move of
        /// the window. FrmMain_MouseDown uses this to drag the borderless form.
        /// </summary>
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;
        private const int WM_SYSCOMMAND = 0x0112;
        
        private const int SC_CLOSE = 0xF060;
        private const int SC_MINIMIZE = 0xF020;
        private const int SC_MAXIMIZE = 0xF030;
        private const int WM_QUIT = 18;

        /// <summary>
        /// Shared exit flag. FormClosing reads it to choose a real exit over hiding to the tray.
        /// p_Exited reads it to stop restarting the guard. It is public and static, so code outside
        /// this form can set it too.
        /// </summary>
        public static bool ExitApp;

        /// <summary>
        /// Releases mouse capture from the control under the cursor, so the WM_SYSCOMMAND move sent
        /// next can take over the drag.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Synchronous user32 SendMessage. In this form it is called only from FrmMain_MouseDown
        /// with WM_SYSCOMMAND.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);


        /// <summary>
        /// Started in FrmMain_Load and stopped in FrmMain_FormClosed.
        /// </summary>
        HttpServer http = new HttpServer();
        /// <summary>
        /// All five panels are built together with the form and placed in panelMain by
        /// InitUserPanel. Which one shows is decided by calling BringToFront on it or through
        /// ChangeMode.
        /// </summary>
        MainPanel mainPanel = new MainPanel();
        BrowserPanel browserPanel = new BrowserPanel();
        SafePanel safePanel = new SafePanel();
        Tools.SetPanel setPanel = new SetPanel();
        ToolsPanel toolsPanel = new ToolsPanel();



        /// <summary>
        /// IE8 mode is set before InitializeComponent creates the WebBrowser controls.
        /// </summary>
        public FrmMain()
        {
            IEMode.SetMode(IEMode.Modes.IE8);
            InitializeComponent();
            // ChangeModeSize runs here while Mode still has the enum's default value. The stored
            // mode is applied only later, in FrmMain_Load.
            InitCloseButton();
            ChangeModeSize();
            // Kids mode swaps the window title and the header title image. Everything else in the
            // constructor is the same for both branches.
            if (Config.KidsMode)
            {
                Text = "净网卫士";
                picTitle.Image = Properties.Resources.净网卫士;
            }
            else
            {
                Text = "反黄之盾";
                picTitle.Image = Properties.Resources.文字;
            }

            // FirstRun true means the last run did not end through a real exit, so the window
            // stays out of the taskbar.
            if (Config.FirstRun)
            {
                ShowInTaskbar = false;
            }
            // Runs before LanguageManager.ChangeLanguage, so the added panels are already children
            // of the form when that call receives it.
            InitUserPanel();
            LanguageManager.ChangeLanguage(this);
        }

        /// <summary>
        /// In kids mode, any mode other than 戒色模式 falls back to the normal layout. Only kids mode
        /// plus 戒色模式 gets the short 34 px image header with the kids buttons.
        /// </summary>
        private void ChangeModeSize()
        {
            // Both menus are relabelled for kids mode before the mode check, so the text changes
            // even when the normal layout is kept.
            if (Config.KidsMode)
            {
                戒色模式JToolStripMenuItem.Text = "儿童模式(&K)";
                tray戒色模式ToolStripMenuItem.Text = 戒色模式JToolStripMenuItem.Text;
                if (Mode != SoftModes.戒色模式)
                {
                    NormalMode();
                    return;
                }
                panelKidsButton.Visible = true;
                panelNavigate.BackColor = Color.Transparent;
                // The height drops from 47 to 34. panelNavigate is docked to the top, so
                // panelMain, which fills the rest, gains the difference.
                panelNavigate.Size = new Size(900, 34);
                panelNavigate.BackgroundImage = Properties.Resources.顶部;
                picTitle.Visible = false;
                panel2.Visible = false;
                pictureBox1.Visible = false;
                // DoEvents pumps messages so the resized header repaints before the caller
                // continues.
                Application.DoEvents();
            }
            else
            {
                // Unlike NormalMode, this branch does not reset BackColor or hide panelKidsButton.
                戒色模式JToolStripMenuItem.Text = "戒色模式(&J)";
                tray戒色模式ToolStripMenuItem.Text = 戒色模式JToolStripMenuItem.Text;
                panelNavigate.Size = new Size(898, 47);
                panelNavigate.BackgroundImage = null;
                picTitle.Visible = true;
                panel2.Visible = true;
                pictureBox1.Visible = true;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Restores the normal 898×47 green header and hides the kids buttons.
        /// </summary>
        private void NormalMode()
        {
            // Same green as the window border drawn in FrmMain_Paint.
            panelNavigate.BackColor = Color.FromArgb(35, 174, 57);
            panelNavigate.Size = new Size(898, 47);
            panelNavigate.BackgroundImage = null;
            picTitle.Visible = true;
            panel2.Visible = true;
            pictureBox1.Visible = true;
            panelKidsButton.Visible = false;
            Application.DoEvents();
        }

        /// <summary>
        /// Current mode. FrmMain_Load assigns it directly from Config.Mode; otherwise it is set
        /// through ChangeMode. It is written back to Config.Mode on close and in btnExit_Click.
        /// </summary>
        SoftModes Mode { get; set; }


        /// <summary>
        /// Adds the panels and routes clicks on the main panel's pictures, the settings checkbox
        /// and the safe panel's lock button to this form's handlers.
        /// </summary>
        private void InitUserPanel()
        {
            AddPanel(mainPanel, browserPanel, safePanel, setPanel, toolsPanel);
            mainPanel.picJieSe.Click += new EventHandler(picJieSe_Click);
            mainPanel.picSafe.Click += new EventHandler(picSafe_Click);
            mainPanel.picXiuShen.Click += new EventHandler(picXiuShen_Click);
            mainPanel.picSet.Click += new EventHandler(picSet_Click);
            setPanel.chkShowNotifyIcon.CheckedChanged += new EventHandler(chkShowNotifyIcon_CheckedChanged);
            safePanel.btnLock.Click += new EventHandler(btnLock_Click);

        }
        

        /// <summary>
        /// Puts the kids minimize/close buttons at the right edge of the 900 px wide header.
        /// </summary>
        private void InitCloseButton()
        {
            panelKidsButton.Location = new Point(838, 3);
        }

        /// <summary>
        /// Swaps the close01 and close02 hover images on whichever PictureBox raised the event.
        /// </summary>
        private void pic_MouseLeave(object sender, EventArgs e)
        {
            PictureBox pic = sender as PictureBox;
            pic.Image = Properties.Resources.close01;
        }

        private void pic_MouseEnter(object sender, EventArgs e)
        {
            PictureBox pic = sender as PictureBox;
            pic.Image = Properties.Resources.close02;
        }

        private void chkShowNotifyIcon_CheckedChanged(object sender, EventArgs e)
        {
            // The cast relies on the sender being a CheckBoxEx, which holds for the one
            // subscription made in InitUserPanel.
            CheckBoxEx chk = sender as CheckBoxEx;
            notifyIcon1.Visible = chk.Checked;
        }

        /// <summary>
        /// Sets the persisted lock and hides the window. HideForm also clears UnLocked, so the next
        /// ShowForm asks for the password unless the mode is 戒色模式.
        /// </summary>
        private void btnLock_Click(object sender, EventArgs e)
        {
            Config.Locked = true;
            HideForm();
        }

        private void picXiuShen_Click(object sender, EventArgs e)
        {
            ChangeMode(SoftModes.修身模式);
        }

        private void picSafe_Click(object sender, EventArgs e)
        {
            ShowSafePanel();
        }

        private void picJieSe_Click(object sender, EventArgs e)
        {
            ChangeMode(SoftModes.戒色模式);
        }


        /// <summary>
        /// Adds each control in argument order to panelMain.
        /// </summary>
        private void AddPanel(params UserControl[] controls)
        {
            foreach (UserControl ctr in controls)
            {
                panelMain.Controls.Add(ctr);
            }
        }

        /// <summary>
        /// Order matters. The guard starts first, then the timers and the local HTTP server on
        /// DefaultPort. If the server fails, ExitApp is set so closing does a real exit and the
        /// guard is not restarted.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            // The tray text set here replaces the designer's placeholder. It is the same in both
            // kids and normal mode.
            Icon = Properties.Resources.logo;
            notifyIcon1.Text = "净网卫士";
            notifyIcon1.Icon = Properties.Resources.fendano;

            // A fresh Process object. StartGuard may use an already running guard instead, but
            // that swap happens only inside StartGuard.
            Process p = new Process();

            StartGuard(p);
            // A missing guard closes the window; nothing else is started then.
            if (ExitApp)
                return;

            // The designer leaves this timer at its default interval. Typed URLs are cleared every
            // 5000 ms.
            timerClearURL.Interval = 5000;
            // Typed-URL clearing starts before the HTTP server, so it keeps running even if the
            // server check below fails.
            timerClearURL.Start();

            AutoUpJSTimer.Start();



            DelayTimer.Start();

            // http.Start returns false when the server cannot start. The window then closes as a
            // real exit.
            if (!http.Start(DefaultPort))
            {
                MessageBox.Show("本地服务器启动失败！请与管理员联系！", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                ExitApp = true;
                Close();
                return;
            }
            // Mode is read from Config before GoHome, and GoHome applies it through ChangeMode.
            Mode = Config.Mode;
            GoHome();
            // Refreshes the version and timestamp in the update INI on every launch.
            UpdateVersionInfo();
            Config.ChangeUnInstall();

            Tools.Config.PatrolSwitch = Config.PatrolOtherSwitch;
            Tools.Config.PatrolAlert = Config.PatrolAlert;
            Tools.Config.PatrolBrowser = Config.PatrolBrowser;
            // The patrol switches are copied into Tools.Config before the patrol starts.
            StartFormPatrol();

            // Subscribed last, so data raised before this point in loading is not handled by this
            // form.
            Program.DataReceived += new EventHandler(Program_DataReceived);

        }



        /// <summary>
        /// Reuses an already running SafeGuard process instead of starting a second one. The Exited
        /// handler is attached in both cases, but Start is called only when none was found.
        /// </summary>
        private void StartGuard(Process p)
        {
            
            // 判断是否已经启动.
            Process[] temp = Process.GetProcessesByName("SafeGuard");
            if (temp.Length > 0)
            {
                p = temp[0];
            }

            p.EnableRaisingEvents = true;
            p.Exited += new EventHandler(p_Exited);

            // The executable path is built from the startup folder, so SafeGuard.exe must sit next
            // to this program.
            p.StartInfo.FileName = Application.StartupPath + "\\SafeGuard.exe";
            // The existence check runs even when a guard process is already running.
            if (!File.Exists(p.StartInfo.FileName))
            {
                MessageBox.Show("程序损坏，请重新安装程序！", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                ExitApp = true;
                Close();
                return;
            }
            // The guard is told the name of this executable (without extension).
            p.StartInfo.Arguments = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
            if (temp.Length == 0)
            {
                p.Start();
            }
        }

        /// <summary>
        /// Restarts the guard whenever it exits, unless ExitApp is set. Every intended shutdown
        /// path must set ExitApp before closing, or the guard is started again. The restart reuses
        /// the StartInfo set in StartGuard.
        /// </summary>
        private void p_Exited(object sender, EventArgs e)
        {
            if (!ExitApp)
            {
                Process p = sender as Process;
                p.Start();
            }
        }
        
        /// <summary>
        /// Writes the product version and the executable's last-write time to the update INI. The
        /// "D" long-date format depends on the current culture.
        /// </summary>
        private void UpdateVersionInfo()
        {
            FileInfo fi = new FileInfo(Application.ExecutablePath);
            INI.WriteIni("UpdateInfo", "Version", Application.ProductVersion, SoftUpdate.UpdateFileName);
            INI.WriteIni("UpdateInfo", "UpdateTime", fi.LastWriteTime.ToString("D"), SoftUpdate.UpdateFileName);
        }
        /// <summary>
        /// Both flags are OR-ed into the base values, so the default styles stay in place.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= 0x020000;
                cp.Style |= 0x00020000;
                return cp;
            }
        }

        /// <summary>
        /// sender carries the raw bytes, decoded with the ANSI code page. The exact payload "Exit"
        /// shuts the app down; anything else just brings the window up. Invoke moves the work onto
        /// the UI thread.
        /// </summary>
        private void Program_DataReceived(object sender, EventArgs e)
        {
            // Control.Invoke runs the lambda on the UI thread and blocks the raising thread until
            // it finishes.
            this.Invoke(new MethodInvoker(() =>
                {
                    byte[] bytes = sender as byte[];
                    string buffer = Encoding.Default.GetString(bytes);
                    // The comparison is exact and case-sensitive. For example, "exit" or "Exit"
                    // followed by a newline just shows the window.
                    if (buffer == "Exit")
                    {
                        ExitApp = true;
                        Close();
                        return;
                    }
                    ShowForm();
                })
            );
        }




        /// <summary>
        /// Going through ChangeMode also stores 普通模式 in Mode, so it is saved on close.
        /// </summary>
        private void ShowMainPanel()
        {
            ChangeMode(SoftModes.普通模式);
        }

        /// <summary>
        /// A locked app without session unlock hides and asks for the password instead of opening
        /// settings.
        /// </summary>
        private void ShowSetPanel()
        {
            // The single & evaluates both bool operands and gives the same result as &&.
            if (!UnLocked & Config.Locked)
            {
                HideForm();
                ShowUnLockForm();
                return;
            }
            // NormalMode resets only the header and leaves Mode unchanged. In kids 戒色模式, the
            // header therefore turns normal while settings are open.
            NormalMode();
            setPanel.BringToFront();
        }




        /// <summary>
        /// The hotkey is unregistered while Handle is still valid. The finally block closes the
        /// proxy even if saving the settings throws.
        /// </summary>
        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Uses setPanel.HotKeyNumber as the hotkey id, paired with this form's Handle.
                HotKey.UnregisterHotKey(this.Handle, setPanel.HotKeyNumber);
                if (http != null)
                {
                    http.Stop();
                }
                // If Save throws, the Config.Mode assignment after it is skipped.
                setPanel.Save();
                Config.Mode = Mode;
            }
            finally
            {
                ProxyServerConsole.Close();
            }
        }

        /// <summary>
        /// Only Windows shutdown, Application.Exit or ExitApp count as a real exit. A plain user
        /// close is cancelled and the window goes to the tray. Other close reasons neither cancel
        /// nor notify the guard.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (e.CloseReason == CloseReason.WindowsShutDown || e.CloseReason == CloseReason.ApplicationExitCall || ExitApp)
            {
                // The proxy is closed here and again in FrmMain_FormClosed's finally block.
                ProxyServerConsole.Close();

                // The port comes from the SafeGuard section of the INI. If the key is missing or
                // not a number, TryParse leaves port at 0.
                string portString = INI.ReadIni("SafeGuard", "Port");
                int port = 0;
                int.TryParse(portString, out port);
                // One "close" datagram is sent to the guard on localhost. UDP gives no delivery
                // confirmation, and nothing waits for a reply.
                UdpClient client = new UdpClient();

                client.Connect("127.0.0.1", port);
                byte[] bytes = Encoding.Default.GetBytes("close");
                client.Send(bytes, bytes.Length);
                client.Close();

                // FirstRun is set true in FrmMain_Shown and reset here only on a real exit. A
                // launch after a clean exit therefore shows the window. Any other launch, such as
                // a guard restart, starts hidden and out of the taskbar.
                Config.FirstRun = false;
            }
            else
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    HideForm();                    
                }
            }
        }

        /// <summary>
        /// Session-only unlock. HideForm clears it, so every hide re-locks a password-locked app.
        /// Config.Locked is the persisted lock.
        /// </summary>
        bool UnLocked = false;

        /// <summary>
        /// True until the first HideForm of this run.
        /// </summary>
        private bool FirstTip = true;

        /// <summary>
        /// The background-running balloon is shown only once per run.
        /// </summary>
        public void HideForm(bool HideNotifyIcon = false)
        {
            UnLocked = false;
            this.Hide();
            if (FirstTip)
            {
                FirstTip = false;
                notifyIcon1.BalloonTipTitle = "提示";
                notifyIcon1.BalloonTipText = "净网卫士将在后台继续运行";
                // Balloon timeout of 3000 ms.
                notifyIcon1.ShowBalloonTip(3000);
            }
        }




        /// <summary>
        /// One unlock dialog is reused for every prompt, which is what lets ShowUnLockForm check
        /// frm.Visible.
        /// </summary>
        FrmUnLock frm = new FrmUnLock();
        /// <summary>
        /// While locked and not unlocked, 戒色模式 is shown without a password. Every other mode hides
        /// and asks for the password instead.
        /// </summary>
        public void ShowForm()
        {
            if (!UnLocked & Config.Locked)
            {
                if (Mode == SoftModes.戒色模式)
                {
                    // ChangeMode re-applies 戒色模式 so the layout, menus and tray icon match before
                    // the window appears.
                    ChangeMode(SoftModes.戒色模式);
                    // Turns the taskbar entry back on, undoing the hidden first-run state set in
                    // the constructor.
                    ShowInTaskbar = true;
                    if (!this.Visible)
                        this.Show();
                    // The designer starts the form minimized, so the first show restores it to
                    // Normal here.
                    if (this.WindowState != FormWindowState.Normal)
                        this.WindowState = FormWindowState.Normal;
                    this.BringToFront();
                    this.Activate();
                    // The window is recentred on every show, including in the unlocked path below.
                    this.CenterToScreen();
                    return;
                }
                else
                {
                    HideForm();
                    ShowUnLockForm();
                    return;
                }
            }
            ShowInTaskbar = true;
            if (!this.Visible)
                this.Show();
            if (this.WindowState != FormWindowState.Normal)
                this.WindowState = FormWindowState.Normal;
            // With the tray icon hidden, the settings panel is opened. It holds chkShowNotifyIcon,
            // the only shown way back to a tray icon.
            if (!notifyIcon1.Visible)
            {
                ShowSetPanel();
            }
            this.BringToFront();
            this.Activate();
            this.CenterToScreen();
        }




        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            // A left click toggles the window: a minimized or hidden window is shown, and a
            // visible one is hidden.
            if (e.Button == MouseButtons.Left)
            {
                if (this.WindowState == FormWindowState.Minimized || !this.Visible)
                {
                    ShowForm();
                }
                else
                {
                    HideForm();
                }
            }
            else if ((e.Button == MouseButtons.Right) & !UnLocked & Config.Locked)
            {
                HideForm();
                ShowUnLockForm();
            }
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            // Only Normal and Paused change anything; Closed and Error are no-ops. The item text
            // set in contextMenuStrip1_Opening tells the user which action a click performs.
            switch (ProxyServerConsole.ProxyStatus)
            {
                case ProxyServerConsole.Status.Normal:
                    ProxyServerConsole.Pause();
                    break;
                case ProxyServerConsole.Status.Paused:
                    ProxyServerConsole.Resume();
                    break;
                case ProxyServerConsole.Status.Closed:
                    break;
                case ProxyServerConsole.Status.Error:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Brings the window up and then switches to normal mode, unless the password prompt was
        /// cancelled.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            ShowForm();
            if (UnLocked | !Config.Locked)
                ShowMainPanel();
        }

        /// <summary>
        /// Opens the product website through the shell's default handler for the URL.
        /// </summary>
        private void btnVisitWeb_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.filtershield.example");
        }

        /// <summary>
        /// Locked: asks for the password first. Config.Mode is saved before the confirmation, so it
        /// is stored even if the user cancels.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            if (!UnLocked & Config.Locked)
            {
                HideForm();
                ShowUnLockForm();
                return;
            }

            Config.Mode = Mode;

            // Button2 makes Cancel the default button, so pressing Enter does not exit.
            if (MessageBox.Show("关闭后将失去对网页不良信息的防护，您确定要退出程序吗？", "确认",
                 MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            // ExitApp is set before Close, so FormClosing takes the real-exit branch and p_Exited
            // no longer restarts the guard.
            ExitApp = true;
            Close();
        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            ShowForm();
        }

        /// <summary>
        /// The window has no border. Releasing the mouse capture and sending a caption move command
        /// lets the user drag it by the form, the header or the title image.
        /// </summary>
        private void FrmMain_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            // The wParam is 0xF010 + 0x0002 = 0xF012. lParam is unused.
            SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
        }

        /// <summary>
        /// Applies the tray icon setting and the FirstRun rule described in FrmMain_FormClosing.
        /// </summary>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            notifyIcon1.Visible = Config.ShowNotifyIcon;
            if (!Config.FirstRun)
            {
                Config.FirstRun = true;
                ShowForm();
            }
            else
            {
                HideForm();
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Polled every 5000 ms once DelayTimer has started the proxy.
        /// </summary>
        private void CheckProxyTimer_Tick(object sender, EventArgs e)
        {
            ProxyServerConsole.CheckProxyStatus();
        }


        /// <summary>
        /// The designer runs this every 600000 ms, which is 10 minutes.
        /// </summary>
        private void AutoUpJSTimer_Tick(object sender, EventArgs e)
        {
            ScriptInjector.GenerateJS();
        }
        private void picSet_Click(object sender, EventArgs e)
        {
            ShowSetPanel();
        }

        private void picHome_Click(object sender, EventArgs e)
        {
            GoHome();
        }

        /// <summary>
        /// Re-applies the current Mode. This rebuilds the layout, rewrites child_mode and
        /// regenerates the JS, so picHome acts as a refresh of the current mode.
        /// </summary>
        private void GoHome()
        {
            ChangeMode(Mode);
        }

        /// <summary>
        /// The hover handlers swap between normal and highlighted images. picMini and picHome name
        /// their control directly; the other handlers use the sender.
        /// </summary>
        private void picMini_MouseEnter(object sender, EventArgs e)
        {
            picMini.Image = Properties.Resources.Mini2;
        }

        private void picMini_MouseLeave(object sender, EventArgs e)
        {
            picMini.Image = Properties.Resources.Mini;
        }

        private void picMini_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// The kids header buttons use their own images but share picMini_Click and picClose_Click
        /// with the normal buttons.
        /// </summary>
        private void picKidsMini_MouseEnter(object sender, EventArgs e)
        {
            PictureBox pic = sender as PictureBox;
            pic.Image = Properties.Resources.KidsMini2;
        }

        private void picKidsMini_MouseLeave(object sender, EventArgs e)
        {
            PictureBox pic = sender as PictureBox;
            pic.Image = Properties.Resources.KidsMini;
        }

        private void picKidsClose_MouseEnter(object sender, EventArgs e)
        {
            PictureBox pic = sender as PictureBox; 
            pic.Image = Properties.Resources.KidsClose2;
        }

        private void picKidsClose_MouseLeave(object sender, EventArgs e)
        {
            PictureBox pic = sender as PictureBox; 
            pic.Image = Properties.Resources.KidsClose;
        }

        /// <summary>
        /// Also used by no other control than picClose. picKidsClose has its own hover pair.
        /// </summary>
        private void picClose_MouseEnter(object sender, EventArgs e)
        {
            PictureBox pic = sender as PictureBox; 
            pic.Image = Properties.Resources._04a;
        }

        private void picClose_MouseLeave(object sender, EventArgs e)
        {
            PictureBox pic = sender as PictureBox; 
            pic.Image = Properties.Resources._04;
        }

        private void picHome_MouseLeave(object sender, EventArgs e)
        {
            picHome.Image = Properties.Resources._01;
        }

        private void picHome_MouseEnter(object sender, EventArgs e)
        {
            picHome.Image = Properties.Resources._01a;
        }

        private void picSet_MouseEnter(object sender, EventArgs e)
        {
            PictureBox pic = sender as PictureBox;
            pic.Image = Properties.Resources._03a;
        }

        private void picSet_MouseLeave(object sender, EventArgs e)
        {
            PictureBox pic = sender as PictureBox;
            pic.Image = Properties.Resources._03;
        }

        private void picLock_MouseEnter(object sender, EventArgs e)
        {
            PictureBox pic = sender as PictureBox;
            pic.Image = Properties.Resources._02a;
        }

        private void picLock_MouseLeave(object sender, EventArgs e)
        {
            PictureBox pic = sender as PictureBox;
            pic.Image = Properties.Resources._02;
        }

        private void picXL_MouseEnter(object sender, EventArgs e)
        {
            PictureBox pic = sender as PictureBox;
            pic.Image = Properties.Resources.xla;
        }

        private void picXL_MouseLeave(object sender, EventArgs e)
        {
            PictureBox pic = sender as PictureBox;
            pic.Image = Properties.Resources.xl;
        }

        /// <summary>
        /// ShowSetPanel runs first so a locked app prompts for the password before the window is
        /// shown; a cancelled prompt is not asked again.
        /// </summary>
        private void 软件设置SToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowSetPanel();
            // After a cancelled prompt in 戒色模式, the window is still shown, because ShowForm lets
            // that mode through while locked.
            if (UnLocked | !Config.Locked | Mode == SoftModes.戒色模式)
                ShowForm();
        }

        private void picXL_Click(object sender, EventArgs e)
        {
            // Opens the mode menu at the cursor, offset 6 px left and 10 px down.
            contextMenuStrip2.Show(Cursor.Position.X - 6, Cursor.Position.Y + 10);
        }

        /// <summary>
        /// The mode pictures reuse the menu handlers, so both paths end in ChangeMode.
        /// </summary>
        private void pictureBoxXiuShen_Click(object sender, EventArgs e)
        {
            修身模式BToolStripMenuItem_Click(sender, e);
        }

        private void pictureBoxJieSe_Click(object sender, EventArgs e)
        {
            戒色模式JToolStripMenuItem_Click(sender, e);
        }

        private void 普通模式PToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeMode(SoftModes.普通模式);
        }

        private void 戒色模式JToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeMode(SoftModes.戒色模式);
        }

        private void 修身模式BToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeMode(SoftModes.修身模式);
        }


        /// <summary>
        /// Mode is stored first so ChangeModeSize and the tooltip see the new value. Both menu sets
        /// are kept in step: contextMenuStrip2's items and the tray's mode items mark the same mode.
        /// </summary>
        private void ChangeMode(SoftModes mode)
        {
            Mode = mode;
            switch (mode)
            {
                case SoftModes.普通模式:
                    普通模式PToolStripMenuItem.Checked = true;
                    戒色模式JToolStripMenuItem.Checked = false;
                    修身模式BToolStripMenuItem.Checked = false;
                    tray普通模式ToolStripMenuItem.Checked = true;
                    tray戒色模式ToolStripMenuItem.Checked = false;
                    tray修身模式ToolStripMenuItem.Checked = false;
                    // 普通模式 clears both dynamic tip flags, stops the browser panel by clearing its
                    // Url and setting Stop, and brings mainPanel forward.
                    Config.Dynamic_xiushen_tips_mode = false;
                    Config.Dynamic_dizigui_tips_mode = false;
                    browserPanel.webBrowser1.Url = null;
                    browserPanel.Stop = true;
                    mainPanel.BringToFront();
                    break;
                case SoftModes.戒色模式:
                    普通模式PToolStripMenuItem.Checked = false;
                    戒色模式JToolStripMenuItem.Checked = true;
                    修身模式BToolStripMenuItem.Checked = false;
                    tray普通模式ToolStripMenuItem.Checked = false;
                    tray戒色模式ToolStripMenuItem.Checked = true;
                    tray修身模式ToolStripMenuItem.Checked = false;
                    Config.Dynamic_xiushen_tips_mode = false;
                    // Dynamic_dizigui_tips_mode is set only to true here. If kids mode or
                    // jiese_SKCalendar is off, it keeps whatever value it had before.
                    if (Config.KidsMode)
                    {
                        if (Config.GetMode(Modes.jiese_SKCalendar))
                        {
                            Config.Dynamic_dizigui_tips_mode = true;
                        }                        
                    }
                    browserPanel.ShowBrowserPanel(mode);
                    break;
                case SoftModes.修身模式:
                    普通模式PToolStripMenuItem.Checked = false;
                    戒色模式JToolStripMenuItem.Checked = false;
                    修身模式BToolStripMenuItem.Checked = true;
                    tray普通模式ToolStripMenuItem.Checked = false;
                    tray戒色模式ToolStripMenuItem.Checked = false;
                    tray修身模式ToolStripMenuItem.Checked = true;
                    Config.Dynamic_dizigui_tips_mode = false;
                    // In the same way, Dynamic_xiushen_tips_mode is only ever set to true in this
                    // branch. When Auto_xiushen_tips_mode is off, it keeps its previous value.
                    if (Config.GetMode(Modes.Auto_xiushen_tips_mode))
                    {
                        Config.Dynamic_xiushen_tips_mode = true;
                    }                    
                    browserPanel.ShowBrowserPanel(mode);
                    break;
            }
            // Runs after Mode is assigned, because ChangeModeSize reads Mode to choose the kids
            // header.
            ChangeModeSize();
            // child_mode is "1" only for kids mode combined with 戒色模式, and "0" in every other
            // case. The JS is regenerated after this write.
            if (Config.KidsMode & Mode == SoftModes.戒色模式)
            {
                // The tray icon follows the same rule as the child_mode flag: the kids icon
                // appears only for kids mode together with 戒色模式.
                notifyIcon1.Icon = Properties.Resources.Kids;
                INI.WriteIni("Option", "child_mode", "1", Config.ProxyConfigFileName);
            }
            else
            {
                INI.WriteIni("Option", "child_mode", "0", Config.ProxyConfigFileName);
                notifyIcon1.Icon = Properties.Resources.fendano;
            }
            ScriptInjector.GenerateJS();
            if (Config.KidsMode)
            {
                if (mode == SoftModes.戒色模式)
                {
                    toolTip1.SetToolTip(picHome, "儿童模式");
                }
                else
                {
                    // The enum member name is used as tooltip text, so renaming a SoftModes member
                    // changes what users see.
                    toolTip1.SetToolTip(picHome, mode.ToString());
                }
            }
            else
            {
                toolTip1.SetToolTip(picHome, mode.ToString());
            }
        }


        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling stops the menu from appearing while the window is hidden and locked. The
            // lines below still run either way.
            if (this.Visible == false && Config.Locked)
            {
                e.Cancel = true;
            }
            // Pause is disabled while locked. btnPause_EnabledChanged copies this to the
            // clear-history item, so both lock together.
            btnPause.Enabled = !Config.Locked;
            // Closed and Error change only the text, so the image from the last Normal or Paused
            // state stays.
            switch (ProxyServerConsole.ProxyStatus)
            {
                case ProxyServerConsole.Status.Normal:
                    btnPause.Text = "暂停过滤(&P)";
                    btnPause.Image = Properties.Resources.pause16;
                    break;
                case ProxyServerConsole.Status.Closed:
                    btnPause.Text = "代理关闭中";
                    break;
                case ProxyServerConsole.Status.Paused:
                    btnPause.Text = "恢复过滤(&R)";
                    btnPause.Image = Properties.Resources.start16;
                    break;
                case ProxyServerConsole.Status.Error:
                    btnPause.Text = "服务器连接失败";
                    break;
                default:
                    break;
            }
        }

        private void picLock_Click(object sender, EventArgs e)
        {
            // Goes through the same lock check as the main panel's safe picture.
            ShowSafePanel();
        }

        /// <summary>
        /// The same lock check as ShowSetPanel guards the lock/password panel.
        /// </summary>
        private void ShowSafePanel()
        {
            if (!UnLocked & Config.Locked)
            {
                HideForm();
                ShowUnLockForm();
                return;
            }
            safePanel.BringToFront();
        }

        /// <summary>
        /// The Visible check stops a second modal prompt from opening while one is already up. A
        /// checked CheckBox1 unlocks this session only. Unchecked clears the persisted lock for
        /// good.
        /// </summary>
        private void ShowUnLockForm()
        {
            if (frm.Visible)
            {
                return;
            }
            // VerifyPassword is set to false before every prompt.
            frm.VerifyPassword = false;
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                if (frm.CheckBox1.Checked)
                {
                    UnLocked = true;
                }
                else
                {
                    Config.Locked = false;
                }
                // After OK, GoHome re-applies the mode and ShowForm shows the window. With
                // UnLocked set or the lock cleared, ShowForm skips its lock branch.
                GoHome();
                ShowForm();
            }
        }

        /// <summary>
        /// One-shot timer that runs 500 ms after start. It stops itself on the first tick. InitOK
        /// is set before GenerateJS, and the proxy check timer starts only after the proxy itself.
        /// </summary>
        private void DelayTimer_Tick(object sender, EventArgs e)
        {
            // The proxy starts on the UI thread inside the first tick.
            ProxyServerConsole.Start();
            DelayTimer.Stop();
            ScriptInjector.InitOK = true;
            ScriptInjector.GenerateJS();

            CheckProxyTimer.Start();
            // In kids mode the 戒色-mode calendar option is ignored. The calendar then shows only
            // when the SKCalendar mode is on.
            bool jieseCalendar = Config.GetMode(Modes.jiese_SKCalendar);
            if (Config.KidsMode)
            {
                jieseCalendar = false;
            }
            bool isJieSeMode = Mode == SoftModes.戒色模式;

            if (Config.GetMode(Modes.SKCalendar) || (isJieSeMode && jieseCalendar))
            {
                toolsPanel.ShowSKCalendar();
            }
            // The hidden webBrowser1 (Visible is false) loads Config.TotalUrl once, after the
            // proxy has started.
            webBrowser1.Url = new Uri(Config.TotalUrl);

            

        }

        /// <summary>
        /// Draws the 1 px green border of the borderless window. The form's Padding(1) keeps docked
        /// panels from covering it.
        /// </summary>
        private void FrmMain_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rect = this.ClientRectangle;//获取画布的大小
            Color borderColor = Color.FromArgb(35, 174, 57);
            int borderSize = 1;
            ButtonBorderStyle borderStyle = ButtonBorderStyle.Solid;
            // The same colour, width and solid style are passed for all four sides.
            ControlPaint.DrawBorder(e.Graphics, rect, borderColor, borderSize,
                borderStyle, borderColor, borderSize, borderStyle, borderColor, borderSize,
                borderStyle, borderColor, borderSize,
                borderStyle);
        }

        private void timerClearURL_Tick(object sender, EventArgs e)
        {
            IE.ClearTypedUrls();
        }

        /// <summary>
        /// When MainCloseButton is off, close only hides to the tray. Otherwise it takes the full
        /// exit path with the lock check and confirmation.
        /// </summary>
        private void picClose_Click(object sender, EventArgs e)
        {
            if (!Config.MainCloseButton)
            {
                HideForm();
                return;
            }
            btnExit_Click(sender, e);
        }

        private void 清除IE缓存CToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears WinINET cache entries first, then IE history. The menu item is disabled while
            // the app is locked.
            Fiddler.WinINETCache.ClearCacheItems(true, true);
            IE.ClearHistory();
        }


        /// <summary>
        /// Created on first use by StartFormPatrol and kept for the life of this form.
        /// </summary>
        Form_Patrol fp;
        /// <summary>
        /// The patrol form is created once, so AlertEvent gets only one handler. Later calls only
        /// restart it.
        /// </summary>
        private void StartFormPatrol()
        {
            if (fp == null)
            {
                fp = new Form_Patrol();
                fp.AlertEvent += new Form_Patrol.AlertHandler(fp_AlertEvent);
            }
            fp.Start();
        }

        /// <summary>
        /// Raised by Form_Patrol and forwarded to ShowAlert.
        /// </summary>
        private void fp_AlertEvent()
        {
            ShowAlert();
        }

        /// <summary>
        /// Invoke creates the alert form on the UI thread, whatever thread raises AlertEvent.
        /// </summary>
        private void ShowAlert()
        {
            
            // Invoke blocks the raising thread until the alert is shown. Each event opens a new
            // FormAlert window.
            this.Invoke(new MethodInvoker(() => 
                {
                    FormAlert f = new FormAlert();
                    f.Show();
                }));
        }


        /// <summary>
        /// Keeps the clear-history item enabled only while pause is allowed.
        /// </summary>
        private void btnPause_EnabledChanged(object sender, EventArgs e)
        {
            清除IE缓存CToolStripMenuItem.Enabled = btnPause.Enabled;
        }

        /// <summary>
        /// Designer container that owns the tray icon, menus, timers and tooltip. Dispose releases
        /// it with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes components only on explicit disposal, not during finalization, then calls the
        /// base Form.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The form starts minimized with no border, a 900×600 client area and
        /// Padding 1. The timers are set to 5000, 600000 and 500 ms, while timerClearURL gets its
        /// interval in FrmMain_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.picClose = new System.Windows.Forms.PictureBox();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.打开软件界面OToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.清除IE缓存CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.模式ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tray普通模式ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tray戒色模式ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tray修身模式ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPause = new System.Windows.Forms.ToolStripMenuItem();
            this.软件设置SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.软件官网WToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.退出XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.picSet = new System.Windows.Forms.PictureBox();
            this.picLock = new System.Windows.Forms.PictureBox();
            this.picXL = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.普通模式PToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.戒色模式JToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修身模式BToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.picMini = new System.Windows.Forms.PictureBox();
            this.picHome = new System.Windows.Forms.PictureBox();
            this.CheckProxyTimer = new System.Windows.Forms.Timer(this.components);
            this.AutoUpJSTimer = new System.Windows.Forms.Timer(this.components);
            this.DelayTimer = new System.Windows.Forms.Timer(this.components);
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panelNavigate = new System.Windows.Forms.Panel();
            this.panelKidsButton = new System.Windows.Forms.Panel();
            this.picKidsMini = new System.Windows.Forms.PictureBox();
            this.picKidsClose = new System.Windows.Forms.PictureBox();
            this.picTitle = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timerClearURL = new System.Windows.Forms.Timer(this.components);
            this.panelMain = new System.Windows.Forms.Panel();
            this.toolTip1 = new fendano.MyControl.TooltipEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picXL)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMini)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHome)).BeginInit();
            this.panelNavigate.SuspendLayout();
            this.panelKidsButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picKidsMini)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picKidsClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // picClose
            // 
            this.picClose.BackColor = System.Drawing.Color.Transparent;
            this.picClose.Image = global::fendano.Properties.Resources._04;
            this.picClose.Location = new System.Drawing.Point(133, 6);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(24, 25);
            this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picClose.TabIndex = 5;
            this.picClose.TabStop = false;
            this.toolTip1.SetToolTip(this.picClose, "关闭");
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            this.picClose.MouseEnter += new System.EventHandler(this.picClose_MouseEnter);
            this.picClose.MouseLeave += new System.EventHandler(this.picClose_MouseLeave);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.BalloonTipTitle = "提示";
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.打开软件界面OToolStripMenuItem,
            this.toolStripMenuItem2,
            this.清除IE缓存CToolStripMenuItem,
            this.模式ToolStripMenuItem,
            this.btnPause,
            this.软件设置SToolStripMenuItem,
            this.软件官网WToolStripMenuItem,
            this.toolStripMenuItem1,
            this.退出XToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(167, 170);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // 打开软件界面OToolStripMenuItem
            // 
            this.打开软件界面OToolStripMenuItem.Image = global::fendano.Properties.Resources._16;
            this.打开软件界面OToolStripMenuItem.Name = "打开软件界面OToolStripMenuItem";
            this.打开软件界面OToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.打开软件界面OToolStripMenuItem.Text = "打开软件界面(&O)";
            this.打开软件界面OToolStripMenuItem.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(163, 6);
            // 
            // 清除IE缓存CToolStripMenuItem
            // 
            this.清除IE缓存CToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("清除IE缓存CToolStripMenuItem.Image")));
            this.清除IE缓存CToolStripMenuItem.Name = "清除IE缓存CToolStripMenuItem";
            this.清除IE缓存CToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.清除IE缓存CToolStripMenuItem.Text = "清空浏览记录(&C)";
            this.清除IE缓存CToolStripMenuItem.Click += new System.EventHandler(this.清除IE缓存CToolStripMenuItem_Click);
            // 
            // 模式ToolStripMenuItem
            // 
            this.模式ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tray普通模式ToolStripMenuItem,
            this.tray戒色模式ToolStripMenuItem,
            this.tray修身模式ToolStripMenuItem});
            this.模式ToolStripMenuItem.Name = "模式ToolStripMenuItem";
            this.模式ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.模式ToolStripMenuItem.Text = "模式";
            // 
            // tray普通模式ToolStripMenuItem
            // 
            this.tray普通模式ToolStripMenuItem.Name = "tray普通模式ToolStripMenuItem";
            this.tray普通模式ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.tray普通模式ToolStripMenuItem.Text = "普通模式(&P)";
            this.tray普通模式ToolStripMenuItem.Click += new System.EventHandler(this.普通模式PToolStripMenuItem_Click);
            // 
            // tray戒色模式ToolStripMenuItem
            // 
            this.tray戒色模式ToolStripMenuItem.Name = "tray戒色模式ToolStripMenuItem";
            this.tray戒色模式ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.tray戒色模式ToolStripMenuItem.Text = "戒色模式(&J)";
            this.tray戒色模式ToolStripMenuItem.Click += new System.EventHandler(this.戒色模式JToolStripMenuItem_Click);
            // 
            // tray修身模式ToolStripMenuItem
            // 
            this.tray修身模式ToolStripMenuItem.Name = "tray修身模式ToolStripMenuItem";
            this.tray修身模式ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.tray修身模式ToolStripMenuItem.Text = "修身模式(&B)";
            this.tray修身模式ToolStripMenuItem.Click += new System.EventHandler(this.修身模式BToolStripMenuItem_Click);
            // 
            // btnPause
            // 
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(166, 22);
            this.btnPause.Text = "暂停过滤(&P)";
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            this.btnPause.EnabledChanged += new System.EventHandler(this.btnPause_EnabledChanged);
            // 
            // 软件设置SToolStripMenuItem
            // 
            this.软件设置SToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("软件设置SToolStripMenuItem.Image")));
            this.软件设置SToolStripMenuItem.Name = "软件设置SToolStripMenuItem";
            this.软件设置SToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.软件设置SToolStripMenuItem.Text = "软件设置(&S)";
            this.软件设置SToolStripMenuItem.Click += new System.EventHandler(this.软件设置SToolStripMenuItem_Click);
            // 
            // 软件官网WToolStripMenuItem
            // 
            this.软件官网WToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("软件官网WToolStripMenuItem.Image")));
            this.软件官网WToolStripMenuItem.Name = "软件官网WToolStripMenuItem";
            this.软件官网WToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.软件官网WToolStripMenuItem.Text = "软件官网(&W)";
            this.软件官网WToolStripMenuItem.Click += new System.EventHandler(this.btnVisitWeb_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(163, 6);
            // 
            // 退出XToolStripMenuItem
            // 
            this.退出XToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("退出XToolStripMenuItem.Image")));
            this.退出XToolStripMenuItem.Name = "退出XToolStripMenuItem";
            this.退出XToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.退出XToolStripMenuItem.Text = "退出(&X)";
            this.退出XToolStripMenuItem.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // picSet
            // 
            this.picSet.BackColor = System.Drawing.Color.Transparent;
            this.picSet.Image = global::fendano.Properties.Resources._03;
            this.picSet.Location = new System.Drawing.Point(84, 6);
            this.picSet.Name = "picSet";
            this.picSet.Size = new System.Drawing.Size(25, 25);
            this.picSet.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picSet.TabIndex = 6;
            this.picSet.TabStop = false;
            this.toolTip1.SetToolTip(this.picSet, "设置");
            this.picSet.Click += new System.EventHandler(this.picSet_Click);
            this.picSet.MouseEnter += new System.EventHandler(this.picSet_MouseEnter);
            this.picSet.MouseLeave += new System.EventHandler(this.picSet_MouseLeave);
            // 
            // picLock
            // 
            this.picLock.BackColor = System.Drawing.Color.Transparent;
            this.picLock.Image = global::fendano.Properties.Resources._02;
            this.picLock.Location = new System.Drawing.Point(60, 6);
            this.picLock.Name = "picLock";
            this.picLock.Size = new System.Drawing.Size(24, 25);
            this.picLock.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picLock.TabIndex = 11;
            this.picLock.TabStop = false;
            this.toolTip1.SetToolTip(this.picLock, "加密访问");
            this.picLock.Click += new System.EventHandler(this.picLock_Click);
            this.picLock.MouseEnter += new System.EventHandler(this.picLock_MouseEnter);
            this.picLock.MouseLeave += new System.EventHandler(this.picLock_MouseLeave);
            // 
            // picXL
            // 
            this.picXL.BackColor = System.Drawing.Color.Transparent;
            this.picXL.ContextMenuStrip = this.contextMenuStrip2;
            this.picXL.Image = global::fendano.Properties.Resources.xl;
            this.picXL.Location = new System.Drawing.Point(13, 6);
            this.picXL.Name = "picXL";
            this.picXL.Size = new System.Drawing.Size(23, 25);
            this.picXL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picXL.TabIndex = 12;
            this.picXL.TabStop = false;
            this.toolTip1.SetToolTip(this.picXL, "切换模式");
            this.picXL.Click += new System.EventHandler(this.picXL_Click);
            this.picXL.MouseEnter += new System.EventHandler(this.picXL_MouseEnter);
            this.picXL.MouseLeave += new System.EventHandler(this.picXL_MouseLeave);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.普通模式PToolStripMenuItem,
            this.戒色模式JToolStripMenuItem,
            this.修身模式BToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(141, 70);
            // 
            // 普通模式PToolStripMenuItem
            // 
            this.普通模式PToolStripMenuItem.Name = "普通模式PToolStripMenuItem";
            this.普通模式PToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.普通模式PToolStripMenuItem.Text = "普通模式(&P)";
            this.普通模式PToolStripMenuItem.Click += new System.EventHandler(this.普通模式PToolStripMenuItem_Click);
            // 
            // 戒色模式JToolStripMenuItem
            // 
            this.戒色模式JToolStripMenuItem.Name = "戒色模式JToolStripMenuItem";
            this.戒色模式JToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.戒色模式JToolStripMenuItem.Text = "戒色模式(&J)";
            this.戒色模式JToolStripMenuItem.Click += new System.EventHandler(this.戒色模式JToolStripMenuItem_Click);
            // 
            // 修身模式BToolStripMenuItem
            // 
            this.修身模式BToolStripMenuItem.Name = "修身模式BToolStripMenuItem";
            this.修身模式BToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.修身模式BToolStripMenuItem.Text = "修身模式(&B)";
            this.修身模式BToolStripMenuItem.Click += new System.EventHandler(this.修身模式BToolStripMenuItem_Click);
            // 
            // picMini
            // 
            this.picMini.BackColor = System.Drawing.Color.Transparent;
            this.picMini.Image = global::fendano.Properties.Resources.Mini;
            this.picMini.Location = new System.Drawing.Point(109, 6);
            this.picMini.Name = "picMini";
            this.picMini.Size = new System.Drawing.Size(24, 25);
            this.picMini.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picMini.TabIndex = 14;
            this.picMini.TabStop = false;
            this.toolTip1.SetToolTip(this.picMini, "最小化");
            this.picMini.Click += new System.EventHandler(this.picMini_Click);
            this.picMini.MouseEnter += new System.EventHandler(this.picMini_MouseEnter);
            this.picMini.MouseLeave += new System.EventHandler(this.picMini_MouseLeave);
            // 
            // picHome
            // 
            this.picHome.BackColor = System.Drawing.Color.Transparent;
            this.picHome.Image = global::fendano.Properties.Resources._01;
            this.picHome.Location = new System.Drawing.Point(36, 6);
            this.picHome.Name = "picHome";
            this.picHome.Size = new System.Drawing.Size(24, 25);
            this.picHome.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHome.TabIndex = 7;
            this.picHome.TabStop = false;
            this.picHome.Click += new System.EventHandler(this.picHome_Click);
            this.picHome.MouseEnter += new System.EventHandler(this.picHome_MouseEnter);
            this.picHome.MouseLeave += new System.EventHandler(this.picHome_MouseLeave);
            // 
            // CheckProxyTimer
            // 
            this.CheckProxyTimer.Interval = 5000;
            this.CheckProxyTimer.Tick += new System.EventHandler(this.CheckProxyTimer_Tick);
            // 
            // AutoUpJSTimer
            // 
            this.AutoUpJSTimer.Interval = 600000;
            this.AutoUpJSTimer.Tick += new System.EventHandler(this.AutoUpJSTimer_Tick);
            // 
            // DelayTimer
            // 
            this.DelayTimer.Interval = 500;
            this.DelayTimer.Tick += new System.EventHandler(this.DelayTimer_Tick);
            // 
            // webBrowser1
            // 
            this.webBrowser1.AllowWebBrowserDrop = false;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(339, 400);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(502, 190);
            this.webBrowser1.TabIndex = 1;
            this.webBrowser1.Url = new System.Uri("", System.UriKind.Relative);
            this.webBrowser1.Visible = false;
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            // 
            // panelNavigate
            // 
            this.panelNavigate.BackColor = System.Drawing.Color.FromArgb(35, 174, 57);
            this.panelNavigate.Controls.Add(this.panelKidsButton);
            this.panelNavigate.Controls.Add(this.picTitle);
            this.panelNavigate.Controls.Add(this.panel2);
            this.panelNavigate.Controls.Add(this.pictureBox1);
            this.panelNavigate.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNavigate.Location = new System.Drawing.Point(1, 1);
            this.panelNavigate.Name = "panelNavigate";
            this.panelNavigate.Size = new System.Drawing.Size(898, 47);
            this.panelNavigate.TabIndex = 0;
            this.panelNavigate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmMain_MouseDown);
            // 
            // panelKidsButton
            // 
            this.panelKidsButton.BackgroundImage = global::fendano.Properties.Resources.KidsBg;
            this.panelKidsButton.Controls.Add(this.picKidsMini);
            this.panelKidsButton.Controls.Add(this.picKidsClose);
            this.panelKidsButton.Location = new System.Drawing.Point(653, 4);
            this.panelKidsButton.Name = "panelKidsButton";
            this.panelKidsButton.Size = new System.Drawing.Size(58, 28);
            this.panelKidsButton.TabIndex = 19;
            this.panelKidsButton.Visible = false;
            // 
            // picKidsMini
            // 
            this.picKidsMini.BackColor = System.Drawing.Color.Transparent;
            this.picKidsMini.Image = global::fendano.Properties.Resources.KidsMini;
            this.picKidsMini.Location = new System.Drawing.Point(9, 7);
            this.picKidsMini.Name = "picKidsMini";
            this.picKidsMini.Size = new System.Drawing.Size(19, 14);
            this.picKidsMini.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picKidsMini.TabIndex = 16;
            this.picKidsMini.TabStop = false;
            this.toolTip1.SetToolTip(this.picKidsMini, "最小化");
            this.picKidsMini.Click += new System.EventHandler(this.picMini_Click);
            this.picKidsMini.MouseEnter += new System.EventHandler(this.picKidsMini_MouseEnter);
            this.picKidsMini.MouseLeave += new System.EventHandler(this.picKidsMini_MouseLeave);
            // 
            // picKidsClose
            // 
            this.picKidsClose.BackColor = System.Drawing.Color.Transparent;
            this.picKidsClose.Image = global::fendano.Properties.Resources.KidsClose;
            this.picKidsClose.Location = new System.Drawing.Point(33, 7);
            this.picKidsClose.Name = "picKidsClose";
            this.picKidsClose.Size = new System.Drawing.Size(16, 16);
            this.picKidsClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picKidsClose.TabIndex = 15;
            this.picKidsClose.TabStop = false;
            this.toolTip1.SetToolTip(this.picKidsClose, "关闭");
            this.picKidsClose.Click += new System.EventHandler(this.picClose_Click);
            this.picKidsClose.MouseEnter += new System.EventHandler(this.picKidsClose_MouseEnter);
            this.picKidsClose.MouseLeave += new System.EventHandler(this.picKidsClose_MouseLeave);
            // 
            // picTitle
            // 
            this.picTitle.Image = global::fendano.Properties.Resources.文字;
            this.picTitle.Location = new System.Drawing.Point(54, 10);
            this.picTitle.Name = "picTitle";
            this.picTitle.Size = new System.Drawing.Size(293, 29);
            this.picTitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picTitle.TabIndex = 18;
            this.picTitle.TabStop = false;
            this.picTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmMain_MouseDown);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.picXL);
            this.panel2.Controls.Add(this.picLock);
            this.panel2.Controls.Add(this.picMini);
            this.panel2.Controls.Add(this.picClose);
            this.panel2.Controls.Add(this.picHome);
            this.panel2.Controls.Add(this.picSet);
            this.panel2.Location = new System.Drawing.Point(734, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(161, 35);
            this.panel2.TabIndex = 17;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(36, 36);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox1, "反黄之盾");
            // 
            // timerClearURL
            // 
            this.timerClearURL.Tick += new System.EventHandler(this.timerClearURL_Tick);
            // 
            // panelMain
            // 
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(1, 48);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(898, 551);
            this.panelMain.TabIndex = 2;
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 200;
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.OwnerDraw = true;
            this.toolTip1.ReshowDelay = 100;
            // 
            // FrmMain
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.panelNavigate);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "反黄之盾";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmMain_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmMain_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picXL)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picMini)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHome)).EndInit();
            this.panelNavigate.ResumeLayout(false);
            this.panelNavigate.PerformLayout();
            this.panelKidsButton.ResumeLayout(false);
            this.panelKidsButton.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picKidsMini)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picKidsClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Tray icon whose right-click menu is contextMenuStrip1. Its Visible state follows
        /// Config.ShowNotifyIcon and chkShowNotifyIcon.
        /// </summary>
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.PictureBox picClose;
        private System.Windows.Forms.PictureBox picSet;
        private fendano.MyControl.TooltipEx toolTip1;
        private System.Windows.Forms.PictureBox picHome;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// Tray item whose text, image and enabled state are refreshed each time the tray menu
        /// opens.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem btnPause;
        private System.Windows.Forms.ToolStripMenuItem 软件设置SToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打开软件界面OToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 软件官网WToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 退出XToolStripMenuItem;
        /// <summary>
        /// Started only in DelayTimer_Tick, after the proxy itself.
        /// </summary>
        private System.Windows.Forms.Timer CheckProxyTimer;
        private System.Windows.Forms.Timer AutoUpJSTimer;
        private System.Windows.Forms.PictureBox picLock;
        private System.Windows.Forms.PictureBox picXL;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem 戒色模式JToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修身模式BToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 普通模式PToolStripMenuItem;
        /// <summary>
        /// 500 ms one-shot timer started in FrmMain_Load.
        /// </summary>
        private System.Windows.Forms.Timer DelayTimer;
        /// <summary>
        /// Never shown. It only loads Config.TotalUrl.
        /// </summary>
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.PictureBox picMini;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        /// <summary>
        /// Header docked to the top. A MouseDown on it drags the window.
        /// </summary>
        private System.Windows.Forms.Panel panelNavigate;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Timer timerClearURL;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Fills the area below the header and hosts the five panels.
        /// </summary>
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.ToolStripMenuItem 模式ToolStripMenuItem;
        /// <summary>
        /// The tray mode items mirror contextMenuStrip2's items, use the same click handlers, and
        /// have their checks kept in step by ChangeMode.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tray普通模式ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tray戒色模式ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tray修身模式ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清除IE缓存CToolStripMenuItem;
        private System.Windows.Forms.PictureBox picTitle;
        /// <summary>
        /// Kids minimize and close buttons. They are visible only in the kids 戒色模式 header.
        /// </summary>
        private System.Windows.Forms.Panel panelKidsButton;
        private System.Windows.Forms.PictureBox picKidsMini;
        private System.Windows.Forms.PictureBox picKidsClose;
    }
}
