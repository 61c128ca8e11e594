/*
 * Paints a button itself. The mouse events keep mouseover and Pressed current and invalidate;
 * OnPaint turns them and focus into one style for Util_GDI.DrawButton, then draws Image on top.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace fendano.MyControl
{
    /// <summary>
    /// Button painted by Util_GDI.DrawButton, the style following its state, with its Image at
    /// ImageAlign.
    /// </summary>
    public class ButtonEx : Button
    {
        private bool mouseover = false;

        public bool Pressed { get; set; }

        public ButtonEx()
        {
            this.BackColor = Color.White;
            this.ForeColor = Color.FromArgb(35, 174, 57);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Filling with the parent's colour hides whatever the drawn button shape leaves
            // uncovered.
            g.Clear(this.Parent == null ? this.BackColor : this.Parent.BackColor);
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            buttonStyle style = buttonStyle.ButtonNormal;
            // The first match wins: disabled over pressed over hover over focus.
            if (!this.Enabled)
                style = buttonStyle.Disabled;
            else if (Pressed)
                style = buttonStyle.ButtonPressed;
            else if (mouseover)
                style = this.Focused ? buttonStyle.ButtonFocuseAndMouseOver : buttonStyle.ButtonMouseOver;
            else if (this.Focused)
                style = buttonStyle.ButtonFocuse;
            Util_GDI.DrawButton(this.Text, g, rect, style, this.Font, this.ForeColor);
            if (this.Image != null)
            {
                Rectangle image = new Rectangle(Point.Empty, this.Image.Size);
                Rectangle inner = Rectangle.Inflate(rect, -4, -4);
                // ImageAlign is a ContentAlignment, whose Right, Center, Bottom and Middle members
                // share the bits tested here. For example, MiddleRight puts the image's right edge
                // 4 pixels inside the button and centres it vertically.
                if (((int)this.ImageAlign & 0x444) != 0)
                    image.X = inner.Right - image.Width;
                else if (((int)this.ImageAlign & 0x222) != 0)
                    image.X = inner.Left + (inner.Width - image.Width) / 2;
                else
                    image.X = inner.Left;
                if (((int)this.ImageAlign & 0x700) != 0)
                    image.Y = inner.Bottom - image.Height;
                else if (((int)this.ImageAlign & 0x070) != 0)
                    image.Y = inner.Top + (inner.Height - image.Height) / 2;
                else
                    image.Y = inner.Top;
                g.DrawImage(this.Image, image);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Each mouse handler updates the state before Invalidate, so the repaint it queues
            // sees the new style.
            mouseover = true;
            base.OnMouseEnter(e);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            mouseover = false;
            base.OnMouseLeave(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Pressed lasts from mouse down to mouse up, so OnPaint draws the pressed style while
            // the button is held.
            Pressed = true;
            base.OnMouseDown(e);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            Pressed = false;
            base.OnMouseUp(e);
            Invalidate();
        }
    }
}
