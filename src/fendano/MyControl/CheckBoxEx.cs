/*
 * Draws a check box by hand. OnPaint clears the control to its background and draws a 12-pixel
 * square. It then marks the square according to CheckState, adds a second outline while the
 * pointer is over the control, and writes the caption to its right. The mouse overrides only set
 * the hover flag that the next paint reads.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace fendano.MyControl
{
    public class CheckBoxEx : CheckBox
    {
        /// <summary>
        /// Set by OnMouseEnter and cleared by OnMouseLeave; read only in OnPaint to decide whether
        /// to draw the hover outline.
        /// </summary>
        private bool mouseEnter;

        public CheckBoxEx()
        {
            this.BackColor = Color.Transparent;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            Graphics g = pevent.Graphics;

            g.Clear(this.BackColor);
            // The box is 12 by 12 at the left edge and is centred using 14 as its height; for
            // Height 20 it starts at y = 3, and DrawRectangle covers one extra pixel, so it spans
            // 3 to 15.
            Rectangle rect = new Rectangle(0, (this.Height - 14) / 2, 12, 12);

            g.SmoothingMode = SmoothingMode.Default;
            using (SolidBrush sb = new SolidBrush(this.BackColor))
            {
                g.FillRectangle(sb, rect);
            }
            using (Pen p = new Pen(Color.FromArgb(35, 174, 57)))
            {
                g.DrawRectangle(p, rect);
            }

            switch (this.CheckState)
            {
                case CheckState.Checked:
                    Pen checkPen = new Pen(Color.FromArgb(35, 174, 57), 2);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    // The three points draw a tick relative to the box corner: from (2,6) down to
                    // (5,9), then up to (9,3).
                    g.DrawLines(checkPen, new Point[] {  
                    new Point(rect.X+2,rect.Y+6),  
                    new Point(rect.X+5,rect.Y+9),  
                    new Point(rect.X+9,rect.Y+3), });
                    checkPen.Dispose();
                    g.SmoothingMode = SmoothingMode.Default;
                    break;
                case CheckState.Indeterminate:
                    // Shrinks the box by 3 on each side to a 6 by 6 inner square, then restores
                    // it, so the hover outline below still uses the full box.
                    rect.Inflate(-3, -3);
                    using (SolidBrush sb = new SolidBrush(Color.FromArgb(102, 146, 228)))
                        g.FillRectangle(sb, rect);
                    rect.Inflate(3, 3);
                    break;
                case CheckState.Unchecked:
                    // The same inner square is filled with the background, so an unchecked box
                    // shows only its border.
                    rect.Inflate(-3, -3);
                    using (SolidBrush sb = new SolidBrush(this.BackColor))
                        g.FillRectangle(sb, rect);
                    rect.Inflate(3, 3);
                    break;
            }
            if (mouseEnter)
            {
                Color penColor = Color.FromArgb(56, 117, 232);
                using (Pen border = new Pen(penColor, 1))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.DrawRectangle(border, rect);
                }
            }
            // The caption is drawn without ampersands; Text itself keeps them.
            string text = this.Text.Replace("&", "");

            // The caption starts 16 pixels from the left, clear of the box, and the StringFormat
            // centres it vertically over the full height.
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = System.Drawing.Color.White;
            this.UseVisualStyleBackColor = false;
            this.ResumeLayout(false);
        }
    }
}
