/*
 * Registers system-wide hot keys for a hidden window of its own and raises KeyPressed when one of
 * them is pressed. Each registration gets the next id; HookUnregisterHotKey releases them all.
 */
using System;
using System.Windows.Forms;

namespace DocumentOrganizer
{
    public sealed class KeyboardHook : IDisposable
    {
        /// <summary>
        /// The hidden window that receives WM_HOTKEY.
        /// </summary>
        private class Window : Control
        {
            private static int WM_HOTKEY = 0x0312;

            public event EventHandler<KeyPressedEventArgs> KeyPressed;

            public Window()
            {
                this.Visible = false;
                this.CreateHandle();
            }

            protected override void WndProc(ref Message m)
            {
                base.WndProc(ref m);

                if (m.Msg == WM_HOTKEY)
                {
                    // LParam holds the key in its high word and the modifiers in its low word.
                    Keys key = (Keys)(((int)m.LParam >> 16) & 0xFFFF);
                    ModifierKeys modifier = (ModifierKeys)((int)m.LParam & 0xFFFF);

                    if (KeyPressed != null)
                        KeyPressed(this, new KeyPressedEventArgs(modifier, key));
                }
            }
        }

        private Window _window = new Window();
        private int _currentId;

        public event EventHandler<KeyPressedEventArgs> KeyPressed;

        public KeyboardHook()
        {
            _window.KeyPressed += delegate (object sender, KeyPressedEventArgs args)
            {
                if (KeyPressed != null)
                    KeyPressed(this, args);
            };
        }

        public void RegisterHotKey(ModifierKeys modifier, Keys key)
        {
            _currentId = _currentId + 1;
            User32HotKey.RegisterHotKey(_window.Handle, _currentId, (uint)modifier, (uint)key);
        }

        public void HookUnregisterHotKey()
        {
            for (int i = _currentId; i > 0; i--)
            {
                User32HotKey.UnregisterHotKey(_window.Handle, i);
            }
        }

        public void Dispose()
        {
            HookUnregisterHotKey();
            _window.Dispose();
        }
    }
}
