/*
 * Main either hands a path argument to another running instance or starts the application itself.
 * When the first argument names an existing file or directory, it looks for another process with
 * the same name, waits until that process has a main window, sends it the path, and exits.
 * Otherwise it sets up visual styles, exit and exception handlers, and then shows either the
 * uninstall questionnaire or the main form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DocumentOrganizer;
using Process = DocumentOrganizer.User32Messages.Process;

namespace App.Resources
{
    internal static class AppLauncher
    {
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(int hWnd,      // handle to destination window 
          uint Msg,       // message 
          long wParam,    // first message parameter 
          [MarshalAs(UnmanagedType.LPStr)] string lParam // second message parameter 
          );


        [STAThread]
        static void Main(string[] args)
        {
            // Only an argument naming an existing file or directory triggers the hand-off. Any
            // other argument, including the uninstall flag, goes straight to normal startup.
            if (args != null && args.Length > 0 && (File.Exists(args[0]) || Directory.Exists(args[0])))
            {
                Process[] instances = Process.GetProcessesByName("ZENDATRA");

                // running is the index of the first instance that has not exited and is not this
                // process, or -1 when there is none.
                int running = -1;
                for (int c = 0; c <= instances.GetUpperBound(0); c++)
                {
                    if (!instances[c].HasExited && instances[c].Id != Process.GetCurrentProcess().Id)
                    {
                        running = c;
                        break;
                    }
                }

                if (running != -1 && instances.Length > 0 && (Process.GetCurrentProcess().Id != instances[running].Id))
                {
                    // A newly started instance can report a zero window handle. The loop keeps
                    // checking until a handle appears or no other instance remains.
                    IntPtr hWnd = instances[running].MainWindowHandle;

                    while (hWnd == IntPtr.Zero && running != -1)
                    {
                        Application.DoEvents();

                        MessageHelper.PostMessage((IntPtr)MessageHelper.HWND_BROADCAST, MessageHelper.WM_ACTIVATEAPP, IntPtr.Zero, IntPtr.Zero);

                        // The list is rebuilt on each pass, so an instance that exits drops out
                        // and ends the wait with running set to -1.
                        instances = Process.GetProcessesByName("ZENDATRA");

                        running = -1;
                        for (int s = 0; s <= instances.GetUpperBound(0); s++)
                        {
                            if (!instances[s].HasExited && instances[s].Id != Process.GetCurrentProcess().Id)
                            {
                                running = s;
                                break;
                            }
                        }
                        if (running != -1)
                        {
                            hWnd = instances[running].MainWindowHandle;
                        }
                    }

                    MessageHelper mh = new MessageHelper();

                    // When the running instance has ended meanwhile, this start opens the path itself.
                    if (running != -1)
                    {
                        // This process ends right after passing the path and shows no window of
                        // its own.
                        mh.sendWindowsStringMessage(hWnd, IntPtr.Zero, args[0]);

                        Environment.Exit(0);
                        return;
                    }
                }
            }


            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            AppDomain.CurrentDomain.ProcessExit += new EventHandler(FileHelper.CurrentDomain_ProcessExit);
            GlobalExceptionHandler.RegisterHandlers();

            // With the uninstall prefix, only the modal questionnaire runs, and Main then returns
            // without creating the main form.
            if (args.Length > 0 && args[0].StartsWith(ConstantParameters.UNINSTALFLAG))
            {
                frmUninstallQuestionnaire f = new frmUninstallQuestionnaire();
                f.ShowDialog();
            }
            else
            {
                if (args.Length > 0)
                {
                    if (File.Exists(args[0]) || Directory.Exists(args[0]))
                    {
                        // Reaching this line with an existing path means no other instance took
                        // the path, so this instance keeps it.
                        frmMain.FILEPATH = args[0];
                    }
                }
                AppDomain.CurrentDomain.ProcessExit += new EventHandler(ExitHandlersAlt.CurrentDomain_ProcessExit);

                // When RenMove is set, Main returns before the update screen and the main form.
                if (frmProsEggrafi.RenMove) return;

                DocumentOrganizer.frmUpdate.ShowUpdateScreen();

                User32Messages.Listen();
                // An existing frmMain.Instance is reused. If that instance is already disposed, no
                // form runs and the process exits.
                if (frmMain.Instance == null)
                {
                    Application.Run(new frmMain());
                }
                else if (!frmMain.Instance.IsDisposed)
                {
                    Application.Run(frmMain.Instance);
                }

                Environment.Exit(0);
            }
        }
    }

}
