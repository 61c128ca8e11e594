/*
 * Owner-draws tooltips with a white background and a solid one-pixel border, and leaves the text
 * to the default DrawText.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace fendano.MyControl
{
    public class TooltipEx : ToolTip
    {
        private System.ComponentModel.IContainer components;

        public TooltipEx()
        {
            InitializeComponent();
        }

        public TooltipEx(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Runs only because InitializeComponent turns on OwnerDraw and attaches this handler; it
        /// fills the background first so the border and text land on top.
        /// </summary>
        private void TooltipEx_Draw(object sender, DrawToolTipEventArgs e)
        {
            Brush bgColor = new SolidBrush(Color.White);
            e.Graphics.FillRectangle(bgColor, e.Bounds);
            bgColor.Dispose();
            ControlPaint.DrawBorder(e.Graphics, e.Bounds, Color.FromArgb(35, 174, 57), System.Windows.Forms.ButtonBorderStyle.Solid);
            e.DrawText();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Setting AutomaticDelay to 200 also resets the related show, reshow and pop delays
        /// derived from it.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutomaticDelay = 200;
            this.OwnerDraw = true;
            this.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.TooltipEx_Draw);
        }
    }
}
