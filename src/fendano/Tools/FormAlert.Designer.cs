namespace fendano.Tools
{
    partial class FormAlert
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnClose = new fendano.MyControl.ButtonEx();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(20, 20);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(300, 50);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "窗体巡警发现窗口标题含有不良词语，已将该窗口关闭。";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(240, 80);
            this.btnClose.Name = "btnClose";
            this.btnClose.Pressed = false;
            this.btnClose.Size = new System.Drawing.Size(80, 28);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormAlert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(340, 120);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormAlert";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "窗体巡警";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblMessage;
        private fendano.MyControl.ButtonEx btnClose;
    }
}
