/*
 * Builds the settings panel. Buttons on the left MyPanel switch between pages that are stacked on
 * the right, and every page reads from and writes to fendano.Config. Check boxes and the black and
 * white address lists store each change at once. Mode, list and word changes, and an update check,
 * each end with ScriptInjector.GenerateJS, so the generated script follows the stored settings.
 * Keyword edits are only marked as unsaved and are stored by 保存 or by Save. The static members
 * react to a finished update download and run the uninstall steps.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using fendano.MyControl;

namespace fendano.Tools
{
    /// <summary>
    /// 软件设置: MyPanel at the left, the page of the clicked button at the right.
    /// </summary>
    public partial class SetPanel : UserControl
    {
        /// <summary>
        /// LoadSettings looks up a label here for every value of Modes, so a Modes value with no
        /// entry throws KeyNotFoundException while the panel is being built.
        /// </summary>
        private static readonly Dictionary<Modes, string> ModeNames = new Dictionary<Modes, string>
        {
            { Modes.article_mode, "文章过滤" },
            { Modes.quan_min_fan_huang, "全民反黄" },
            { Modes.jiese_tips_mode, "戒贴模式" },
            { Modes.tieba_head_mode, "贴吧大头过滤模式" },
            { Modes.tieba_thum_mode, "贴吧缩略图过滤" },
            { Modes.sina_blog_mode, "新浪博客模式" },
            { Modes.strengthen_mode, "加强过滤" },
            { Modes.article_comment_mode, "回帖 回复过滤模式" },
            { Modes.baidu_right, "百度右侧广告塞" },
            { Modes.xiushen_tips_mode, "修身规则" },
            { Modes.se_strict_mode, "颜色过滤严格模式" },
            { Modes.Auto_xiushen_tips_mode, "修身模式自动显示修身提示" },
            { Modes.NoPicture, "不显示网页图片" },
            { Modes.Only_White, "只允许访问白名单网站" },
            { Modes.WordStrictMode, "含有敏感词的网页整页拦截" },
            { Modes.SKCalendar, "启动时显示寿康日历" },
            { Modes.jiese_SKCalendar, "戒色模式显示寿康日历" },
        };

        /// <summary>
        /// The id of the program's hot key, which FrmMain unregisters on close.
        /// </summary>
        public readonly int HotKeyNumber = 0x3F01;

        /// <summary>
        /// Maps each MyPanel button to the page it shows. All pages are docked Fill on top of each
        /// other, so showing one means bringing it to the front.
        /// </summary>
        private Dictionary<Control, Control> pages;
        /// <summary>
        /// True after any edit of txtWord since the words were last loaded or stored.
        /// </summary>
        private bool wordChanged;

        /// <summary>
        /// The handler is static and is attached in the static constructor, so it is attached once
        /// per program run, however many panels are created.
        /// </summary>
        static SetPanel()
        {
            SoftUpdate.client.DownloadFileCompleted += UpdateDownloaded;
        }

        public SetPanel()
        {
            InitializeComponent();
            pages = new Dictionary<Control, Control>
            {
                { myPanel1.btnSet, pnlSet }, { myPanel1.btnFilter, pnlFilter }, { myPanel1.btnList, pnlList },
                { myPanel1.btnWord, pnlWord }, { myPanel1.btnTools, toolsPanel1 },
                { myPanel1.btnSysUpdate, pnlUpdate }, { myPanel1.btnAbout, pnlAbout },
            };
            // Every button shares one handler, which finds its page through the pages map.
            foreach (Control button in pages.Keys)
                button.Click += ShowPage;
            LoadSettings();
            // These are subscribed after LoadSettings filled the lists, so the initial Add calls
            // cannot run SaveLists.
            urlBlack.ChangedEvent += SaveLists;
            urlWhite.ChangedEvent += SaveLists;
            // The panel opens on the settings page, with its button shown as selected.
            myPanel1.btnSet.Checked = true;
            pnlSet.BringToFront();
        }

        private void LoadSettings()
        {
            chkShowNotifyIcon.Checked = fendano.Config.ShowNotifyIcon;
            chkMainCloseButton.Checked = fendano.Config.MainCloseButton;
            chkAutoStart.Checked = fendano.Config.GetAutoStart();
            // One check box is built per Modes value, and its Tag carries the mode so
            // chkMode_CheckedChanged knows which setting to store.
            foreach (Modes mode in Enum.GetValues(typeof(Modes)))
            {
                CheckBoxEx chk = new CheckBoxEx();
                chk.Text = ModeNames[mode];
                chk.Tag = mode;
                chk.BackColor = System.Drawing.Color.White;
                chk.Size = new System.Drawing.Size(320, 24);
                chk.Checked = fendano.Config.GetMode(mode);
                // This is subscribed after Checked is set, so showing the stored value cannot run
                // chkMode_CheckedChanged.
                chk.CheckedChanged += chkMode_CheckedChanged;
                flowFilter.Controls.Add(chk);
            }
            foreach (string url in Lines(fendano.Config.black))
                urlBlack.Add(url);
            foreach (string url in Lines(fendano.Config.white))
                urlWhite.Add(url);
            txtWord.Text = fendano.Config.word;
            // Assigning Text can raise TextChanged, which sets the flag. Clearing it here means
            // only the user's own edits count as unsaved.
            wordChanged = false;
            lblAbout.Text = string.Format("{0}\r\n\r\n版本：{1}\r\n\r\n官方网站：{2}", fendano.Config.AppName, Application.ProductVersion, fendano.Config.WebSite);
        }

        private void ShowPage(object sender, EventArgs e)
        {
            Control page = pages[(Control)sender];
            // The version and update time are read from the update file each time the page opens,
            // so they show the state after any update.
            if (page == pnlUpdate)
            {
                lblVersion.Text = string.Format("当前版本：{0}\r\n更新时间：{1}",
                    INI.ReadIni("UpdateInfo", "Version", SoftUpdate.UpdateFileName),
                    INI.ReadIni("UpdateInfo", "UpdateTime", SoftUpdate.UpdateFileName));
            }
            page.BringToFront();
        }

        private static string[] Lines(string text)
        {
            // Only CRLF separates entries, and empty entries are dropped. For example,
            // "a\r\n\r\nb\r\n" gives ["a", "b"]. A lone "\n" stays inside an entry.
            return text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        }

        private void chkShowNotifyIcon_CheckedChanged(object sender, EventArgs e)
        {
            fendano.Config.ShowNotifyIcon = chkShowNotifyIcon.Checked;
        }

        private void chkMainCloseButton_CheckedChanged(object sender, EventArgs e)
        {
            fendano.Config.MainCloseButton = chkMainCloseButton.Checked;
        }

        private void chkAutoStart_CheckedChanged(object sender, EventArgs e)
        {
            fendano.Config.SetAutoStart(chkAutoStart.Checked);
        }

        private void chkMode_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxEx chk = (CheckBoxEx)sender;
            fendano.Config.SetMode((Modes)chk.Tag, chk.Checked);
            // The script is regenerated at once so the filter follows the new mode.
            ScriptInjector.GenerateJS();
        }

        private void btnAddBlack_Click(object sender, EventArgs e)
        {
            AddUrl(txtBlack, urlBlack);
        }

        private void btnAddWhite_Click(object sender, EventArgs e)
        {
            AddUrl(txtWhite, urlWhite);
        }

        private void AddUrl(TextBox box, UrlPanel list)
        {
            string url = box.Text.Trim();
            // The input is trimmed first, so input made only of spaces counts as empty.
            if (url == "")
            {
                MessageBox.Show("请输入网址！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            list.Add(url);
            box.Text = "";
            // Both lists are stored, not just the one that changed, because SaveLists writes them
            // together.
            SaveLists();
        }

        /// <summary>
        /// Stores both address lists (after an add, a delete or a clear) and lets the filter follow.
        /// </summary>
        private void SaveLists()
        {
            fendano.Config.black = JoinItems(urlBlack);
            fendano.Config.white = JoinItems(urlWhite);
            ScriptInjector.GenerateJS();
        }

        private static string JoinItems(UrlPanel list)
        {
            StringBuilder sb = new StringBuilder();
            // Each item is followed by CRLF. For example, items a and b give "a\r\nb\r\n", which
            // Lines splits back into the same two items.
            foreach (ListViewItem item in list.Items)
                sb.AppendFormat("{0}\r\n", item.Text);
            return sb.ToString();
        }

        private void txtWord_TextChanged(object sender, EventArgs e)
        {
            // Only the flag is set here. The words reach Config only through btnSaveWord_Click,
            // either directly or through Save.
            wordChanged = true;
        }

        private void btnSaveWord_Click(object sender, EventArgs e)
        {
            fendano.Config.word = txtWord.Text;
            wordChanged = false;
            ScriptInjector.GenerateJS();
        }

        /// <summary>
        /// Stores what is still unsaved: the words.
        /// </summary>
        public void Save()
        {
            // Check boxes and lists are stored as they change, so the unsaved words are the only
            // thing left to store here.
            if (wordChanged)
                btnSaveWord_Click(this, EventArgs.Empty);
        }

        private void btnCheckUpdate_Click(object sender, EventArgs e)
        {
            // Both checks run on the UI thread and the panel waits for them, so the wait cursor
            // shows that the panel is busy.
            Cursor = Cursors.WaitCursor;
            Upgrade.CheckUpgrade();
            SoftUpdate.UpdateInfo info = SoftUpdate.CheckUpdate();
            lblServer.Text = string.Format("最新版本：{0}\r\n{1}", info.Version, info.UpdateDescription);
            // 立即更新 appears only when the check finds that an update is needed.
            btnStartUpdate.Visible = SoftUpdate.NeedUpdate;
            ScriptInjector.GenerateJS();
            Cursor = Cursors.Default;
        }

        private void btnStartUpdate_Click(object sender, EventArgs e)
        {
            SoftUpdate.StartUpdate();
        }

        /// <summary>
        /// The end of 立即更新's download: starts the downloaded update program, or shows why the
        /// download failed.
        /// </summary>
        private static void UpdateDownloaded(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
                MessageBox.Show(e.Error.Message);
            else
                Process.Start(SoftUpdate.App);
        }

        /// <summary>
        /// Program's "u" switch: tells the running instance to exit, removes the autostart entry and
        /// starts the original uninstall command that Config.ChangeUnInstall kept.
        /// </summary>
        public static void UnInstall()
        {
            // An empty StartPort means no port is stored. Otherwise "Exit" is sent once over UDP
            // to that port on the loopback address, and no reply is awaited.
            string port = fendano.Config.GetKeyValue("StartPort");
            if (port != "")
            {
                using (UdpClient client = new UdpClient())
                {
                    byte[] bytes = Encoding.Default.GetBytes("Exit");
                    client.Send(bytes, bytes.Length, new IPEndPoint(IPAddress.Loopback, int.Parse(port)));
                }
            }
            // The autostart entry is only removed if it is set.
            if (fendano.Config.GetAutoStart())
                fendano.Config.SetAutoStart(false);
            string command = fendano.Config.GetKeyValue("UnInstall").Trim();
            if (command == "")
                return;
            // The command is the program, quoted or up to the first space, and its arguments.
            int end = command.StartsWith("\"") ? command.IndexOf('"', 1) : command.IndexOf(' ');
            // For "\"a b.exe\" /S", end is 8, the closing quote, which gives the program "a b.exe"
            // and the arguments "/S". For "u.exe /S", end is 5, the space. With no space, or with
            // an opening quote that is never closed, end is -1 and the whole command, without its
            // quotes, is started with no arguments.
            if (end == -1)
                Process.Start(command.Trim('"'));
            else
                Process.Start(command.Substring(0, end).Trim('"'), command.Substring(end + 1).Trim());
        }
    }
}
