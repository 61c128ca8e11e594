using System.Windows.Forms;

namespace fendano
{
    /// <summary>
    /// The home panel of 普通模式: FrmMain hooks the Click of its four pictures.
    /// </summary>
    public partial class MainPanel : UserControl
    {
        public MainPanel()
        {
            InitializeComponent();
        }
    }
}
