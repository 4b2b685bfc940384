/*
 * Starts the Windows Forms application on a single-threaded apartment thread with visual styles
 * on, and runs Form1 until it closes.
 */
using System;
using System.Windows.Forms;

namespace nc_hpgl
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
