namespace fendano
{
    partial class MyPanel
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAbout = new fendano.MyControl.PanelButton();
            this.btnSysUpdate = new fendano.MyControl.PanelButton();
            this.btnTools = new fendano.MyControl.PanelButton();
            this.btnWord = new fendano.MyControl.PanelButton();
            this.btnList = new fendano.MyControl.PanelButton();
            this.btnFilter = new fendano.MyControl.PanelButton();
            this.btnSet = new fendano.MyControl.PanelButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Dock = System.Windows.Forms.DockStyle.Right;
            this.label1.Location = new System.Drawing.Point(192, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(2, 520);
            this.label1.TabIndex = 21;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAbout);
            this.panel1.Controls.Add(this.btnSysUpdate);
            this.panel1.Controls.Add(this.btnTools);
            this.panel1.Controls.Add(this.btnWord);
            this.panel1.Controls.Add(this.btnList);
            this.panel1.Controls.Add(this.btnFilter);
            this.panel1.Controls.Add(this.btnSet);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.panel1.Size = new System.Drawing.Size(192, 520);
            this.panel1.TabIndex = 22;
            // 
            // btnAbout
            // 
            this.btnAbout.Checked = false;
            this.btnAbout.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAbout.Location = new System.Drawing.Point(0, 151);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(192, 30);
            this.btnAbout.TabIndex = 28;
            this.btnAbout.Text = "关于我们";
            this.btnAbout.UseVisualStyleBackColor = true;
            // 
            // btnSysUpdate
            // 
            this.btnSysUpdate.Checked = false;
            this.btnSysUpdate.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSysUpdate.Location = new System.Drawing.Point(0, 121);
            this.btnSysUpdate.Name = "btnSysUpdate";
            this.btnSysUpdate.Size = new System.Drawing.Size(192, 30);
            this.btnSysUpdate.TabIndex = 33;
            this.btnSysUpdate.Text = "系统更新";
            this.btnSysUpdate.UseVisualStyleBackColor = true;
            // 
            // btnTools
            // 
            this.btnTools.Checked = false;
            this.btnTools.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnTools.Location = new System.Drawing.Point(0, 121);
            this.btnTools.Name = "btnTools";
            this.btnTools.Size = new System.Drawing.Size(192, 30);
            this.btnTools.TabIndex = 34;
            this.btnTools.Text = "功能大全";
            this.btnTools.UseVisualStyleBackColor = true;
            // 
            // btnWord
            // 
            this.btnWord.Checked = false;
            this.btnWord.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnWord.Location = new System.Drawing.Point(0, 91);
            this.btnWord.Name = "btnWord";
            this.btnWord.Size = new System.Drawing.Size(192, 30);
            this.btnWord.TabIndex = 29;
            this.btnWord.Text = "关键字词";
            this.btnWord.UseVisualStyleBackColor = true;
            // 
            // btnList
            // 
            this.btnList.Checked = false;
            this.btnList.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnList.Location = new System.Drawing.Point(0, 61);
            this.btnList.Name = "btnList";
            this.btnList.Size = new System.Drawing.Size(192, 30);
            this.btnList.TabIndex = 32;
            this.btnList.Text = "黑白名单";
            this.btnList.UseVisualStyleBackColor = true;
            // 
            // btnFilter
            // 
            this.btnFilter.Checked = false;
            this.btnFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnFilter.Location = new System.Drawing.Point(0, 31);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(192, 30);
            this.btnFilter.TabIndex = 30;
            this.btnFilter.Text = "过滤设置";
            this.btnFilter.UseVisualStyleBackColor = true;
            // 
            // btnSet
            // 
            this.btnSet.Checked = false;
            this.btnSet.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSet.Location = new System.Drawing.Point(0, 1);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(192, 30);
            this.btnSet.TabIndex = 31;
            this.btnSet.Text = "基本设置";
            this.btnSet.UseVisualStyleBackColor = true;
            // 
            // MyPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(243, 251, 255);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Name = "MyPanel";
            this.Size = new System.Drawing.Size(194, 520);
            this.Load += new System.EventHandler(this.MyPanel_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        public MyControl.PanelButton btnAbout;
        public MyControl.PanelButton btnSysUpdate;
        public MyControl.PanelButton btnTools;
        public MyControl.PanelButton btnWord;
        public MyControl.PanelButton btnList;
        public MyControl.PanelButton btnFilter;
        public MyControl.PanelButton btnSet;
    }
}
