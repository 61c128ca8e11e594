using System;
using System.Windows.Forms;

namespace fendano.Tools
{
    /// <summary>
    /// Tells that the window patrol closed a window.
    /// </summary>
    public partial class FormAlert : Form
    {
        public FormAlert()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
