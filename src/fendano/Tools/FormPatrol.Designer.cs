namespace fendano.Tools
{
    partial class FormPatrol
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
            this.chkBrowser = new fendano.MyControl.CheckBoxEx();
            this.chkOther = new fendano.MyControl.CheckBoxEx();
            this.chkAlert = new fendano.MyControl.CheckBoxEx();
            this.chkSysWord = new fendano.MyControl.CheckBoxEx();
            this.btnOK = new fendano.MyControl.ButtonEx();
            this.btnCancel = new fendano.MyControl.ButtonEx();
            this.SuspendLayout();
            // 
            // chkBrowser
            // 
            this.chkBrowser.BackColor = System.Drawing.Color.White;
            this.chkBrowser.Location = new System.Drawing.Point(20, 20);
            this.chkBrowser.Name = "chkBrowser";
            this.chkBrowser.Size = new System.Drawing.Size(280, 24);
            this.chkBrowser.TabIndex = 0;
            this.chkBrowser.Text = "巡查浏览器窗口";
            // 
            // chkOther
            // 
            this.chkOther.BackColor = System.Drawing.Color.White;
            this.chkOther.Location = new System.Drawing.Point(20, 50);
            this.chkOther.Name = "chkOther";
            this.chkOther.Size = new System.Drawing.Size(280, 24);
            this.chkOther.TabIndex = 1;
            this.chkOther.Text = "巡查其他程序窗口";
            // 
            // chkAlert
            // 
            this.chkAlert.BackColor = System.Drawing.Color.White;
            this.chkAlert.Location = new System.Drawing.Point(20, 80);
            this.chkAlert.Name = "chkAlert";
            this.chkAlert.Size = new System.Drawing.Size(280, 24);
            this.chkAlert.TabIndex = 2;
            this.chkAlert.Text = "关闭窗口时显示提示";
            // 
            // chkSysWord
            // 
            this.chkSysWord.BackColor = System.Drawing.Color.White;
            this.chkSysWord.Location = new System.Drawing.Point(20, 110);
            this.chkSysWord.Name = "chkSysWord";
            this.chkSysWord.Size = new System.Drawing.Size(280, 24);
            this.chkSysWord.TabIndex = 3;
            this.chkSysWord.Text = "使用系统敏感词库";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(130, 150);
            this.btnOK.Name = "btnOK";
            this.btnOK.Pressed = false;
            this.btnOK.Size = new System.Drawing.Size(80, 28);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(220, 150);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pressed = false;
            this.btnCancel.Size = new System.Drawing.Size(80, 28);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormPatrol
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(320, 195);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkSysWord);
            this.Controls.Add(this.chkAlert);
            this.Controls.Add(this.chkOther);
            this.Controls.Add(this.chkBrowser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPatrol";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "窗体巡警";
            this.ResumeLayout(false);
        }

        private fendano.MyControl.CheckBoxEx chkBrowser;
        private fendano.MyControl.CheckBoxEx chkOther;
        private fendano.MyControl.CheckBoxEx chkAlert;
        private fendano.MyControl.CheckBoxEx chkSysWord;
        private fendano.MyControl.ButtonEx btnOK;
        private fendano.MyControl.ButtonEx btnCancel;
    }
}
