namespace fendano
{
    partial class SafePanel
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
            this.groupBoxEx1 = new fendano.MyControl.GroupBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPassword = new fendano.MyControl.TextBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRepeat = new fendano.MyControl.TextBoxEx();
            this.btnSetPassword = new fendano.MyControl.ButtonEx();
            this.label3 = new System.Windows.Forms.Label();
            this.btnLock = new fendano.MyControl.ButtonEx();
            this.groupBoxEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxEx1
            // 
            this.groupBoxEx1.Controls.Add(this.label1);
            this.groupBoxEx1.Controls.Add(this.txtPassword);
            this.groupBoxEx1.Controls.Add(this.label2);
            this.groupBoxEx1.Controls.Add(this.txtRepeat);
            this.groupBoxEx1.Controls.Add(this.btnSetPassword);
            this.groupBoxEx1.Controls.Add(this.label3);
            this.groupBoxEx1.Controls.Add(this.btnLock);
            this.groupBoxEx1.Location = new System.Drawing.Point(200, 80);
            this.groupBoxEx1.Name = "groupBoxEx1";
            this.groupBoxEx1.Size = new System.Drawing.Size(500, 300);
            this.groupBoxEx1.TabIndex = 0;
            this.groupBoxEx1.TabStop = false;
            this.groupBoxEx1.Text = "加密访问";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(40, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "设置密码：";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(140, 47);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(200, 21);
            this.txtPassword.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(40, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 21);
            this.label2.TabIndex = 2;
            this.label2.Text = "重复密码：";
            // 
            // txtRepeat
            // 
            this.txtRepeat.Location = new System.Drawing.Point(140, 87);
            this.txtRepeat.Name = "txtRepeat";
            this.txtRepeat.PasswordChar = '*';
            this.txtRepeat.Size = new System.Drawing.Size(200, 21);
            this.txtRepeat.TabIndex = 3;
            // 
            // btnSetPassword
            // 
            this.btnSetPassword.Location = new System.Drawing.Point(140, 125);
            this.btnSetPassword.Name = "btnSetPassword";
            this.btnSetPassword.Pressed = false;
            this.btnSetPassword.Size = new System.Drawing.Size(100, 30);
            this.btnSetPassword.TabIndex = 4;
            this.btnSetPassword.Text = "保存密码";
            this.btnSetPassword.Click += new System.EventHandler(this.btnSetPassword_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(40, 185);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(420, 40);
            this.label3.TabIndex = 5;
            this.label3.Text = "锁定后，打开软件设置、加密访问和退出程序都需要输入密码。";
            // 
            // btnLock
            // 
            this.btnLock.Location = new System.Drawing.Point(140, 235);
            this.btnLock.Name = "btnLock";
            this.btnLock.Pressed = false;
            this.btnLock.Size = new System.Drawing.Size(100, 30);
            this.btnLock.TabIndex = 6;
            this.btnLock.Text = "立即锁定";
            // 
            // SafePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBoxEx1);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "SafePanel";
            this.Size = new System.Drawing.Size(898, 551);
            this.groupBoxEx1.ResumeLayout(false);
            this.groupBoxEx1.PerformLayout();
            this.ResumeLayout(false);
        }

        private fendano.MyControl.GroupBoxEx groupBoxEx1;
        private System.Windows.Forms.Label label1;
        private fendano.MyControl.TextBoxEx txtPassword;
        private System.Windows.Forms.Label label2;
        private fendano.MyControl.TextBoxEx txtRepeat;
        private fendano.MyControl.ButtonEx btnSetPassword;
        private System.Windows.Forms.Label label3;
        public fendano.MyControl.ButtonEx btnLock;
    }
}
