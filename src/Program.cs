/*
 * Starts the form on an STA thread, with a named mutex taken at startup allowing only one running
 * instance.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Installer
{
    static class Program
    {
        /// <summary>
        /// Hlavní vstupní bod aplikace.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool isNewInstance = true;
            Mutex mutex = new Mutex(true, "e9ef8606-404c-4ab7-b9e4-224961e3dc0b", out isNewInstance);
            if (!isNewInstance)
            {
                MessageBox.Show("Another instance is already running.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
            // Keeps the mutex reachable until the form closes, so it is not collected and released
            // while the app runs.
            GC.KeepAlive(mutex);
        }
    }
}
