using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace fendano.MyControl
{
    /// <summary>
    /// 有文字描述的线段控件，效果要依据所属容器的颜色而定
    /// </summary>
    public class Line : System.Windows.Forms.Control
    {
        private Color _BorderColor = Color.FromArgb(160, 160, 160);
        public Line()
        {
            InitializeComponent();
        }

        public Line(System.ComponentModel.IContainer container)
        {
            //
            // Windows.Forms 类撰写设计器的必需项。
            //
            container.Add(this);
            InitializeComponent();

            BorderColor = Color.FromArgb(160, 160, 160);
        }

        [DefaultValue(typeof(Color), "160, 160, 160")]
        public Color BorderColor
        {
            get { return _BorderColor; }
            set {  _BorderColor= value; }
        }

        /// <summary>
        /// Draws the caption at the left, then a gray line with a white line one pixel lower and
        /// right of it. Both start where the text ends and run to Width, giving an etched divider
        /// on the container's color.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.Clear(this.BackColor);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), e.ClipRectangle, sf);

            SizeF size = e.Graphics.MeasureString(Text, Font);
            Pen pen = new Pen(BorderColor);
            e.Graphics.DrawLine(pen, size.Width, size.Height / 2, Width, size.Height / 2);
            pen.Color = Color.White;
            e.Graphics.DrawLine(pen, size.Width + 1, size.Height / 2 + 1, Width, size.Height / 2 + 1);
            // Height always follows the measured text plus 5 pixels, so any Height set elsewhere
            // is replaced on the next paint.
            Height = (int)size.Height + 5;
        }

        /// <summary>
        /// The lines run to the current Width, so any resize needs a full redraw.
        /// </summary>
        private void Line_Resize(object sender, EventArgs e)
        {
            Invalidate();
        }
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        private System.ComponentModel.Container components = null;
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Line
            // 
            this.Size = new Size(100, 2);
            this.Resize += new EventHandler(Line_Resize);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
