using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Configuration;
using App.Resources;
using Xunit;

namespace DocumentOrganizer.Tests
{
    public class ShellTests
    {
        [Fact]
        public void MinimizingHidesToTheTrayAndTheTrayMenuBringsTheWindowBack()
        {
            frmMain main = TestApp.Start();
            NotifyIcon tray = TestApp.Get<NotifyIcon>(main, "ctiTray");
            Assert.True(tray.Visible);
            Assert.Same(TestApp.Get<ContextMenuStrip>(main, "cmTray"), tray.ContextMenuStrip);

            Properties.Settings.Default.MinimizeToWindowsTray = true;
            try
            {
                Minimize(main);
                Assert.False(main.Visible);
                TestApp.Call(tray, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.True(main.Visible && main.ShowInTaskbar);

                Minimize(main);
                TestApp.Click(main, "ctiTrayAlarm");
                Assert.True(main.Visible);

                Minimize(main);
                bool options = false;
                TestApp.OnDialog<frmOptions>(f => { options = true; f.DialogResult = DialogResult.Cancel; });
                TestApp.Click(main, "ctiTrayCalculator");
                Assert.True(main.Visible && options);
            }
            finally
            {
                Properties.Settings.Default.MinimizeToWindowsTray = false;
            }
            Minimize(main);
            Assert.True(main.Visible);

            TestApp.OnDialog<Form>(f => f.DialogResult = DialogResult.Yes);
            TestApp.Click(main, "ctiTrayExit");
            Application.DoEvents();
            Assert.True(main.IsDisposed);
        }

        [Fact]
        public void TheHotKeyFromTheSettingsBringsTheWindowBackAndFollowsAChange()
        {
            frmMain main = TestApp.Start();
            UserSettings.DefaultAuthor = StringResources3.GetString(16501);
            TestApp.Call(main, "OnActivated", EventArgs.Empty);
            main.Hide();
            Assert.True(Press(main, Keys.F2));
            Assert.True(main.Visible);

            UserSettings.DefaultAuthor = StringResources3.GetString(16506);
            TestApp.Call(main, "OnActivated", EventArgs.Empty);
            main.Hide();
            Assert.False(Press(main, Keys.F2));
            Assert.False(main.Visible);
            Assert.True(Press(main, Keys.F3));
            Assert.True(main.Visible);
            TestApp.Close(main);
        }

        [Fact]
        public void APathHandedOverByASecondStartIsImportedUnderTheChosenFolder()
        {
            frmMain main = TestApp.Start();
            User32Messages.Listen();
            Application.RaiseIdle(EventArgs.Empty);
            string file = Path.Combine(TestApp.Profile, "letter.txt");
            File.WriteAllText(file, "hello");
            TestApp.OnDialog<frmFolderSelection>(f => f.DialogResult = DialogResult.OK);
            HandOver(main, file);
            Assert.Equal("letter", TestApp.Root(main).Nodes.Cast<TreeNode>().Single().Text);
            Assert.Equal("hello", main.txtDocument.Text);

            string folder = Path.Combine(TestApp.Profile, "import");
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllText(Path.Combine(folder, "sub", "note.txt"), "x");
            File.WriteAllText(Path.Combine(folder, "sub", "plain"), "x");
            File.WriteAllText(Path.Combine(folder, "sub", "half.tx"), "x");
            TestApp.OnDialog<frmFolderSelection>(f => f.DialogResult = DialogResult.OK);
            TestApp.OnDialog<frmEditName>(f => { f.txtName.Text = "Imported"; f.DialogResult = DialogResult.OK; });
            HandOver(main, folder);
            TreeNode imported = TestApp.Root(main).Nodes[1];
            Assert.Equal("Imported", imported.Text);
            Assert.Single(imported.Nodes[0].Nodes);
            Assert.Equal("note", imported.Nodes[0].Nodes[0].Text);

            // A document chosen as the place: the file goes into the document's folder.
            File.WriteAllText(file.Replace("letter", "reply"), "re");
            TestApp.OnDialog<frmFolderSelection>(f => { f.tvDocuments.SelectedNode = f.tvDocuments.Nodes[0].Nodes[0]; f.DialogResult = DialogResult.OK; });
            HandOver(main, file.Replace("letter", "reply"));
            Assert.Equal(new[] { "letter", "Imported", "reply" }, TestApp.Root(main).Nodes.Cast<TreeNode>().Select(n => n.Text));

            HandOver(main, Path.Combine(TestApp.Profile, "missing.txt"));
            Assert.Equal(3, TestApp.Root(main).Nodes.Count);

            // A real second start, listed before the running instance, hands its path over once
            // that instance's window (this one) is known.
            string memo = file.Replace("letter", "memo");
            File.WriteAllText(memo, "m");
            TestApp.OnDialog<frmFolderSelection>(f => f.DialogResult = DialogResult.OK);
            string own = File.ReadAllText(Path.Combine(Path.GetTempPath(), "user32-windows", Process.GetCurrentProcess().Id.ToString()));
            using (Process start = Launch(memo))
            using (Process instance = Instance(60))
            {
                Directory.CreateDirectory(Windows);
                File.WriteAllText(Path.Combine(Windows, "new"), own);
                File.Move(Path.Combine(Windows, "new"), Path.Combine(Windows, instance.Id.ToString()));
                for (DateTime end = DateTime.Now.AddSeconds(60); !start.HasExited && DateTime.Now < end; ) Application.DoEvents();
                bool handedOver = start.HasExited;
                if (!handedOver) start.Kill();
                instance.Kill();
                Directory.Delete(Windows, true);
                Assert.True(handedOver);
            }
            Assert.Equal("memo", TestApp.Root(main).Nodes[3].Text);

            // When the running instance ends before its window comes, the second start opens one itself.
            using (Process instance = Instance(2))
            using (Process start = Launch(memo))
            {
                string entry = Path.Combine(Windows, start.Id.ToString());
                for (int i = 0; i < 600 && !File.Exists(entry); i++) System.Threading.Thread.Sleep(100);
                bool opened = File.Exists(entry);
                start.Kill();
                Assert.True(opened);
            }

            // A second start wakes a hidden window with WM_ACTIVATEAPP; the same message, sent
            // when the user switches to another program, leaves a shown window as it is.
            main.Hide();
            ActivateApp(main);
            Assert.True(main.Visible);
            main.WindowState = FormWindowState.Normal;
            Assert.Equal(FormWindowState.Normal, ActivateApp(main));
            TestApp.Close(main);
        }

        /// <summary>The messaging folder of the second starts below (stubs/User32Messages.cs).</summary>
        static readonly string Windows = Path.Combine(TestApp.Profile, "tmp", "user32-windows");

        /// <summary>Starts the program with the path, as a second start does, with a messaging folder of its own.</summary>
        static Process Launch(string path)
        {
            ProcessStartInfo run = new ProcessStartInfo("mono", "\"" + typeof(frmMain).Assembly.Location + "\" \"" + path + "\"");
            run.UseShellExecute = false;
            run.EnvironmentVariables["TMPDIR"] = Path.GetDirectoryName(Windows);
            return Process.Start(run);
        }

        /// <summary>A process that a start takes for a running instance (its command line names the program); it ends after the seconds given.</summary>
        static Process Instance(int seconds)
        {
            return Process.Start("sh", "-c \"sleep " + seconds + "\" ZENDATRA.exe");
        }

        [Fact]
        public void HelpItemsStartTheirTargetsAndAboutShowsTheProduct()
        {
            frmMain main = TestApp.Start();
            string help = StringResources3.GetString(16777);
            Assert.Equal(help, Opened(help, () => TestApp.Click(main, "ctiHelp")));
            Assert.Equal(help, Opened(help, () => TestApp.Click(main, "ctiDocumentTypes")));

            ToolStripMenuItem categories = TestApp.Get<ToolStripMenuItem>(main, "helpLinksMenuItem");
            ToolStripItem first = ((ToolStripMenuItem)categories.DropDownItems[0]).DropDownItems[0];
            ToolStripItem second = ((ToolStripMenuItem)categories.DropDownItems[1]).DropDownItems[0];
            Assert.Equal(StringResources3.GetString(1489), Opened(StringResources3.GetString(1489), () => first.PerformClick()));
            Assert.Equal(StringResources3.GetString(3880), Opened(StringResources3.GetString(3880), () => second.PerformClick()));

            string product = null;
            TestApp.OnDialog<frmAbout>(f => { product = TestApp.Get<Label>(f, "lblProduct").Text; f.DialogResult = DialogResult.OK; });
            TestApp.Click(main, "ctiAbout");
            Assert.StartsWith(FileHelper.AssemblyProduct + " ", product);
            TestApp.Close(main);
        }

        [Fact]
        public void TheUninstallFlagAndTheHelpMenuOpenTheQuestionnaire()
        {
            bool shown = false;
            TestApp.OnDialog<frmUninstallQuestionnaire>(f => { shown = true; f.DialogResult = DialogResult.Cancel; });
            TestApp.Call(typeof(AppLauncher), "Main", (object)new[] { ConstantParameters.UNINSTALFLAG + "=1" });
            Assert.True(shown);

            frmMain main = TestApp.Start();
            bool asked = false;
            TestApp.OnDialog<frmUninstallQuestionnaire>(f => { asked = true; f.DialogResult = DialogResult.Cancel; });
            TestApp.Click(main, "ctiUninstallQuestionnaire");
            Assert.True(asked);
            TestApp.Close(main);
        }

        /// <summary>
        /// Mono has no browser engine here (its WebBrowser runs on Mono.NullBrowser, which shows
        /// nothing and never completes a page): the page's path must still reach Navigate.
        /// </summary>
        [Fact]
        public void AWebPageNodeShowsTheBrowserAndNavigatesToItsFile()
        {
            frmMain main = TestApp.Start();
            WebBrowser browser = TestApp.Get<WebBrowser>(main, "webBrowser");
            List<string> urls = NavigationRecorder.Attach(browser);
            string page = Path.Combine(TestApp.Profile, "page.html");
            File.WriteAllText(page, "<html><body>page</body></html>");
            frmMain.FILEPATH = page;
            bool shown = false;
            // The node's click waits for the page to complete; choosing the root ends the wait.
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                if (!main.WbrowserBusy) return;
                timer.Stop();
                shown = browser.Visible && browser.Bounds == main.txtDocument.Bounds;
                main.tvDocuments.SelectedNode = main.tvDocuments.Nodes[0];
            };
            timer.Start();
            TestApp.OnDialog<frmFolderSelection>(f => f.DialogResult = DialogResult.OK);
            TestApp.Call(main, "ImportSelectedPath");
            frmMain.FILEPATH = "";
            Assert.True(shown);
            Assert.True(((DocumentTreeNode)TestApp.Root(main).Nodes[0]).IsWebpage);
            Assert.Contains(page, urls);
            TestApp.Close(main);
        }

