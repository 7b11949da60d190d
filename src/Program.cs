/*
 * Starts the WinForms app with FormStart as the main window. Unhandled exceptions from the UI loop
 * and from other threads go to one handler, which asks whether to report the error and, on yes,
 * opens a pre-filled mail message through the shell.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.XPath;

namespace MiviNia
{
    static class Program
    {
        /// <summary>
        /// Az alkalmazás fő belépési pontja.
        /// </summary>
        [STAThread]
        static void Main()
        {
             Application.EnableVisualStyles();
             Application.SetCompatibleTextRenderingDefault(false);
             // ThreadException catches exceptions on the UI message loop; UnhandledException
             // catches those on other threads, where the process still ends after the handler
             // returns.
             Application.ThreadException += Application_ThreadException;
             AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            Application.Run(new FormStart());
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject may not be an Exception; then null is passed on and shown as
            // "<null>".
            HandleException(e.ExceptionObject as Exception);
        }

        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception);
        }

        private static void HandleException(Exception ex)
        {
            string exstr = ex == null ? "<null>" : ex.ToString();
            if(MessageBox.Show("Hiba történt az alkalmazásban.\r\nElküldi a hibát a fejlesztőknek?", "VPrez - Hiba", MessageBoxButtons.YesNo) == DialogResult.Yes)
	    {
	        // The subject carries the assembly version and the body the full exception text, both
	        // escaped for the mailto link; the shell picks the mail client.
	        Process.Start(new ProcessStartInfo("mailto:support@helpdesk.example?subject=" + Uri.EscapeDataString("VPrez hiba - V" + typeof(Program).Assembly.GetName().Version) + "&body=" + Uri.EscapeDataString(exstr)){
		    UseShellExecute = true
		});
	    }
        }
    }
}
