/*
 * Process exit handler registered by AppLauncher.Main; the same as FileHelper's.
 */
using System;
using App.Resources;

namespace DocumentOrganizer
{
    public class ExitHandlersAlt
    {
        public static void CurrentDomain_ProcessExit(object sender, EventArgs e)
        {
            FileHelper.CurrentDomain_ProcessExit(sender, e);
        }
    }
}