        /// <summary>
        /// Minimizes the window. Xvfb runs no window manager to carry it out, so the state that one
        /// reports is set where Mono keeps it, the Resize that follows is raised, and then the state
        /// is read from the X server again.
        /// </summary>
        static void Minimize(frmMain main)
        {
            main.WindowState = FormWindowState.Minimized;
            Type hwnd = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd");
            object window = hwnd.GetMethod("ObjectFromHandle").Invoke(null, new object[] { main.Handle });
            FieldInfo state = hwnd.GetField("cached_window_state", BindingFlags.Instance | BindingFlags.NonPublic);
            state.SetValue(window, FormWindowState.Minimized);
            TestApp.Call(main, "OnResize", EventArgs.Empty);
            state.SetValue(window, (FormWindowState)(-1));
        }

        /// <summary>
        /// Hands the window WM_ACTIVATEAPP with wParam 0, as a second start does and as Windows does
        /// when another program becomes active, and returns the state the window then asked for.
        /// Xvfb runs no window manager to carry it out, so the state is read where Mono keeps it.
        /// </summary>
        static FormWindowState ActivateApp(frmMain main)
        {
            User32Messages.Deliver(Message.Create(main.Handle, MessageHelper.WM_ACTIVATEAPP, IntPtr.Zero, IntPtr.Zero));
            FormWindowState state = TestApp.Get<FormWindowState>(main, "window_state");
            Application.DoEvents();
            return state;
        }

