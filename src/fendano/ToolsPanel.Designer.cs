namespace fendano
{
    partial class ToolsPanel
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolsPanel));
            this.btnFormPatrol = new fendano.MyControl.ButtonEx();
            this.btnSKCalendar = new fendano.MyControl.ButtonEx();
            this.buttonEx1 = new fendano.MyControl.ButtonEx();
            this.tooltipEx1 = new fendano.MyControl.TooltipEx(this.components);
            this.SuspendLayout();
            // 
            // btnFormPatrol
            // 
            this.btnFormPatrol.Image = ((System.Drawing.Image)(resources.GetObject("btnFormPatrol.Image")));
            this.btnFormPatrol.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnFormPatrol.Location = new System.Drawing.Point(13, 13);
            this.btnFormPatrol.Name = "btnFormPatrol";
            this.btnFormPatrol.Pressed = false;
            this.btnFormPatrol.Size = new System.Drawing.Size(155, 42);
            this.btnFormPatrol.TabIndex = 0;
            this.btnFormPatrol.Text = "窗体巡警";
            this.btnFormPatrol.UseVisualStyleBackColor = false;
            this.btnFormPatrol.Click += new System.EventHandler(this.btnFormPatrol_Click);
            // 
            // btnSKCalendar
            // 
            this.btnSKCalendar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnSKCalendar.Location = new System.Drawing.Point(174, 13);
            this.btnSKCalendar.Name = "btnSKCalendar";
            this.btnSKCalendar.Pressed = false;
            this.btnSKCalendar.Size = new System.Drawing.Size(155, 42);
            this.btnSKCalendar.TabIndex = 1;
            this.btnSKCalendar.Text = "寿康日历";
            this.btnSKCalendar.UseVisualStyleBackColor = false;
            this.btnSKCalendar.Click += new System.EventHandler(this.btnSKCalendar_Click);
            // 
            // buttonEx1
            // 
            this.buttonEx1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.buttonEx1.Location = new System.Drawing.Point(335, 13);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Pressed = false;
            this.buttonEx1.Size = new System.Drawing.Size(155, 42);
            this.buttonEx1.TabIndex = 2;
            this.buttonEx1.Text = "智能监控(未完成)";
            this.tooltipEx1.SetToolTip(this.buttonEx1, "智能判断黄色网站");
            this.buttonEx1.UseVisualStyleBackColor = false;
            // 
            // tooltipEx1
            // 
            this.tooltipEx1.AutomaticDelay = 200;
            this.tooltipEx1.OwnerDraw = true;
            // 
            // ToolsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonEx1);
            this.Controls.Add(this.btnSKCalendar);
            this.Controls.Add(this.btnFormPatrol);
            this.Name = "ToolsPanel";
            this.Size = new System.Drawing.Size(898, 552);
            this.ResumeLayout(false);
        }

        private fendano.MyControl.ButtonEx btnFormPatrol;
        private fendano.MyControl.ButtonEx btnSKCalendar;
        private fendano.MyControl.ButtonEx buttonEx1;
        private fendano.MyControl.TooltipEx tooltipEx1;
    }
}
