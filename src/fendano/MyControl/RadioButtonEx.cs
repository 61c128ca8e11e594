/*
 * Draws a radio button by hand. It clears to the background and draws a 12-pixel circle, fills an
 * inner dot when Checked, and outlines the circle in a second colour while hovered. It then writes
 * the caption to the right. The mouse overrides set the hover flag read by the next paint, and the
 * components container created in InitializeComponent is disposed with the control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace fendano.MyControl
{
    public class RadioButtonEx : RadioButton
    {
        private bool mouseEnter;
        private System.ComponentModel.IContainer components;

        public RadioButtonEx()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the control to the given container so it is disposed along with it; a null
        /// container makes this Add call throw.
        /// </summary>
        public RadioButtonEx(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            Graphics g = pevent.Graphics;

            g.Clear(this.BackColor);
            // The circle is 12 by 12 at the left edge and is centred using 14 as its height; for
            // Height 30 it starts at y = 8.
            Rectangle rect = new Rectangle(0, (this.Height - 14) / 2, 12, 12);

            // Antialiasing stays on for the rest of the paint, so every circle edge and the
            // caption are smoothed.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush sb = new SolidBrush(this.BackColor))
            {
                g.FillEllipse(sb, rect);
            }
            using (Pen p = new Pen(Color.FromArgb(35, 174, 57)))
            {
                g.DrawEllipse(p, rect);
            }

            if (this.Checked)
            {
                // Shrinks the area by 2 on each side to an 8 by 8 dot, then restores it so the
                // hover outline rings the full circle.
                rect.Inflate(-2, -2);
                using (SolidBrush sb = new SolidBrush(Color.FromArgb(35, 174, 57)))
                    g.FillEllipse(sb, rect);
                rect.Inflate(2, 2);
            }
            else
            {
                using (SolidBrush sb = new SolidBrush(this.BackColor))
                    g.FillEllipse(sb, rect);
            }
            if (mouseEnter)
            {
                Color penColor = Color.FromArgb(56, 117, 232);
                using (Pen border = new Pen(penColor, 1))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.DrawEllipse(border, rect);
                }
            }
            // The caption is drawn without ampersands; Text itself keeps them.
            string text = this.Text.Replace("&", "");

            // Draws the string.
            {
                // The caption starts 16 pixels in, clear of the circle, and is vertically centred
                // by the StringFormat.
                Rectangle textRect = new Rectangle(16,
                                                   0,
                                                   this.Width,
                                                   this.Height);
                using (SolidBrush textBrush = new SolidBrush(this.ForeColor))
                g.DrawString(text,
                             this.Font,
                             textBrush,
                             textRect,
                             sf);
            }
            sf.Dispose();
        }

        protected override void OnMouseEnter(EventArgs eventargs)
        {
            this.mouseEnter = true;
            base.OnMouseEnter(eventargs);
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            this.mouseEnter = false;
            base.OnMouseLeave(eventargs);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
