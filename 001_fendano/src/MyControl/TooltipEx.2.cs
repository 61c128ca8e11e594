using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



namespace fendano.MyControl
{
    /// <summary>
    /// Owner-drawn tooltip with a white background, a green one-pixel border and the standard text
    /// drawing. AutomaticDelay is 200 ms.
    /// </summary>
    public class TooltipEx : System.Windows.Forms.ToolTip
    {

        public TooltipEx()
        {
            InitializeComponent();
        }

        public TooltipEx(System.ComponentModel.IContainer container)
        {
            //
            // Windows.Forms 类撰写设计器的必需项。
            //
            container.Add(this);
            InitializeComponent();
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

        /// <summary>
        /// Fill first, then border, then text, so the fill never covers the border or the text.
        /// </summary>
        private void TooltipEx_Draw(object sender, DrawToolTipEventArgs e)
        {
            Brush brush = new SolidBrush(Color.White);
            e.Graphics.FillRectangle(brush, e.Bounds);
            ControlPaint.DrawBorder(e.Graphics,
                e.Bounds, Color.FromArgb(35, 174, 57),
                ButtonBorderStyle.Solid);

            // Draws the tooltip text with its built-in layout on top of the white fill.
            e.DrawText();
        }

        #region 组件设计器生成的代码
        private System.ComponentModel.Container components = null;
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.AutomaticDelay = 200;
            this.OwnerDraw = true;
            this.Draw += new DrawToolTipEventHandler(TooltipEx_Draw);
        }
        #endregion
    }
}
