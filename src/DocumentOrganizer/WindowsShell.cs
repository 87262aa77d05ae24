/*
 * Registers and releases a system-wide hotkey for a Windows Forms form through the user32
 * RegisterHotKey and UnregisterHotKey functions. A Keys value is split into a Win32 modifier mask
 * and a bare key code. The form's hash code serves as the hotkey id and is kept in one static
 * field, so the later release call passes the same id. Registering a second form overwrites that
 * stored id.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DocumentOrganizer
{
    public class WindowsShell
    {
        /// <summary>
        /// This delegate will used to hookup our own event handler to get the HotKey Event.
        /// </summary>
        private delegate void HotKeyCallback();

        //Use This variable to Unregister HotKey.
        private static int hotKeyId;

        //NOTE:
        // Keep in mind that you need these Native functions in order to Register the 
        // Desired Hot Key.     
        [DllImport("user32.dll")]
        private static extern bool RegisterHotKey(IntPtr hWnd,
                                                  int id,
                                                  uint fsModifiers,
                                                  uint vlc);

        [DllImport("user32.dll")]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);


        public WindowsShell()
        {
        }

        /// <summary>
        /// These are the modifier bit values of the Win32 hotkey API, plus the message number
        /// Windows posts to the form's window when the hotkey is pressed.
        /// </summary>
        public static int MOD_ALT = 0x0001;
        public static int MOD_CONTROL = 0x0002;
        public static int MOD_SHIFT = 0x0004;
        public static int MOD_WIN = 0x0008;
        public static int WM_HOTKEY = 0x0312;

        //指定したフォームを使用してホットキーの設定を行います
        public static void RegisterHotKey(Form f, Keys key)
        {
            int modifiers = 0;

            // Each Keys modifier flag is tested on its own and mapped to its Win32 bit; for
            // example Control|Shift|F5 gives 0x0002|0x0004 = 0x0006. LWin is a key code, not a
            // flag, so it is compared with the whole key code.
            if ((key & Keys.Alt) == Keys.Alt)
                modifiers |= MOD_ALT;
            if ((key & Keys.Control) == Keys.Control)
                modifiers |= MOD_CONTROL;
            if ((key & Keys.Shift) == Keys.Shift)
                modifiers |= MOD_SHIFT;
            if ((key & Keys.KeyCode) == Keys.LWin)
                modifiers |= MOD_WIN;

            // Alt, Control and Shift are stripped so only the key code is passed as the virtual
            // key; in the example above F5 remains.
            Keys k = key & ~Keys.Alt & ~Keys.Control & ~Keys.Shift;

            // The stored id must match at release time, because UnregisterHotKey has no other way
            // to find this registration.
            hotKeyId = f.GetHashCode();
            RegisterHotKey(f.Handle, hotKeyId, (uint)modifiers, (uint)k);
        }

        //ホットキーを解除します
        public static void UnregisterHotKey(Form f)
        {
            try
            {
                // Passes the id stored by the most recent RegisterHotKey call, whichever form that
                // call was made for.
                UnregisterHotKey(f.Handle, hotKeyId);
            }
            catch (Exception exc)
            {
                // Any exception is shown to the user as its full text instead of being rethrown.
                MessageBox.Show(exc.ToString());
            }
        }


    }
}
