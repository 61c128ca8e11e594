namespace fendano
{
    partial class FrmUnLock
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtPassword = new fendano.MyControl.TextBoxEx();
            this.CheckBox1 = new fendano.MyControl.CheckBoxEx();
            this.btnOK = new fendano.MyControl.ButtonEx();
            this.btnCancel = new fendano.MyControl.ButtonEx();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "请输入密码：";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(100, 21);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(190, 21);
            this.txtPassword.TabIndex = 1;
            // 
            // CheckBox1
            // 
            this.CheckBox1.Checked = true;
            this.CheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBox1.BackColor = System.Drawing.Color.White;
            this.CheckBox1.Location = new System.Drawing.Point(100, 55);
            this.CheckBox1.Name = "CheckBox1";
            this.CheckBox1.Size = new System.Drawing.Size(190, 24);
            this.CheckBox1.TabIndex = 2;
            this.CheckBox1.Text = "仅本次解锁";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(120, 95);
            this.btnOK.Name = "btnOK";
            this.btnOK.Pressed = false;
            this.btnOK.Size = new System.Drawing.Size(80, 28);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(210, 95);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pressed = false;
            this.btnCancel.Size = new System.Drawing.Size(80, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmUnLock
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(310, 140);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.CheckBox1);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUnLock";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "解除锁定";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.FrmUnLock_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private fendano.MyControl.TextBoxEx txtPassword;
        public fendano.MyControl.CheckBoxEx CheckBox1;
        private fendano.MyControl.ButtonEx btnOK;
        private fendano.MyControl.ButtonEx btnCancel;
    }
}
