using System;
using System.Windows.Forms;

namespace fendano
{
    /// <summary>
    /// The page of 戒色模式 and 修身模式.
    /// </summary>
    public partial class BrowserPanel : UserControl
    {
        public BrowserPanel()
        {
            InitializeComponent();
        }

        private bool stop;

        /// <summary>
        /// Set when FrmMain leaves for 普通模式: stops the page.
        /// </summary>
        public bool Stop
        {
            get { return stop; }
            set
            {
                stop = value;
                if (stop)
                    webBrowser1.Stop();
            }
        }

        public void ShowBrowserPanel(SoftModes mode)
        {
            Stop = false;
            webBrowser1.Url = new Uri(mode == SoftModes.戒色模式 ? Config.JieSeURL : Config.XiuShenURL);
            BringToFront();
        }

        /// <summary>
        /// Url = null shows a blank page, as .NET's WebBrowser does; Mono's throws on null.
        /// </summary>
        public class WebBrowserEx : WebBrowser
        {
            public new Uri Url
            {
                get { return base.Url; }
                set { base.Url = value ?? new Uri("about:blank"); }
            }
        }
    }
}
