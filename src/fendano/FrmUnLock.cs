using System;
using System.Windows.Forms;

namespace fendano
{
    /// <summary>
    /// Asks for the password while the program is locked. CheckBox1 checked unlocks this session
    /// only; unchecked clears the lock for good (FrmMain reads it so).
    /// </summary>
    public partial class FrmUnLock : Form
    {
        public FrmUnLock()
        {
            InitializeComponent();
        }

        public bool VerifyPassword { get; set; }

        private void FrmUnLock_Shown(object sender, EventArgs e)
        {
            txtPassword.Text = "";
            txtPassword.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty input hashes to "", which is what Config.Password answers for the empty
            // password.
            if (global::MD5.GetMD5Hash(txtPassword.Text) != Config.Password)
            {
                MessageBox.Show("密码错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPassword.SelectAll();
                return;
            }
            VerifyPassword = true;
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
