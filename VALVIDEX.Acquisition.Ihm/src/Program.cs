/*
 * Starts the Windows Forms application with the tray-icon form as main form; the program ends when
 * that form closes.
 */
using System;
using System.Windows.Forms;

namespace VALVIDEX.Acquisition.Ihm
{
    internal static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.Run(new FenetreTrayIcon());
        }
    }
}