        /// <summary>A key going down in the window, as Mono's message loop hands it to the message filters.</summary>
        static bool Press(frmMain main, Keys key)
        {
            object[] args = { Message.Create(main.Handle, 0x100, (IntPtr)key, IntPtr.Zero) };
            bool taken = (bool)typeof(Application).GetMethod("FilterMessage").Invoke(null, args);
            Application.DoEvents();
            return taken;
        }

        /// <summary>Sends the path as the second start does, from a thread of its own.</summary>
        static void HandOver(frmMain main, string path)
        {
            IntPtr hWnd = main.Handle;
            Task<int> send = Task.Run(() => new MessageHelper().sendWindowsStringMessage(hWnd, IntPtr.Zero, path));
            while (!send.IsCompleted) Application.DoEvents();
            send.Wait();
        }

        /// <summary>
        /// Stands in for the system's opener: an executable named after the target, found on the
        /// PATH, records that it was started. Returns the name that was started.
        /// </summary>
        static string Opened(string target, Action click)
        {
            string bin = Path.Combine(Path.GetTempPath(), "shell-tests-opener");
            string marker = Path.Combine(bin, "opened");
            Directory.CreateDirectory(bin);
            File.Delete(marker);
            File.WriteAllText(Path.Combine(bin, target), "#!/bin/sh\nbasename \"$0\" > " + marker + ".tmp && mv " + marker + ".tmp " + marker + "\n");
            Process.Start("chmod", "+x " + Path.Combine(bin, target)).WaitForExit();
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(bin))
            {
                Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            }
            click();
            for (int i = 0; i < 100 && !File.Exists(marker); i++) System.Threading.Thread.Sleep(50);
            return File.Exists(marker) ? File.ReadAllText(marker).Trim() : null;
        }

        /// <summary>
        /// Records the addresses that reach the WebBrowser's engine, which it stands between.
        /// </summary>
        class NavigationRecorder : RealProxy
        {
            readonly object engine;
            readonly List<string> urls;

            NavigationRecorder(Type type, object engine, List<string> urls) : base(type)
            {
                this.engine = engine;
                this.urls = urls;
            }

            public static List<string> Attach(WebBrowser browser)
            {
                FieldInfo host = typeof(WebBrowserBase).GetField("webHost", BindingFlags.Instance | BindingFlags.NonPublic);
                List<string> urls = new List<string>();
                host.SetValue(browser, new NavigationRecorder(host.FieldType, host.GetValue(browser), urls).GetTransparentProxy());
                return urls;
            }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                object result = call.MethodBase.Invoke(engine, call.Args);
                if (call.MethodName == "get_Navigation")
                {
                    result = new NavigationRecorder(((MethodInfo)call.MethodBase).ReturnType, result, urls).GetTransparentProxy();
                }
                if (call.MethodName == "Go") urls.Add((string)call.Args[0]);
                return new ReturnMessage(result, call.Args, call.ArgCount, call.LogicalCallContext, call);
            }
        }
    }
}
