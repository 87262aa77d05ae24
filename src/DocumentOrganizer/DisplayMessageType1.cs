/*
 * Defines hotkey modifier flags and the two kinds of license message.
 */
using System;
using System.Windows.Forms;

namespace DocumentOrganizer
{
    /// <summary>
    /// The values match the MOD_ constants in WindowsShell; for example Alt|Control is 0x0003.
    /// </summary>
    [Flags]
    public enum ModifierKeys : uint
    {
        None = 0x0000,
        Alt = 0x0001,
        Control = 0x0002,
        Shift = 0x0004,
        Win = 0x0008
    }

    public enum DisplayMessageType1
    {
        License_Expired = 0,
        License_N_Days_Remaining = 1
    }
}
