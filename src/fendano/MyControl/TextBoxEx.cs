/*
 * Gives a text box a flat single-colour border by drawing over its window frame after the base
 * window procedure handles two message codes. HotTrack, BorderColor and HotColor are
 * designer-visible properties, and each setter triggers a repaint. Mouse and focus overrides
 * update the hover flag or just repaint when HotTrack is on. WndProc then reads that state to
 * choose the border colour and width, drawing through a device context from GetWindowDC that it
 * releases with ReleaseDC.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;



namespace fendano.MyControl
{
    [ToolboxItem(true)]
    public class TextBoxEx : TextBox
    {
        /// <summary>
        /// Set and cleared by the mouse overrides; WndProc consults it only while HotTrack is on.
        /// </summary>
        bool _IsMouseOver = false;

        [DllImport("user32.dll")]
        static extern IntPtr GetWindowDC(IntPtr hWnd);
        [DllImport("user32.dll")]
        static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        private bool _HotTrack = true;
        [DefaultValue(true)]
        [Category("行为")]
        [Description("获得或设置一个值，指示当鼠标经过控件时控件边框是否发生变化。只在控件的BorderStyle为FixedSingle时有效")]
        public bool HotTrack
        {
            get { return _HotTrack; }
            // Invalidate makes the next paint redraw the border with the new value.
            set { _HotTrack = value; Invalidate(); }
        }

        private Color _BorderColor = Color.FromArgb(171, 187, 202);
        [DefaultValue(typeof(Color), "171, 187, 202")]
        [Category("外观")]
        [Description("获得或设置控件的边框颜色")]
        public Color BorderColor
        {
            get { return _BorderColor; }
            set { _BorderColor = value; Invalidate(); }
        }


        private Color _HotColor = Color.FromArgb(35, 174, 57);
        [Category("外观")]
        [DefaultValue(typeof(Color), "35, 174, 57")]
        [Description("获得或设置当鼠标经过控件时控件的边框颜色。只在控件的BorderStyle为FixedSingle时有效")]
        public Color HotColor
        {
            get { return _HotColor; }
            set { _HotColor = value; Invalidate(); }
        }


        public TextBoxEx()
        {
            this.BorderStyle = BorderStyle.Fixed3D;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _IsMouseOver = true;
            if (_HotTrack)
                Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _IsMouseOver = false;
            if (_HotTrack)
                Invalidate();
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Focus changes only repaint; WndProc reads Focused directly when it picks the colour.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            if (_HotTrack)
                Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            if (_HotTrack)
                Invalidate();
            base.OnLostFocus(e);
        }

        protected override void WndProc(ref Message m)
        {
            // Base handling runs first, so the border drawn below ends up on top of the control's
            // own frame.
            base.WndProc(ref m);

            if (m.Msg == 0x000F || m.Msg == 0x0133)
            {
                // A window DC covers the non-client area too, so the border is drawn over the
                // outer frame and not just the text area.
                IntPtr hDC = GetWindowDC(m.HWnd);

                if (hDC.ToInt32() == 0)
                {
                    return;
                }

                Pen pen = new Pen(_BorderColor);
                int width = 1;
                int x = 0;
                int y = 0;
                // With HotTrack on, focus or hover gives HotColor at 2 pixels and anything else
                // gives BorderColor at 1; with it off, BorderColor at 1 is kept.
                if (_HotTrack)
                {
                    if (this.Focused)
                    {
                        pen.Color = _HotColor;
                        width = 2;
                    }
                    else if (_IsMouseOver)
                    {
                        pen.Color = _HotColor;
                        width = 2;
                    }
                    else
                    {
                        width = 1;
                        pen.Color = _BorderColor;
                    }
                }
                Graphics g = Graphics.FromHdc(hDC);
                g.SmoothingMode = SmoothingMode.AntiAlias;

                // The rectangle spans the whole control from the window origin, with the same
                // colour, width and solid style on all four sides.
                ControlPaint.DrawBorder(g, new Rectangle(x, y, this.Width, this.Height),
                                        pen.Color, width, ButtonBorderStyle.Solid,
                                        pen.Color, width, ButtonBorderStyle.Solid,
                                        pen.Color, width, ButtonBorderStyle.Solid,
                                        pen.Color, width, ButtonBorderStyle.Solid);
                pen.Dispose();
                g.Dispose();
                m.Result = IntPtr.Zero;
                // Each GetWindowDC is paired with this ReleaseDC once the Graphics has been
                // disposed.
                ReleaseDC(m.HWnd, hDC);
            }
        }
    }
}
