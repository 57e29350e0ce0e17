/*
 * Runs the main form as a single instance: it creates a named mutex already owned, and if another
 * process already holds that name, it shows a warning and exits.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace CIMap2
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            bool createdNew;
            Mutex mutex = new Mutex(true, "CIMap2", out createdNew);
            if (createdNew == false)
            {
                System.Windows.Forms.MessageBox.Show("二重に起動できません。", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new CIMapForm());

            // Reached once the main form closes, freeing the name for the next start.
            mutex.ReleaseMutex();
        }
    }
}
