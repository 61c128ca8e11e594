/*
 * Paints owner-drawn buttons and builds rounded-rectangle outlines with GDI+. DrawButton and
 * DrawRoundButton each take a caller-supplied Graphics, a rectangle and a buttonStyle state. Each
 * paints the face and border for that state, then draws the label centred in the rectangle with
 * ampersands removed. DrawRoundRectangle and FillRoundRectangle build a temporary path through
 * CreateRoundedRectanglePath and stroke or fill it with the caller's pen or brush. The class holds
 * no state, and the Graphics, font, pen and brush passed in stay owned by the caller.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace fendano.MyControl
{
    class Util_GDI
    {
        /// <summary>
        /// 绘制自定义按钮，常用于button的Paint事件
        /// </summary>
        /// <param name="text">按钮文本</param>
        /// <param name="g">绘图用的Graphics</param>
        /// <param name="rect">绘制按钮的矩形范围</param>
        /// <param name="btnStyle">绘制按钮的风格</param>
        /// <param name="font">字体</param>
        /// <param name="ForeColor">颜色</param>
        public static void DrawButton(string text, Graphics g, Rectangle rect, buttonStyle btnStyle, Font font, Color ForeColor)
        {
            // Used only by the focus branch, which outlines the button in this opaque green
            // without filling it.
            Color backColor = Color.FromArgb(35, 174, 57);//浅绿
            // Shared by the disabled border and the disabled label colour, so a disabled button's
            // text matches its frame.
            Color disbackColor = Color.FromArgb(205, 212, 215);//浅灰，用作边框

            // Never drawn with directly: its Width sizes the insets below and its Color carries
            // each state's border colour into ControlPaint.DrawBorder.
            Pen borderPen = new Pen(Color.FromArgb(171, 187, 202));//矩形边框
            // The pen has width 1, so with rect 0,0,100,30 the border sits at
            // 1,1,98,28 and the fill at 2,2,96,26.
            int borderWidth = (int)borderPen.Width;
            Rectangle borderRect = new Rectangle(rect.Left + borderWidth, rect.Top + borderWidth, rect.Width - borderWidth * 2, rect.Height - borderWidth * 2);//按钮矩形边框的范围
            // Inset one more pen width than borderRect so the state fills stop just inside the
            // border line instead of covering it.
            Rectangle roundRect = new Rectangle(rect.Left + borderWidth * 2, rect.Top + borderWidth * 2, rect.Width - borderWidth * 4, rect.Height - borderWidth * 4);//按钮的范围

            //绘制按钮的边框
            ControlPaint.DrawBorder(g, borderRect, Color.FromArgb(171, 187, 202), ButtonBorderStyle.Solid);

            //按钮未按下
            if (btnStyle == buttonStyle.ButtonNormal)
            {
                // Alpha 20 out of 255 leaves this fill almost transparent, so the control's
                // existing background shows through in the normal state.
                Color fillColor = Color.FromArgb(20, 203, 232, 246);
                using (SolidBrush fill = new SolidBrush(fillColor))
                    g.FillRectangle(fill, roundRect);
            }
            //按钮按下
            else if (btnStyle == buttonStyle.ButtonPressed)
            {
                borderPen.Color = Color.FromArgb(200, 35, 174, 57);//将浅绿色变深，按钮按下效果
                ControlPaint.DrawBorder(g, borderRect, borderPen.Color, ButtonBorderStyle.Solid);
                // Alpha 160 makes the pressed fill visibly denser than the hover fill at 100,
                // which is how pressing differs from hovering.
                using (SolidBrush fill = new SolidBrush(Color.FromArgb(160, 35, 174, 57)))
                    g.FillRectangle(fill, roundRect);
            }
            //按钮是焦点
            else if (btnStyle == buttonStyle.ButtonFocuse)
            {
                //绘制按钮的边框
                ControlPaint.DrawBorder(g, borderRect, backColor, ButtonBorderStyle.Solid);
            }
            //鼠标滑过按钮
            else if (btnStyle == buttonStyle.ButtonMouseOver)
            {
                borderPen.Color = Color.FromArgb(200, 35, 174, 57);//将浅绿色变深，鼠标滑过效果
                ControlPaint.DrawBorder(g, borderRect, borderPen.Color, ButtonBorderStyle.Solid);
                using (SolidBrush fill = new SolidBrush(Color.FromArgb(100, 35, 174, 57)))
                    g.FillRectangle(fill, roundRect);
            }
            //鼠标滑过按钮焦点
            else if (btnStyle == buttonStyle.ButtonFocuseAndMouseOver)
            {
                borderPen.Color = Color.FromArgb(200, 35, 174, 57);//将浅绿色变深，鼠标滑过效果
                ControlPaint.DrawBorder(g, borderRect, borderPen.Color, ButtonBorderStyle.Solid);
                using (SolidBrush fill = new SolidBrush(Color.FromArgb(100, 35, 174, 57)))
                    g.FillRectangle(fill, roundRect);
            }
            //按钮禁用
            else if (btnStyle == buttonStyle.Disabled)
            {
                borderPen.Color = disbackColor;
                ControlPaint.DrawBorder(g, borderRect, borderPen.Color, ButtonBorderStyle.Solid);
                // Alpha 60 keeps the grey wash faint, so the disabled face stays lighter than its
                // solid grey border.
                Brush disBrush = new SolidBrush(Color.FromArgb(60, 205, 212, 215));//浅灰，边框和矩形填充一样的颜色
                g.FillRectangle(disBrush, roundRect);
                disBrush.Dispose();
            }


            // Leaves the Graphics in default smoothing before the text is drawn, whatever mode the
            // caller had set.
            g.SmoothingMode = SmoothingMode.Default;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            // Removes every ampersand so mnemonic markers are not drawn literally; a doubled && is
            // removed entirely as well.
            text = text.Replace("&", "");

            Color textColor = ForeColor;
            if (btnStyle == buttonStyle.Disabled)
            {
                textColor = disbackColor;
            }
            using (SolidBrush textBrush = new SolidBrush(textColor))
                g.DrawString(text, font, textBrush, (rect.Left + rect.Right) / 2f, (rect.Top + 2 + rect.Bottom) / 2f, format);

            format.Dispose();
            borderPen.Dispose();
        }

        /// <summary>
        /// 绘制自定义按钮，常用于button的Paint事件
        /// </summary>
        /// <param name="Text">按钮文本</param>
        /// <param name="g">绘图用的Graphics</param>
        /// <param name="rect">绘制按钮的矩形范围</param>
        /// <param name="btnStyle">绘制按钮的风格</param>
        public static void DrawRoundButton(string Text, Graphics g, Rectangle rect, buttonStyle btnStyle)
        {
            Color backColor = Color.FromArgb(35, 174, 57);//浅绿
            Color foreColor = Color.White;

            // Clears the entire drawing surface, not just rect, so anything painted earlier
            // through this Graphics is erased.
            g.Clear(Color.White);//背景假透明，设置白色背景
            // High-quality smoothing applies to the shape drawing below and is switched back to
            // Default before the label is drawn.
            g.SmoothingMode = SmoothingMode.HighQuality;

            SolidBrush sb = new SolidBrush(backColor);
            Pen mypen = new Pen(backColor, 1f);
            mypen.DashStyle = DashStyle.Solid;

            // Hover, focus and pressed paint the same solid green; Disabled paints grey, so the
            // white text stays readable.
            if (btnStyle == buttonStyle.ButtonMouseOver || btnStyle == buttonStyle.ButtonFocuseAndMouseOver || btnStyle == buttonStyle.ButtonPressed)
            {
                g.DrawRectangle(mypen, rect);
                g.FillRectangle(sb, rect);
            }
            // ButtonFocuseAndMouseOver also passed the previous check, so it is painted green a
            // second time with the same result.
            if (btnStyle == buttonStyle.ButtonFocuse || btnStyle == buttonStyle.ButtonFocuseAndMouseOver)
            {
                g.DrawRectangle(mypen, rect);
                g.FillRectangle(sb, rect);
            }
            // Grey fill without an outline; the white label drawn below stays readable on it.
            if (btnStyle == buttonStyle.Disabled)
            {
                using (SolidBrush disBrush = new SolidBrush(Color.FromArgb(205, 212, 215)))
                    g.FillRectangle(disBrush, rect);
            }
            // The normal state swaps the 1-pixel green pen for a 12-pixel pale one; a stroke is
            // centred on the rectangle edge, so it spreads 6 pixels outside rect as well as
            // inside.
            if (btnStyle == buttonStyle.ButtonNormal)
            {
                // Disposed before reassignment because the final Dispose only reaches whichever
                // pen mypen holds at the end.
                mypen.Dispose();
                mypen = new Pen(Color.FromArgb(243, 251, 255), 12f);
                g.DrawRectangle(mypen, rect);
                using (SolidBrush fill = new SolidBrush(Color.FromArgb(243, 251, 255)))
                    g.FillRectangle(fill, rect);
            }

            g.SmoothingMode = SmoothingMode.Default;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center; //水平居中
            format.LineAlignment = StringAlignment.Center; //垂直居中
            Text = Text.Replace("&", "");
            // Green text on the pale normal face, white text on the green or grey faces of every
            // other state.
            using (Font font = new Font("宋体", 9f, FontStyle.Bold))
            using (SolidBrush textBrush = new SolidBrush(btnStyle == buttonStyle.ButtonNormal ? backColor : foreColor))
                g.DrawString(Text, font, textBrush, (rect.Left + rect.Right) / 2f, (rect.Top + 2 + rect.Bottom) / 2f, format);

            format.Dispose();
            mypen.Dispose();
            sb.Dispose();
        }


        /// <summary>
        /// Goes clockwise from the top edge: each side is a line shortened by r at both ends, each
        /// corner a quarter arc in a 2r-square box swept from 270, 0, 90 and 180 degrees. For
        /// rectangle 0,0,100,40 with r 10, the top line runs from (10,0) to (90,0) and the
        /// top-right arc sits in box (80,0,20,20). The caller must dispose the returned path.
        /// </summary>
        private static GraphicsPath GetRoundRectangle(Rectangle rectangle, int r)
        {
            int l = 2 * r;
            GraphicsPath gp = new GraphicsPath();
            gp.AddLine(new Point(rectangle.X + r, rectangle.Y), new Point(rectangle.Right - r, rectangle.Y));
            gp.AddArc(new Rectangle(rectangle.Right - l, rectangle.Y, l, l), 270, 90);
            gp.AddLine(new Point(rectangle.Right, rectangle.Y + r), new Point(rectangle.Right, rectangle.Bottom - r));
            gp.AddArc(new Rectangle(rectangle.Right - l, rectangle.Bottom - l, l, l), 0, 90);
            gp.AddLine(new Point(rectangle.Right - r, rectangle.Bottom), new Point(rectangle.X + r, rectangle.Bottom));
            gp.AddArc(new Rectangle(rectangle.X, rectangle.Bottom - l, l, l), 90, 90);
            gp.AddLine(new Point(rectangle.X, rectangle.Bottom - r), new Point(rectangle.X, rectangle.Y + r));
            gp.AddArc(new Rectangle(rectangle.X, rectangle.Y, l, l), 180, 90);
            return gp;
        }


        /// <summary>  
        /// 已知Graphics对象、画笔、要画的矩形区域、角的半径，画出圆角矩形  
        /// </summary>  
        /// <param name="g">Graphics对象</param>  
        /// <param name="pen">画笔Pen</param>  
        /// <param name="rect">圆角矩形范围</param>  
        /// <param name="cornerRadius">角的半径</param>  
        public static void DrawRoundRectangle(Graphics g, Pen pen, Rectangle rect, int cornerRadius)
        {
            // The path is temporary and disposed right after the stroke; the pen stays owned by
            // the caller.
            using (GraphicsPath roundRect = CreateRoundedRectanglePath(rect, cornerRadius))
            {
                g.DrawPath(pen, roundRect);
            }
        }  
        /// <summary>  
        /// 已知Graphics对象、画刷、要画的矩形区域、角的半径，画出圆角矩形  
        /// </summary>  
        /// <param name="g">Graphics对象</param>  
        /// <param name="brush">画刷-brush</param>  
        /// <param name="rect">圆角矩形范围</param>  
        /// <param name="cornerRadius">角的半径</param>  
        public static void FillRoundRectangle(Graphics g, Brush brush, Rectangle rect, int cornerRadius)
        {
            // Builds the same path as DrawRoundRectangle, fills it instead of stroking it, and
            // releases it straight away.
            using (GraphicsPath roundRect = CreateRoundedRectanglePath(rect, cornerRadius))
            {
                g.FillPath(brush, roundRect);
            }
        }  
        /// <summary>  
        /// 根据矩形范围，半径，创建GDI+圆角矩形路径  
        /// </summary>  
        /// <param name="rect">矩形范围</param>  
        /// <param name="cornerRadius">角的半径</param>  
        /// <returns>GraphicsPath对象</returns>  
        static internal GraphicsPath CreateRoundedRectanglePath(Rectangle rect, int cornerRadius)
        {
            // Starts at the top-left corner and goes clockwise, each corner a 90-degree arc in a
            // box two radii square; for rect 0,0,100,40 and radius 10 the boxes sit at (0,0),
            // (80,0), (80,20) and (0,20), each 20 by 20. The caller owns the returned path.
            GraphicsPath roundedRect = new GraphicsPath();
            roundedRect.AddArc(rect.X, rect.Y, cornerRadius * 2, cornerRadius * 2, 180, 90);
            // Segments in one figure are joined automatically, so each line connects to the end of
            // the previous arc even where its given start point differs.
            roundedRect.AddLine(rect.X + cornerRadius, rect.Y, rect.Right - cornerRadius * 2, rect.Y);
            roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y, cornerRadius * 2, cornerRadius * 2, 270, 90);
            roundedRect.AddLine(rect.Right, rect.Y + cornerRadius * 2, rect.Right, rect.Y + rect.Height - cornerRadius * 2);
            roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y + rect.Height - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0, 90);
            roundedRect.AddLine(rect.Right - cornerRadius * 2, rect.Bottom, rect.X + cornerRadius * 2, rect.Bottom);
            roundedRect.AddArc(rect.X, rect.Bottom - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90);
            roundedRect.AddLine(rect.X, rect.Bottom - cornerRadius * 2, rect.X, rect.Y + cornerRadius * 2);
            // Joins the last edge back to the first arc so the outline strokes as one closed
            // shape.
            roundedRect.CloseFigure();
            return roundedRect;
        }


    }
}
