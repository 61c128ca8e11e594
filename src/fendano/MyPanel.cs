/*
 * Makes the PanelButtons in panel1 act as a single-choice group. On load, every PanelButton in
 * panel1 gets the same Click handler. That handler unchecks and repaints all of them and then
 * flips the clicked one.
 */
using System;
using System.Windows.Forms;
using fendano.MyControl;

namespace fendano
{
    public partial class MyPanel : UserControl
    {
        public MyPanel()
        {
            InitializeComponent();
        }

        private void MyPanel_Load(object sender, EventArgs e)
        {
            foreach (Control control in panel1.Controls)
            {
                PanelButton pb = control as PanelButton;
                if (pb != null)
                {
                    // Only buttons already inside panel1 when Load runs are wired up.
                    pb.Click += button_Click;
                }
            }
        }

        private void button_Click(object sender, EventArgs e)
        {
            foreach (Control control in panel1.Controls)
            {
                PanelButton pb = control as PanelButton;
                if (pb != null)
                {
                    pb.Checked = false;
                    pb.Invalidate();
                }
            }
            PanelButton pbSender = sender as PanelButton;
            // The loop above has just cleared the sender as well, so this toggle always leaves the
            // clicked button checked.
            pbSender.Checked = !pbSender.Checked;
        } 
    }
}
