namespace fendano
{
    partial class MainPanel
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
            this.picJieSe = new System.Windows.Forms.PictureBox();
            this.lblJieSe = new System.Windows.Forms.Label();
            this.picXiuShen = new System.Windows.Forms.PictureBox();
            this.lblXiuShen = new System.Windows.Forms.Label();
            this.picSafe = new System.Windows.Forms.PictureBox();
            this.lblSafe = new System.Windows.Forms.Label();
            this.picSet = new System.Windows.Forms.PictureBox();
            this.lblSet = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picJieSe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picXiuShen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSafe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSet)).BeginInit();
            this.SuspendLayout();
            // 
            // picJieSe
            // 
            this.picJieSe.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picJieSe.Image = global::fendano.Properties.Resources._01a;
            this.picJieSe.Location = new System.Drawing.Point(30, 150);
            this.picJieSe.Name = "picJieSe";
            this.picJieSe.Size = new System.Drawing.Size(140, 140);
            this.picJieSe.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picJieSe.TabIndex = 0;
            this.picJieSe.TabStop = false;
            // 
            // lblJieSe
            // 
            this.lblJieSe.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblJieSe.ForeColor = System.Drawing.Color.FromArgb(35, 174, 57);
            this.lblJieSe.Location = new System.Drawing.Point(30, 300);
            this.lblJieSe.Name = "lblJieSe";
            this.lblJieSe.Size = new System.Drawing.Size(140, 24);
            this.lblJieSe.TabIndex = 1;
            this.lblJieSe.Text = "戒色模式";
            this.lblJieSe.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picXiuShen
            // 
            this.picXiuShen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picXiuShen.Image = global::fendano.Properties.Resources.xla;
            this.picXiuShen.Location = new System.Drawing.Point(220, 150);
            this.picXiuShen.Name = "picXiuShen";
            this.picXiuShen.Size = new System.Drawing.Size(140, 140);
            this.picXiuShen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picXiuShen.TabIndex = 2;
            this.picXiuShen.TabStop = false;
            // 
            // lblXiuShen
            // 
            this.lblXiuShen.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblXiuShen.ForeColor = System.Drawing.Color.FromArgb(35, 174, 57);
            this.lblXiuShen.Location = new System.Drawing.Point(220, 300);
            this.lblXiuShen.Name = "lblXiuShen";
            this.lblXiuShen.Size = new System.Drawing.Size(140, 24);
            this.lblXiuShen.TabIndex = 3;
            this.lblXiuShen.Text = "修身模式";
            this.lblXiuShen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picSafe
            // 
            this.picSafe.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSafe.Image = global::fendano.Properties.Resources._02a;
            this.picSafe.Location = new System.Drawing.Point(410, 150);
            this.picSafe.Name = "picSafe";
            this.picSafe.Size = new System.Drawing.Size(140, 140);
            this.picSafe.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picSafe.TabIndex = 4;
            this.picSafe.TabStop = false;
            // 
            // lblSafe
            // 
            this.lblSafe.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblSafe.ForeColor = System.Drawing.Color.FromArgb(35, 174, 57);
            this.lblSafe.Location = new System.Drawing.Point(410, 300);
            this.lblSafe.Name = "lblSafe";
            this.lblSafe.Size = new System.Drawing.Size(140, 24);
            this.lblSafe.TabIndex = 5;
            this.lblSafe.Text = "加密访问";
            this.lblSafe.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picSet
            // 
            this.picSet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSet.Image = global::fendano.Properties.Resources._03a;
            this.picSet.Location = new System.Drawing.Point(600, 150);
            this.picSet.Name = "picSet";
            this.picSet.Size = new System.Drawing.Size(140, 140);
            this.picSet.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picSet.TabIndex = 6;
            this.picSet.TabStop = false;
            // 
            // lblSet
            // 
            this.lblSet.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblSet.ForeColor = System.Drawing.Color.FromArgb(35, 174, 57);
            this.lblSet.Location = new System.Drawing.Point(600, 300);
            this.lblSet.Name = "lblSet";
            this.lblSet.Size = new System.Drawing.Size(140, 24);
            this.lblSet.TabIndex = 7;
            this.lblSet.Text = "软件设置";
            this.lblSet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MainPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.picJieSe);
            this.Controls.Add(this.lblJieSe);
            this.Controls.Add(this.picXiuShen);
            this.Controls.Add(this.lblXiuShen);
            this.Controls.Add(this.picSafe);
            this.Controls.Add(this.lblSafe);
            this.Controls.Add(this.picSet);
            this.Controls.Add(this.lblSet);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "MainPanel";
            this.Size = new System.Drawing.Size(898, 551);
            ((System.ComponentModel.ISupportInitialize)(this.picJieSe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picXiuShen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSafe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSet)).EndInit();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.PictureBox picJieSe;
        private System.Windows.Forms.Label lblJieSe;
        public System.Windows.Forms.PictureBox picXiuShen;
        private System.Windows.Forms.Label lblXiuShen;
        public System.Windows.Forms.PictureBox picSafe;
        private System.Windows.Forms.Label lblSafe;
        public System.Windows.Forms.PictureBox picSet;
        private System.Windows.Forms.Label lblSet;
    }
}
