/*
 * User control with buttons for the window patrol settings dialog and a calendar window. Accepting
 * the patrol dialog regenerates the page script, reloads the strict words and copies the patrol
 * settings into the tool-side Config. The calendar form is kept in a static field and reused.
 */
using fendano.MyControl;
using fendano.Tools;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace fendano
{
    public partial class ToolsPanel : UserControl
    {
        public ToolsPanel()
        {
            InitializeComponent();

            // Kids mode makes the panel 12 pixels taller than the designer height of 552.
            if (Config.KidsMode)
            {
                this.Size=new Size(898, 564);
            }
            else
            {
                this.Size=new Size(898, 552);
            }
        }

        private void btnFormPatrol_Click(object sender, EventArgs e)
        {
            FormPatrol fp = new FormPatrol();
            if (fp.ShowDialog() == DialogResult.OK)
            {
                ScriptInjector.GenerateJS();
                // Runs after GenerateJS, whose Update call has already reloaded the strict list
                // once.
                ProxyServerConsole.ReadStrictWordList();
                // The tool-side Config is a separate class from fendano.Config, so the new values are
                // copied across by hand.
                Tools.Config.PatrolBrowser = Config.PatrolBrowser;
                Tools.Config.PatrolSwitch = Config.PatrolOtherSwitch;
                Tools.Config.PatrolAlert = Config.PatrolAlert;
            }
            fp.Dispose();
        }

        private void btnSKCalendar_Click(object sender, EventArgs e)
        {
            ShowSKCalendar();
        }

        /// <summary>
        /// 日历
        /// </summary>
        static frmCalendar frm;
        public void ShowSKCalendar()
        {
            // Created once and shared by every panel, so later clicks show the same form.
            if (frm == null)
                frm = new frmCalendar();

            frm.ShowCalendar();
        }
    }
}
