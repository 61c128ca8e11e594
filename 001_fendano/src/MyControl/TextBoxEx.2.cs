using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;

namespace fendano.MyControl
{
    /// <summary>
    /// TextBox whose border is drawn over the window frame after the system paints it. With
    /// HotTrack on, the border turns HotColor and 2 pixels wide on focus or hover.
    /// </summary>
    [ToolboxItem(true)]
    public class TextBoxEx : TextBox
    {
        [Description("获得或设置一个值，指示当鼠标经过控件时控件边框是否发生变化。只在控件的BorderStyle为FixedSingle时有效"),
        Category("行为"), DefaultValue(true)]
        public bool HotTrack
        {
            get
            {
                return _HotTrack;
            }
            set
            {
                _HotTrack = value;
                this.Invalidate();
            }
        }
        [Category("外观"), Description("获得或设置控件的边框颜色"), DefaultValue(typeof(Color), "#A7A6AA")]
        public Color BorderColor
        {
            get
            {
                return _BorderColor;
            }
            set
            {
                _BorderColor = value;
                this.Invalidate();
            }
        }
        [Category("外观"), Description("获得或设置当鼠标经过控件时控件的边框颜色。只在控件的BorderStyle为FixedSingle时有效"), DefaultValue(typeof(Color), "#335EA8")]
        public Color HotColor
        {
            get
            {
                return _HotColor;
            }
            set
            {
                _HotColor = value;
                this.Invalidate();
            }
        }

        private bool _HotTrack = true;
        private Color _BorderColor = Color.FromArgb(171, 187, 202);
        private Color _HotColor = Color.FromArgb(35, 174, 57);
        private bool _IsMouseOver;

        /// <summary>
        /// WndProc draws its border whatever BorderStyle is set.
        /// </summary>
        public TextBoxEx()
        {
            this.BorderStyle = BorderStyle.Fixed3D;
        }

        /// <summary>
        /// Repaint on hover and focus changes so WndProc picks the matching border colour and
        /// width.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            _IsMouseOver = true;
            if (_HotTrack)
                this.Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _IsMouseOver = false;
            if (_HotTrack)
                this.Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            if (_HotTrack)
                this.Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            if (_HotTrack)
                this.Invalidate();
            base.OnLostFocus(e);
        }

        protected override void WndProc(ref Message m)
        {
            // The system paints first so the custom border lands on top of it.
            base.WndProc(ref m);
            if (m.Msg == 0x000F || m.Msg == 0x0133)
            {
                // The window DC covers the whole window including the frame, so 0,0 is the outer
                // corner. It must be released with ReleaseDC.
                IntPtr hDC = GetWindowDC(m.HWnd);
                //hDC为0表示没有创建任何内容
                if (hDC.ToInt32() == 0)
                    return;

                //创建一个画笔以便绘制边框
                Pen p = new Pen(_BorderColor);
                //创建一个像素的边框
                int PenWidth = 1;
                int X = 0, Y = 0;
                // With HotTrack off the border stays BorderColor, 1 pixel wide.
                if (_HotTrack)
                {
                    if (this.Focused)
                    {
                        p.Color = _HotColor;
                        PenWidth = 2;
                    }
                    else if (_IsMouseOver)
                    {
                        p.Color = _HotColor;
                        PenWidth = 2;
                    }
                    else
                    {
                        PenWidth = 1;
                        p.Color = _BorderColor;
                    }
                }
                Graphics Graph = Graphics.FromHdc(hDC);
                Graph.SmoothingMode = SmoothingMode.AntiAlias;
                // All four sides get the same colour and width over the full Width by Height. A
                // focused 100 by 20 box gets a 2-pixel HotColor rim.
                ControlPaint.DrawBorder(Graph, new Rectangle(X, Y,
                    this.Width, this.Height), p.Color, PenWidth, ButtonBorderStyle.Solid,
                    p.Color, PenWidth, ButtonBorderStyle.Solid, p.Color, PenWidth,
                    ButtonBorderStyle.Solid, p.Color, PenWidth, ButtonBorderStyle.Solid);
                p.Dispose();
                m.Result = IntPtr.Zero;
                ReleaseDC(m.HWnd, hDC);
            }
        }
        [DllImport("user32.dll", SetLastError = false)]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll", SetLastError = false)]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);


    }
}
