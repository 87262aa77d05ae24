/*
 * Window messages between two instances of the program: the second instance wakes the running one
 * and hands it a path to import as a WM_COPYDATA message. The user32 calls go to User32Messages.
 */
using System;
using System.Runtime.InteropServices;

namespace DocumentOrganizer
{
    public class MessageHelper
    {
        public const int HWND_BROADCAST = 0xFFFF;
        public const int WM_ACTIVATEAPP = 0x001C;
        public const int WM_COPYDATA = 0x004A;

        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        public static IntPtr PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam)
        {
            return User32Messages.PostMessage(hWnd, Msg, wParam, lParam);
        }

        // Sends msg to hWnd as the string of a WM_COPYDATA message; cbData counts the terminating
        // zero byte.
        public int sendWindowsStringMessage(IntPtr hWnd, IntPtr wParam, string msg)
        {
            COPYDATASTRUCT cds;
            cds.dwData = IntPtr.Zero;
            cds.cbData = System.Text.Encoding.Default.GetBytes(msg).Length + 1;
            cds.lpData = msg;
            return User32Messages.SendMessage(hWnd, WM_COPYDATA, wParam, ref cds);
        }
    }
}
