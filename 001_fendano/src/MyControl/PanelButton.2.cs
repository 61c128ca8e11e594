using System;
using System.Windows.Forms;
using System.Drawing;

namespace fendano.MyControl
{
    /// <summary>
    /// Navigation button painted by Util_GDI. Checked marks the selected page, and the button never
    /// changes Checked itself.
    /// </summary>
    public class PanelButton:Button
    {
        public bool Checked { get; set; }

        private bool mouseover;

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
        }
          protected override void OnPaint(PaintEventArgs e)
        {
                Graphics g = e.Graphics;
                Rectangle rect = e.ClipRectangle;

                rect = new Rectangle(0, 0, this.Width - 1, this.Height - 2);
                if (Checked)
                    Util_GDI.DrawRoundButton(this.Text, g, rect, buttonStyle.ButtonMouseOver);
                else
                    Util_GDI.DrawRoundButton(this.Text, g, rect, buttonStyle.ButtonNormal);


                // This second pass paints over the first. Hover or Checked shows the mouse-over
                // style, and anything else shows the normal style.
                if (mouseover)
                {
                    Util_GDI.DrawRoundButton(this.Text, g, rect, buttonStyle.ButtonMouseOver);
                }
                else if (Checked)
                {
                    Util_GDI.DrawRoundButton(this.Text, g, rect, buttonStyle.ButtonMouseOver);
                }
                else
                {
                    Util_GDI.DrawRoundButton(this.Text, g, rect, buttonStyle.ButtonNormal);
                }
        }

        /// <summary>
        /// Only records hover state; the look changes on the next paint.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            mouseover = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            mouseover = false;
            base.OnMouseLeave(e);
        }

    }
}
