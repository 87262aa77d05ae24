/*
 * Stand-in for user32 window messaging between processes: SendMessage with WM_COPYDATA,
 * PostMessage (also to HWND_BROADCAST), and what Windows tells of other processes: their main
 * window handle (Process.MainWindowHandle, always zero under Mono) and their name (Mono names every
 * other Mono process "mono-sgen" in Process.GetProcessesByName; here the name is that of the .exe
 * on the process's command line), given by the nested Process class. Each process that calls Listen()
 * accepts messages on a loopback port and files "<main window handle> <port>" under its process
 * id in a folder in the temp directory; the handle is written once one of its forms is visible.
 * A received message reaches the window's WndProc on its UI thread as a Message shaped like the
 * Windows one: for WM_COPYDATA, LParam points to a COPYDATASTRUCT whose lpData holds a copy of the
 * sender's cbData bytes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace DocumentOrganizer
{
    public class User32Messages
    {
        private const int HWND_BROADCAST = 0xFFFF;
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "user32-windows");
        private static int port;

        // The native layout of COPYDATASTRUCT.
        private struct CopyData
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        public static void Listen()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            WriteEntry(IntPtr.Zero);
            Thread thread = new Thread(delegate ()
            {
                try
                {
                    while (true)
                    {
                        Receive(listener.AcceptTcpClient());
                    }
                }
                catch (ObjectDisposedException)
                {
                    // The process is ending and has closed the listener.
                }
            });
            thread.IsBackground = true;
            thread.Start();
            Application.Idle += OnIdle;
        }

        private static void OnIdle(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f.Visible)
                {
                    Application.Idle -= OnIdle;
                    WriteEntry(f.Handle);
                    return;
                }
            }
        }

        private static void WriteEntry(IntPtr hWnd)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Path.Combine(Folder, Process.GetCurrentProcess().Id.ToString()), hWnd.ToInt64() + " " + port);
        }

        // Stands in for System.Diagnostics.Process where the program asks for another instance of
        // itself and its main window.
        public class Process
        {
            private System.Diagnostics.Process process;

            private Process(System.Diagnostics.Process process)
            {
                this.process = process;
            }

            public int Id { get { return process.Id; } }

            public bool HasExited { get { return process.HasExited; } }

            public IntPtr MainWindowHandle
            {
                get
                {
                    string entry = Path.Combine(Folder, process.Id.ToString());
                    if (!File.Exists(entry)) return IntPtr.Zero;
                    return (IntPtr)long.Parse(File.ReadAllText(entry).Split(' ')[0]);
                }
            }

            public static Process GetCurrentProcess()
            {
                return new Process(System.Diagnostics.Process.GetCurrentProcess());
            }

            public static Process[] GetProcessesByName(string processName)
            {
                List<Process> found = new List<Process>();
                foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcesses())
                {
                    try
                    {
                        foreach (string arg in File.ReadAllText("/proc/" + process.Id + "/cmdline").Split('\0'))
                        {
                            if (arg.EndsWith(".exe") && Path.GetFileNameWithoutExtension(arg) == processName)
                            {
                                found.Add(new Process(process));
                                break;
                            }
                        }
                    }
                    catch (IOException)
                    {
                        // The process has ended meanwhile.
                    }
                }
                return found.ToArray();
            }
        }

        public static int SendMessage<T>(IntPtr hWnd, int msg, IntPtr wParam, ref T lParam) where T : struct
        {
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(T)));
            Marshal.StructureToPtr(lParam, p, false);
            CopyData cds = (CopyData)Marshal.PtrToStructure(p, typeof(CopyData));
            byte[] data = new byte[cds.cbData];
            Marshal.Copy(cds.lpData, data, 0, cds.cbData);
            Marshal.DestroyStructure(p, typeof(T));
            Marshal.FreeHGlobal(p);
            return Send(hWnd, msg, wParam, cds.dwData, data);
        }

        public static IntPtr PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            return (IntPtr)Send(hWnd, msg, wParam, lParam, null);
        }

        // Hands the message to every process whose entry names hWnd (all of them for
        // HWND_BROADCAST) and returns the last window's result, 0 when none was reached.
        private static int Send(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam, byte[] data)
        {
            int result = 0;
            if (!Directory.Exists(Folder)) return result;
            foreach (string entry in Directory.GetFiles(Folder))
            {
                string[] parts = File.ReadAllText(entry).Split(' ');
                if (hWnd.ToInt64() != HWND_BROADCAST && parts[0] != hWnd.ToInt64().ToString()) continue;
                try
                {
                    using (TcpClient client = new TcpClient("127.0.0.1", int.Parse(parts[1])))
                    {
                        BinaryWriter writer = new BinaryWriter(client.GetStream());
                        writer.Write(hWnd.ToInt64());
                        writer.Write(msg);
                        writer.Write(wParam.ToInt64());
                        writer.Write(lParam.ToInt64());
                        writer.Write(data == null ? -1 : data.Length);
                        if (data != null) writer.Write(data);
                        writer.Flush();
                        result = new BinaryReader(client.GetStream()).ReadInt32();
                    }
                }
                catch (SocketException)
                {
                    // The process has ended: its entry is left over.
                    File.Delete(entry);
                }
            }
            return result;
        }

        private static void Receive(TcpClient client)
        {
            using (client)
            {
                BinaryReader reader = new BinaryReader(client.GetStream());
                IntPtr hWnd = (IntPtr)reader.ReadInt64();
                int msg = reader.ReadInt32();
                IntPtr wParam = (IntPtr)reader.ReadInt64();
                IntPtr lParam = (IntPtr)reader.ReadInt64();
                int length = reader.ReadInt32();
                byte[] data = length < 0 ? null : reader.ReadBytes(length);
                int result = 0;
                if (Application.OpenForms.Count > 0)
                {
                    Application.OpenForms[0].Invoke((MethodInvoker)delegate ()
                    {
                        try
                        {
                            result = Dispatch(hWnd, msg, wParam, lParam, data);
                        }
                        catch (TargetInvocationException e)
                        {
                            // As from the window's message loop, the program's handler gets it.
                            Application.OnThreadException(e.InnerException);
                        }
                    });
                }
                new BinaryWriter(client.GetStream()).Write(result);
            }
        }

        private static int Dispatch(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam, byte[] data)
        {
            IntPtr buffer = IntPtr.Zero;
            if (data != null)
            {
                CopyData cds = new CopyData();
                cds.dwData = lParam;
                cds.cbData = data.Length;
                cds.lpData = Marshal.AllocHGlobal(data.Length);
                Marshal.Copy(data, 0, cds.lpData, data.Length);
                buffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CopyData)));
                Marshal.StructureToPtr(cds, buffer, false);
                lParam = buffer;
            }
            int result = 0;
            if (hWnd.ToInt64() == HWND_BROADCAST)
            {
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    result = Deliver(Message.Create(Application.OpenForms[i].Handle, msg, wParam, lParam));
                }
            }
            else
            {
                result = Deliver(Message.Create(hWnd, msg, wParam, lParam));
            }
            if (buffer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(((CopyData)Marshal.PtrToStructure(buffer, typeof(CopyData))).lpData);
                Marshal.FreeHGlobal(buffer);
            }
            return result;
        }

        // Calls the WndProc of the control or NativeWindow that owns m.HWnd.
        public static int Deliver(Message m)
        {
            object window = Control.FromHandle(m.HWnd);
            Type type = typeof(Control);
            if (window == null)
            {
                window = NativeWindow.FromHandle(m.HWnd);
                type = typeof(NativeWindow);
            }
            if (window == null) return 0;
            object[] args = new object[] { m };
            type.GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, args);
            return ((Message)args[0]).Result.ToInt32();
        }
    }
}
