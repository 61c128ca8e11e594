/*
 * Draws a caption followed by a horizontal etched rule: a line in BorderColor at half the text
 * height, with a white line one pixel lower and further right, giving a groove. Each paint also
 * sets Height from the measured text, and the Resize handler wired in InitializeComponent
 * invalidates the control. A size change therefore repaints the rule out to the new right edge.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace fendano.MyControl
{
    public class Line : Control
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Starting gray, the same value the DefaultValue attribute on BorderColor declares.
        /// </summary>
        private Color _BorderColor = Color.FromArgb(160, 160, 160);
        public Line()
            : base()
        {
            InitializeComponent();
        }

        public Line(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            BorderColor = Color.FromArgb(160, 160, 160);
        }

        /// <summary>
        /// With this default, the designer skips writing BorderColor to generated code while it
        /// stays 160, 160, 160.
        /// </summary>
        [DefaultValue(typeof(Color), "160, 160, 160")]
        public Color BorderColor
        {
            get { return _BorderColor; }
            set { _BorderColor = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);

            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Near;
            strFormat.LineAlignment = StringAlignment.Center;
            using (SolidBrush textBrush = new SolidBrush(ForeColor))
                e.Graphics.DrawString(Text, Font, textBrush, ClientRectangle, strFormat);
            strFormat.Dispose();
            // The measured text size sets both where the rule begins horizontally and the height
            // at which it is drawn.
            SizeF szText = e.Graphics.MeasureString(Text, Font);

            Pen pen1 = new Pen(BorderColor);
            // For text measuring 40 by 12 the gray line runs from (40, 6) to the right edge, and
            // the white line from (41, 7).
            e.Graphics.DrawLine(pen1, szText.Width, szText.Height / 2, Width, szText.Height / 2);
            pen1.Color = Color.White;
            e.Graphics.DrawLine(pen1, szText.Width + 1, szText.Height / 2 + 1, Width, szText.Height / 2 + 1);
            // Height becomes the text height plus 5, so 12 gives 17; the resulting resize repaints
            // once more, and after that Height already matches.
            Height = (int)szText.Height + 5;
            pen1.Dispose();

        }

        private void Line_Resize(object sender, EventArgs e)
        {
            Invalidate();
        }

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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Line
            // 
            this.Size = new System.Drawing.Size(100, 2);
            this.Resize += new System.EventHandler(this.Line_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
