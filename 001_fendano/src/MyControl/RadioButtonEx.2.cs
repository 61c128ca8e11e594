using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace fendano.MyControl
{
    /// <summary>
    /// Radio button drawn entirely here: a 12-pixel green circle at the left, centred vertically,
    /// with the text starting at x = 16.
    /// </summary>
    public class RadioButtonEx : RadioButton
    {
        public RadioButtonEx()
        {
            InitializeComponent();
        }

        public RadioButtonEx(System.ComponentModel.IContainer container)
        {
            //
            // Windows.Forms 类撰写设计器的必需项。
            //
            container.Add(this);
            InitializeComponent();

        }

        bool mouseEnter = false;
        protected override void OnPaint(PaintEventArgs pevent)
        {
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            Graphics g = pevent.Graphics;
            g.Clear(this.BackColor);
            // Top is (Height - 14) / 2, e.g. a height of 20 puts the circle at y = 3.
            Rectangle r = new Rectangle(0, (this.Height - 14) / 2, 12, 12);

            g.SmoothingMode = SmoothingMode.AntiAlias;  //平滑
            using (SolidBrush b = new SolidBrush(this.BackColor))  //清径底色
                g.FillEllipse(b, r);


            using (Pen p = new Pen(Color.FromArgb(35, 174, 57)))
                g.DrawEllipse(p, r);

            // The checked dot is the circle shrunk by 2 pixels per side, 8 by 8. The rectangle is
            // restored so the hover ring matches the outer circle.
            if (this.Checked)
            {
                r.Inflate(-2, -2);
                g.FillEllipse(new SolidBrush(Color.FromArgb(35, 174, 57)), r);
                r.Inflate(2, 2);
            }
            else
                g.FillEllipse(new SolidBrush(this.BackColor), r);

            // Hover adds a blue ring over the green outline. Setting mouseEnter alone does not
            // trigger a repaint.
            if (mouseEnter)
            {
                Color blue = Color.FromArgb(56, 117, 232);

                using (Pen pen = new Pen(blue, 1f))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;  //平滑
                    g.DrawEllipse(pen, r);
                }
            }

            // Removes every & from the Text property itself, not only from what is drawn, so
            // mnemonics and literal ampersands are both lost.
            this.Text= this.Text.Replace("&", "");
            Rectangle rect = new Rectangle(16, 0, this.Width, this.Height);
            g.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor), rect, sf);
        }

        protected override void OnMouseEnter(EventArgs eventargs)
        {
            mouseEnter = true;
            base.OnMouseEnter(eventargs);
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            mouseEnter = false;
            base.OnMouseLeave(eventargs);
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
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
