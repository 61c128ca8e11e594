/*
 * Paints a button as a rounded shape through Util_GDI.DrawRoundButton. It uses the hover style
 * while the pointer is over the button or while Checked is set, and the normal style otherwise.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace fendano.MyControl
{
    public class PanelButton : Button
    {
        private bool mouseover = false;
        /// <summary>
        /// Nothing here sets it on click; the value only chooses which style OnPaint draws.
        /// </summary>
        public bool Checked { get; set; }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The paint area is one pixel narrower and two pixels shorter than the control.
            Rectangle paintArea = new Rectangle(0, 0, this.Width - 1, this.Height - 2);
            if (Checked)
                Util_GDI.DrawRoundButton(this.Text, g, paintArea, buttonStyle.ButtonMouseOver);
            else
                Util_GDI.DrawRoundButton(this.Text, g, paintArea, buttonStyle.ButtonNormal);
            // This call draws over the one above, so the final look is the hover style when
            // hovered or Checked, and normal otherwise.
            if (mouseover)
                Util_GDI.DrawRoundButton(this.Text, g, paintArea, buttonStyle.ButtonMouseOver);
            else
            {
                if (Checked)
                    Util_GDI.DrawRoundButton(this.Text, g, paintArea, buttonStyle.ButtonMouseOver);
                else
                    Util_GDI.DrawRoundButton(this.Text, g, paintArea, buttonStyle.ButtonNormal);
            }
        }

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
