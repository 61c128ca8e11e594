using System;
using System.Windows.Forms;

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
            // Only buttons placed directly in panel1 get the handler.
            foreach (Control control in panel1.Controls)
            {
                fendano.MyControl.PanelButton pb = control as fendano.MyControl.PanelButton;
                if (pb != null)
                {
                    pb.Click += button_Click;
                }
            }
        }

        private void button_Click(object sender, EventArgs e)
        {
            foreach (Control control in panel1.Controls)
            {
                fendano.MyControl.PanelButton pb = control as fendano.MyControl.PanelButton;
                if (pb != null)
                {
                    pb.Checked = false;
                    pb.Invalidate();
                }
            }
            // Every button was just cleared, so toggling leaves the clicked one checked and all
            // others unchecked.
            fendano.MyControl.PanelButton pbSender = sender as fendano.MyControl.PanelButton;
            pbSender.Checked = !pbSender.Checked;
        } 
    }
}
