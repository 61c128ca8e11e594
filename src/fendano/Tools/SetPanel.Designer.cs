namespace fendano.Tools
{
    partial class SetPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.myPanel1 = new fendano.MyPanel();
            this.pnlSet = new System.Windows.Forms.Panel();
            this.pnlFilter = new System.Windows.Forms.Panel();
            this.pnlList = new System.Windows.Forms.Panel();
            this.pnlWord = new System.Windows.Forms.Panel();
            this.pnlUpdate = new System.Windows.Forms.Panel();
            this.pnlAbout = new System.Windows.Forms.Panel();
            this.toolsPanel1 = new fendano.ToolsPanel();
            this.chkShowNotifyIcon = new fendano.MyControl.CheckBoxEx();
            this.chkMainCloseButton = new fendano.MyControl.CheckBoxEx();
            this.chkAutoStart = new fendano.MyControl.CheckBoxEx();
            this.flowFilter = new System.Windows.Forms.FlowLayoutPanel();
            this.lblBlack = new fendano.MyControl.Line();
            this.txtBlack = new fendano.MyControl.TextBoxEx();
            this.btnAddBlack = new fendano.MyControl.ButtonEx();
            this.urlBlack = new fendano.MyControl.UrlPanel();
            this.lblWhite = new fendano.MyControl.Line();
            this.txtWhite = new fendano.MyControl.TextBoxEx();
            this.btnAddWhite = new fendano.MyControl.ButtonEx();
            this.urlWhite = new fendano.MyControl.UrlPanel();
            this.lblWord = new fendano.MyControl.Line();
            this.txtWord = new fendano.MyControl.TextBoxEx();
            this.btnSaveWord = new fendano.MyControl.ButtonEx();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnCheckUpdate = new fendano.MyControl.ButtonEx();
            this.lblServer = new System.Windows.Forms.Label();
            this.btnStartUpdate = new fendano.MyControl.ButtonEx();
            this.lblAbout = new System.Windows.Forms.Label();
            this.pnlSet.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            this.pnlList.SuspendLayout();
            this.pnlWord.SuspendLayout();
            this.pnlUpdate.SuspendLayout();
            this.pnlAbout.SuspendLayout();
            this.flowFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // myPanel1
            // 
            this.myPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.myPanel1.Location = new System.Drawing.Point(0, 0);
            this.myPanel1.Size = new System.Drawing.Size(194, 551);
            this.myPanel1.Name = "myPanel1";
            this.myPanel1.TabIndex = 0;
            // 
            // pnlSet
            // 
            this.pnlSet.Controls.Add(this.chkShowNotifyIcon);
            this.pnlSet.Controls.Add(this.chkMainCloseButton);
            this.pnlSet.Controls.Add(this.chkAutoStart);
            this.pnlSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSet.Padding = new System.Windows.Forms.Padding(20);
            this.pnlSet.Name = "pnlSet";
            this.pnlSet.TabIndex = 1;
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.flowFilter);
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilter.Padding = new System.Windows.Forms.Padding(20);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.TabIndex = 2;
            // 
            // pnlList
            // 
            this.pnlList.Controls.Add(this.lblBlack);
            this.pnlList.Controls.Add(this.txtBlack);
            this.pnlList.Controls.Add(this.btnAddBlack);
            this.pnlList.Controls.Add(this.urlBlack);
            this.pnlList.Controls.Add(this.lblWhite);
            this.pnlList.Controls.Add(this.txtWhite);
            this.pnlList.Controls.Add(this.btnAddWhite);
            this.pnlList.Controls.Add(this.urlWhite);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Padding = new System.Windows.Forms.Padding(20);
            this.pnlList.Name = "pnlList";
            this.pnlList.TabIndex = 3;
            // 
            // pnlWord
            // 
            this.pnlWord.Controls.Add(this.lblWord);
            this.pnlWord.Controls.Add(this.txtWord);
            this.pnlWord.Controls.Add(this.btnSaveWord);
            this.pnlWord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWord.Padding = new System.Windows.Forms.Padding(20);
            this.pnlWord.Name = "pnlWord";
            this.pnlWord.TabIndex = 4;
            // 
            // pnlUpdate
            // 
            this.pnlUpdate.Controls.Add(this.lblVersion);
            this.pnlUpdate.Controls.Add(this.btnCheckUpdate);
            this.pnlUpdate.Controls.Add(this.lblServer);
            this.pnlUpdate.Controls.Add(this.btnStartUpdate);
            this.pnlUpdate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUpdate.Padding = new System.Windows.Forms.Padding(20);
            this.pnlUpdate.Name = "pnlUpdate";
            this.pnlUpdate.TabIndex = 5;
            // 
            // pnlAbout
            // 
            this.pnlAbout.Controls.Add(this.lblAbout);
            this.pnlAbout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAbout.Padding = new System.Windows.Forms.Padding(20);
            this.pnlAbout.Name = "pnlAbout";
            this.pnlAbout.TabIndex = 6;
            // 
            // toolsPanel1
            // 
            this.toolsPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolsPanel1.Name = "toolsPanel1";
            this.toolsPanel1.TabIndex = 7;
            // 
            // chkShowNotifyIcon
            // 
            this.chkShowNotifyIcon.BackColor = System.Drawing.Color.White;
            this.chkShowNotifyIcon.Location = new System.Drawing.Point(30, 30);
            this.chkShowNotifyIcon.Size = new System.Drawing.Size(300, 24);
            this.chkShowNotifyIcon.Text = "显示托盘图标";
            this.chkShowNotifyIcon.Name = "chkShowNotifyIcon";
            this.chkShowNotifyIcon.TabIndex = 0;
            this.chkShowNotifyIcon.CheckedChanged += new System.EventHandler(this.chkShowNotifyIcon_CheckedChanged);
            // 
            // chkMainCloseButton
            // 
            this.chkMainCloseButton.BackColor = System.Drawing.Color.White;
            this.chkMainCloseButton.Location = new System.Drawing.Point(30, 64);
            this.chkMainCloseButton.Size = new System.Drawing.Size(300, 24);
            this.chkMainCloseButton.Text = "点击关闭按钮退出程序";
            this.chkMainCloseButton.Name = "chkMainCloseButton";
            this.chkMainCloseButton.TabIndex = 1;
            this.chkMainCloseButton.CheckedChanged += new System.EventHandler(this.chkMainCloseButton_CheckedChanged);
            // 
            // chkAutoStart
            // 
            this.chkAutoStart.BackColor = System.Drawing.Color.White;
            this.chkAutoStart.Location = new System.Drawing.Point(30, 98);
            this.chkAutoStart.Size = new System.Drawing.Size(300, 24);
            this.chkAutoStart.Text = "开机自动启动";
            this.chkAutoStart.Name = "chkAutoStart";
            this.chkAutoStart.TabIndex = 2;
            this.chkAutoStart.CheckedChanged += new System.EventHandler(this.chkAutoStart_CheckedChanged);
            // 
            // flowFilter
            // 
            this.flowFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowFilter.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowFilter.Name = "flowFilter";
            this.flowFilter.TabIndex = 0;
            // 
            // lblBlack
            // 
            this.lblBlack.Location = new System.Drawing.Point(15, 15);
            this.lblBlack.Size = new System.Drawing.Size(280, 17);
            this.lblBlack.Text = "黑名单";
            this.lblBlack.Name = "lblBlack";
            this.lblBlack.TabIndex = 0;
            // 
            // txtBlack
            // 
            this.txtBlack.Location = new System.Drawing.Point(15, 40);
            this.txtBlack.Size = new System.Drawing.Size(205, 21);
            this.txtBlack.Name = "txtBlack";
            this.txtBlack.TabIndex = 1;
            // 
            // btnAddBlack
            // 
            this.btnAddBlack.Location = new System.Drawing.Point(226, 37);
            this.btnAddBlack.Size = new System.Drawing.Size(69, 26);
            this.btnAddBlack.Text = "添加";
            this.btnAddBlack.Name = "btnAddBlack";
            this.btnAddBlack.Pressed = false;
            this.btnAddBlack.TabIndex = 2;
            this.btnAddBlack.Click += new System.EventHandler(this.btnAddBlack_Click);
            // 
            // urlBlack
            // 
            this.urlBlack.Location = new System.Drawing.Point(15, 70);
            this.urlBlack.Size = new System.Drawing.Size(280, 380);
            this.urlBlack.Name = "urlBlack";
            this.urlBlack.TabIndex = 3;
            // 
            // lblWhite
            // 
            this.lblWhite.Location = new System.Drawing.Point(305, 15);
            this.lblWhite.Size = new System.Drawing.Size(280, 17);
            this.lblWhite.Text = "白名单";
            this.lblWhite.Name = "lblWhite";
            this.lblWhite.TabIndex = 4;
            // 
            // txtWhite
            // 
            this.txtWhite.Location = new System.Drawing.Point(305, 40);
            this.txtWhite.Size = new System.Drawing.Size(205, 21);
            this.txtWhite.Name = "txtWhite";
            this.txtWhite.TabIndex = 5;
            // 
            // btnAddWhite
            // 
            this.btnAddWhite.Location = new System.Drawing.Point(516, 37);
            this.btnAddWhite.Size = new System.Drawing.Size(69, 26);
            this.btnAddWhite.Text = "添加";
            this.btnAddWhite.Name = "btnAddWhite";
            this.btnAddWhite.Pressed = false;
            this.btnAddWhite.TabIndex = 6;
            this.btnAddWhite.Click += new System.EventHandler(this.btnAddWhite_Click);
            // 
            // urlWhite
            // 
            this.urlWhite.Location = new System.Drawing.Point(305, 70);
            this.urlWhite.Size = new System.Drawing.Size(280, 380);
            this.urlWhite.Name = "urlWhite";
            this.urlWhite.TabIndex = 7;
            // 
            // lblWord
            // 
            this.lblWord.Location = new System.Drawing.Point(20, 15);
            this.lblWord.Size = new System.Drawing.Size(560, 17);
            this.lblWord.Text = "关键字词（每行一个）";
            this.lblWord.Name = "lblWord";
            this.lblWord.TabIndex = 0;
            // 
            // txtWord
            // 
            this.txtWord.Location = new System.Drawing.Point(20, 40);
            this.txtWord.Size = new System.Drawing.Size(560, 370);
            this.txtWord.Multiline = true;
            this.txtWord.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtWord.Name = "txtWord";
            this.txtWord.TabIndex = 1;
            this.txtWord.TextChanged += new System.EventHandler(this.txtWord_TextChanged);
            // 
            // btnSaveWord
            // 
            this.btnSaveWord.Location = new System.Drawing.Point(500, 420);
            this.btnSaveWord.Size = new System.Drawing.Size(80, 28);
            this.btnSaveWord.Text = "保存";
            this.btnSaveWord.Name = "btnSaveWord";
            this.btnSaveWord.Pressed = false;
            this.btnSaveWord.TabIndex = 2;
            this.btnSaveWord.Click += new System.EventHandler(this.btnSaveWord_Click);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(30, 30);
            this.lblVersion.Size = new System.Drawing.Size(540, 40);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.TabIndex = 0;
            // 
            // btnCheckUpdate
            // 
            this.btnCheckUpdate.Location = new System.Drawing.Point(30, 80);
            this.btnCheckUpdate.Size = new System.Drawing.Size(100, 30);
            this.btnCheckUpdate.Text = "检查更新";
            this.btnCheckUpdate.Name = "btnCheckUpdate";
            this.btnCheckUpdate.Pressed = false;
            this.btnCheckUpdate.TabIndex = 1;
            this.btnCheckUpdate.Click += new System.EventHandler(this.btnCheckUpdate_Click);
            // 
            // lblServer
            // 
            this.lblServer.Location = new System.Drawing.Point(30, 125);
            this.lblServer.Size = new System.Drawing.Size(540, 80);
            this.lblServer.Name = "lblServer";
            this.lblServer.TabIndex = 2;
            // 
            // btnStartUpdate
            // 
            this.btnStartUpdate.Location = new System.Drawing.Point(30, 210);
            this.btnStartUpdate.Size = new System.Drawing.Size(100, 30);
            this.btnStartUpdate.Text = "立即更新";
            this.btnStartUpdate.Visible = false;
            this.btnStartUpdate.Name = "btnStartUpdate";
            this.btnStartUpdate.Pressed = false;
            this.btnStartUpdate.TabIndex = 3;
            this.btnStartUpdate.Click += new System.EventHandler(this.btnStartUpdate_Click);
            // 
            // lblAbout
            // 
            this.lblAbout.Location = new System.Drawing.Point(30, 30);
            this.lblAbout.Size = new System.Drawing.Size(540, 120);
            this.lblAbout.Name = "lblAbout";
            this.lblAbout.TabIndex = 0;
            // 
            // SetPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.toolsPanel1);
            this.Controls.Add(this.pnlAbout);
            this.Controls.Add(this.pnlUpdate);
            this.Controls.Add(this.pnlWord);
            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.pnlFilter);
            this.Controls.Add(this.pnlSet);
            this.Controls.Add(this.myPanel1);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "SetPanel";
            this.Size = new System.Drawing.Size(898, 551);
            this.pnlSet.ResumeLayout(false);
            this.pnlSet.PerformLayout();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.pnlList.ResumeLayout(false);
            this.pnlList.PerformLayout();
            this.pnlWord.ResumeLayout(false);
            this.pnlWord.PerformLayout();
            this.pnlUpdate.ResumeLayout(false);
            this.pnlUpdate.PerformLayout();
            this.pnlAbout.ResumeLayout(false);
            this.pnlAbout.PerformLayout();
            this.flowFilter.ResumeLayout(false);
            this.flowFilter.PerformLayout();
            this.ResumeLayout(false);
        }

        private fendano.MyPanel myPanel1;
        private System.Windows.Forms.Panel pnlSet;
        private System.Windows.Forms.Panel pnlFilter;
        private System.Windows.Forms.Panel pnlList;
        private System.Windows.Forms.Panel pnlWord;
        private System.Windows.Forms.Panel pnlUpdate;
        private System.Windows.Forms.Panel pnlAbout;
        private fendano.ToolsPanel toolsPanel1;
        public fendano.MyControl.CheckBoxEx chkShowNotifyIcon;
        private fendano.MyControl.CheckBoxEx chkMainCloseButton;
        private fendano.MyControl.CheckBoxEx chkAutoStart;
        private System.Windows.Forms.FlowLayoutPanel flowFilter;
        private fendano.MyControl.Line lblBlack;
        private fendano.MyControl.TextBoxEx txtBlack;
        private fendano.MyControl.ButtonEx btnAddBlack;
        private fendano.MyControl.UrlPanel urlBlack;
        private fendano.MyControl.Line lblWhite;
        private fendano.MyControl.TextBoxEx txtWhite;
        private fendano.MyControl.ButtonEx btnAddWhite;
        private fendano.MyControl.UrlPanel urlWhite;
        private fendano.MyControl.Line lblWord;
        private fendano.MyControl.TextBoxEx txtWord;
        private fendano.MyControl.ButtonEx btnSaveWord;
        private System.Windows.Forms.Label lblVersion;
        private fendano.MyControl.ButtonEx btnCheckUpdate;
        private System.Windows.Forms.Label lblServer;
        private fendano.MyControl.ButtonEx btnStartUpdate;
        private System.Windows.Forms.Label lblAbout;
    }
}
