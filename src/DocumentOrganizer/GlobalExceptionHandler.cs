/*
 * Shows and logs every exception that no code catches.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using App.Resources;

namespace DocumentOrganizer
{
    public class GlobalExceptionHandler
    {
        public static void RegisterHandlers()
        {
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ShowError(e.Exception);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ShowError(e.ExceptionObject as Exception);
        }

        private static void ShowError(Exception ex)
        {
            Console.Error.WriteLine(ex);
            MessageBox.Show(ex.ToString());
        }
    }
}
