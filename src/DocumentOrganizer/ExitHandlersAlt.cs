/*
 * Runs when the process exits.
 */
using System;

namespace DocumentOrganizer
{
    public class ExitHandlersAlt
    {
        public static void CurrentDomain_ProcessExit(object sender, EventArgs e)
        {
        }
    }
}
