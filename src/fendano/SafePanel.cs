/*
 * Stores the typed password in Config only when both boxes match, then clears them.
 */
using System;
using System.Windows.Forms;

namespace fendano
{
    /// <summary>
    /// 加密访问: sets the password the lock is checked against; FrmMain locks on btnLock.
    /// </summary>
    public partial class SafePanel : UserControl
    {
        public SafePanel()
        {
            InitializeComponent();
        }

        private void btnSetPassword_Click(object sender, EventArgs e)
        {
            // A mismatch warns and returns with both boxes and the stored password unchanged.
            if (txtPassword.Text != txtRepeat.Text)
            {
                MessageBox.Show("两次输入的密码不一致！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Two empty boxes also match, so an empty password is stored.
            Config.Password = txtPassword.Text;
            txtPassword.Text = "";
            txtRepeat.Text = "";
            MessageBox.Show("密码设置成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
