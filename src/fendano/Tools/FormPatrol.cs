/*
 * A settings dialog for the window patrol's four on/off options, each one a Config flag. The
 * constructor shows the stored values. Only btnOK_Click writes them back, so closing the window
 * any other way leaves Config as it was. Setting DialogResult before Close lets a caller of
 * ShowDialog tell which button ended the dialog.
 */
using System;
using System.Windows.Forms;

namespace fendano.Tools
{
    /// <summary>
    /// 窗体巡警 settings: OK stores them and closes with DialogResult.OK, cancel keeps them.
    /// </summary>
    public partial class FormPatrol : Form
    {
        /// <summary>
        /// InitializeComponent must run first, because the check boxes do not exist until it
        /// creates them.
        /// </summary>
        public FormPatrol()
        {
            InitializeComponent();
            chkBrowser.Checked = fendano.Config.PatrolBrowser;
            chkOther.Checked = fendano.Config.PatrolOtherSwitch;
            chkAlert.Checked = fendano.Config.PatrolAlert;
            chkSysWord.Checked = fendano.Config.PatrolUseSysWord;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            fendano.Config.PatrolBrowser = chkBrowser.Checked;
            fendano.Config.PatrolOtherSwitch = chkOther.Checked;
            fendano.Config.PatrolAlert = chkAlert.Checked;
            fendano.Config.PatrolUseSysWord = chkSysWord.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
