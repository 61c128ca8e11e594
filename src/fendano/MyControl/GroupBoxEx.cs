/*
 * Replaces the GroupBox painting with a green caption at the top left and a green frame whose top
 * edge is broken around the caption text. OnPaint passes the paint Graphics to DrawBorder and does
 * not call the base painting, so everything visible comes from DrawBorder. DrawBorder creates a
 * new pen and brush on each paint and disposes them at the end.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace fendano.MyControl
{
    public class GroupBoxEx : GroupBox
    {
        private System.ComponentModel.IContainer components;

        public GroupBoxEx()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding the control to the container means disposing the container also disposes this
        /// control.
        /// </summary>
        public GroupBoxEx(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawBorder(e.Graphics, this);
        }

        private void DrawBorder(Graphics g, Control ctl)
        {
            Pen borderPen = new Pen(Color.FromArgb(35, 174, 57), 1F);
            g.DrawRectangle(borderPen, 0, 0, ctl.Width - 1, ctl.Height - 1);
            Brush drawBrush = new SolidBrush(Color.FromArgb(46, 156, 3));

            // Clear fills the whole control with its back color before the caption and the frame
            // lines are drawn.
            g.Clear(ctl.BackColor);

            g.DrawString(ctl.Text, ctl.Font, drawBrush, 10, 1);

            g.DrawLine(borderPen, 1, 7, 8, 7);
            // The right half of the top edge starts 8 pixels past the measured caption width, so
            // it leaves a gap for the text drawn at x=10; a caption 50 pixels wide starts this
            // segment at x=58.
            g.DrawLine(borderPen,
                       g.MeasureString(ctl.Text, ctl.Font).Width + 8,
                       7,
                       ctl.Width - 2,
                       7);
            // Left, bottom and right edges sit 1 to 2 pixels inside the control, and the left and
            // right edges start at y=7 to meet the top edge.
            g.DrawLine(borderPen, 1, 7, 1, ctl.Height - 2);
            g.DrawLine(borderPen, 1, ctl.Height - 2, ctl.Width - 2, ctl.Height - 2);
            g.DrawLine(borderPen, ctl.Width - 2, 7, ctl.Width - 2, ctl.Height - 2);
            borderPen.Dispose();
            drawBrush.Dispose();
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
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
