/*
 * Shows every exception that no code catches and writes it, with its stack trace, to the error
 * output. An exception on the window thread leaves the program running.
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
            ShowError((Exception)e.ExceptionObject);
        }

        private static void ShowError(Exception ex)
        {
            Console.Error.WriteLine(ex.ToString());
            FileHelper.ShowError(ex.Message);
        }
    }
}
