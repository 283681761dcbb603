using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace StartDriverInstallation
{
    // Never seen by the user: it only keeps ShowDialog open until the ngen process has exited.
    public class Form1 : Form
    {
        private Process ngenProc;
        private Timer exitTimer = new Timer();

        public Form1(Process ngenProc)
        {
            this.ngenProc = ngenProc;
            ShowInTaskbar = false;
            Opacity = 0;
            exitTimer.Interval = 200;
            exitTimer.Tick += new EventHandler(exitTimer_Tick);
            exitTimer.Start();
        }

        private void exitTimer_Tick(object sender, EventArgs e)
        {
            if (ngenProc.HasExited)
            {
                exitTimer.Stop();
                Close();
            }
        }
    }
}
