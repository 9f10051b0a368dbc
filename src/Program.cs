/*
 * Starts the application: enables visual styles and GDI text rendering, then runs FrmMain as the
 * main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace ChartForms
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            FrmMain frmMain = new FrmMain();
            if (!frmMain.IsDisposed)
                Application.Run(frmMain);
        }
    }
}
