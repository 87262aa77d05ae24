/*
 * Stand-in for the user32 hot key functions RegisterHotKey and UnregisterHotKey. X11 under Mono
 * has no system-wide hot keys: a registration is kept here, and when its key combination goes down
 * in any window of the program, the key press is taken and WM_HOTKEY (0x312) is sent to the
 * registered window as Windows sends it: WParam = the id, LParam low word = the modifiers
 * (MOD_ALT 1, MOD_CONTROL 2, MOD_SHIFT 4, MOD_WIN 8), high word = the key. The Windows key is
 * tracked from its own key presses, since Control.ModifierKeys does not report it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DocumentOrganizer
{
    public class User32HotKey : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;
        private const int WM_HOTKEY = 0x0312;

        private class HotKey
        {
            public IntPtr hWnd;
            public int id;
            public uint modifiers;
            public uint vk;
        }

        private static List<HotKey> hotKeys = new List<HotKey>();
        private static User32HotKey filter;
        private static bool winDown;

        public static bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk)
        {
            foreach (HotKey h in hotKeys)
            {
                if (h.modifiers == fsModifiers && h.vk == vk) return false;
            }
            HotKey hotKey = new HotKey();
            hotKey.hWnd = hWnd;
            hotKey.id = id;
            hotKey.modifiers = fsModifiers;
            hotKey.vk = vk;
            hotKeys.Add(hotKey);
            if (filter == null)
            {
                filter = new User32HotKey();
                Application.AddMessageFilter(filter);
            }
            return true;
        }

        public static bool UnregisterHotKey(IntPtr hWnd, int id)
        {
            return hotKeys.RemoveAll(delegate (HotKey h) { return h.hWnd == hWnd && h.id == id; }) > 0;
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN && m.Msg != WM_KEYUP && m.Msg != WM_SYSKEYUP) return false;
            Keys key = (Keys)m.WParam.ToInt32() & Keys.KeyCode;
            if (key == Keys.LWin || key == Keys.RWin)
            {
                winDown = m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN;
                return false;
            }
            if (m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP) return false;
            Keys pressed = Control.ModifierKeys;
            uint modifiers = 0;
            if ((pressed & Keys.Alt) == Keys.Alt) modifiers |= (uint)ModifierKeys.Alt;
            if ((pressed & Keys.Control) == Keys.Control) modifiers |= (uint)ModifierKeys.Control;
            if ((pressed & Keys.Shift) == Keys.Shift) modifiers |= (uint)ModifierKeys.Shift;
            if (winDown) modifiers |= (uint)ModifierKeys.Win;
            foreach (HotKey h in hotKeys.ToArray())
            {
                if (h.modifiers == modifiers && h.vk == (uint)key)
                {
                    User32Messages.Deliver(Message.Create(h.hWnd, WM_HOTKEY, (IntPtr)h.id, (IntPtr)(((int)h.vk << 16) | (int)h.modifiers)));
                    return true;
                }
            }
            return false;
        }
    }
}
