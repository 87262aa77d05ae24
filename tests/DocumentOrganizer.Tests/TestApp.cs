using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DocumentOrganizer.Tests
{
    /// <summary>
    /// Starts the main window the way AppLauncher does, in a profile folder of its own, and
    /// reaches the window's handlers and fields by name.
    /// </summary>
    public static class TestApp
    {
        /// <summary>
        /// The home folder tests/run gives the test process: Mono reads the profile folders from
        /// it when the process starts, so a test cannot move them.
        /// </summary>
        public static readonly string Profile = Environment.GetEnvironmentVariable("HOME");

        /// <summary>A first start: no settings, no tree, no documents.</summary>
        public static frmMain Start()
        {
            if (!Path.GetFileName(Profile).StartsWith("do-tests")) throw new InvalidOperationException("run the tests with tests/run");
            foreach (string dir in Directory.GetDirectories(Profile)) Directory.Delete(dir, true);
            return Restart();
        }

        /// <summary>A later start that reads what the earlier ones wrote.</summary>
        public static frmMain Restart()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
            ResetStatics(typeof(global::App.Configuration.UserSettings));
            global::App.Resources.FileHelper.EncryptionPassword = "";
            frmMain.Instance = null;
            frmMain.FILEPATH = "";
            foreach (Timer pending in answerers.ToArray()) pending.Dispose();
            answerers.Clear();
            StartWatchdog();
            frmMain main = new frmMain();
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>Closes the window as its close box does and answers the save question.</summary>
        public static void Close(frmMain main, DialogResult answer = DialogResult.Yes)
        {
            Timer answerer = OnDialog<Form>(f => f.DialogResult = answer);
            main.Close();
            Application.DoEvents();
            answerer.Dispose();
        }

        [ThreadStatic] static Timer watchdog;
        static readonly System.Collections.Generic.Dictionary<Form, DateTime> seen = new System.Collections.Generic.Dictionary<Form, DateTime>();

        /// <summary>
        /// Cancels a modal window that nothing answered within 20 seconds, so that a test that
        /// fails to answer a dialog fails instead of waiting for ever.
        /// </summary>
        static void StartWatchdog()
        {
            if (watchdog != null) return;
            watchdog = new Timer();
            watchdog.Interval = 500;
            watchdog.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    if (!seen.ContainsKey(form)) seen[form] = DateTime.Now;
                    else if (DateTime.Now - seen[form] > TimeSpan.FromSeconds(20))
                    {
                        Console.Error.WriteLine("watchdog: cancelled an unanswered " + form.GetType().Name);
                        seen.Remove(form);
                        form.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            watchdog.Start();
        }

        static void ResetStatics(Type type)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
            {
                if (field.IsInitOnly || field.IsLiteral) continue;
                if (field.FieldType == typeof(int)) field.SetValue(null, -1);
                else if (!field.FieldType.IsValueType) field.SetValue(null, null);
            }
        }

        public static string DataFolder { get { return global::App.Configuration.UserSettings.DataFolder; } }

        /// <summary>Runs a handler or method of the window (or any object) by name.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            object result = method.Invoke(target is Type ? null : target, args);
            Application.DoEvents();
            return result;
        }

        /// <summary>
        /// Clicks the menu item, context-menu item or button of that name as the user does: an item
        /// must be enabled, a context menu opens first, so that its Opening handler sets its items, and
        /// a button's tab comes to the front.
        /// </summary>
        public static void Click(object form, string name)
        {
            object control = Get<object>(form, name);
            ToolStripItem item = control as ToolStripItem;
            if (item == null)
            {
                for (Control page = (Control)control; page != null; page = page.Parent)
                {
                    if (page is TabPage) ((TabControl)page.Parent).SelectedTab = (TabPage)page;
                }
                if (control is IButtonControl) ((IButtonControl)control).PerformClick();
                else Call(control, "OnClick", EventArgs.Empty);
                Application.DoEvents();
                return;
            }
            ToolStripItem top = item;
            while (top.OwnerItem != null) top = top.OwnerItem;
            ContextMenuStrip menu = top.Owner as ContextMenuStrip;
            if (menu != null) menu.Show(System.Drawing.Point.Empty);
            Application.DoEvents();
            Assert.True(item.Enabled, name + " is not enabled");
            item.PerformClick();
            if (menu != null) menu.Close();
            Application.DoEvents();
        }

        public static T Get<T>(object target, string name)
        {
            Type type = target.GetType();
            while (type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) == null) type = type.BaseType;
            return (T)type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>
        /// Answers the next modal window of type T that opens (a dialog or a message box) with the
        /// action, which sets its fields and its DialogResult.
        /// </summary>
        [ThreadStatic] static System.Collections.Generic.List<Timer> pendingAnswerers;
        static System.Collections.Generic.List<Timer> answerers
        {
            get { return pendingAnswerers ?? (pendingAnswerers = new System.Collections.Generic.List<Timer>()); }
        }

        public static Timer OnDialog<T>(Action<T> answer) where T : Form
        {
            Timer timer = new Timer();
            answerers.Add(timer);
            timer.Interval = 50;
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal && !(f is frmMain));
                if (form == null) return;
                timer.Stop();
                timer.Dispose();
                answerers.Remove(timer);
                answer(form);
            };
            timer.Start();
            return timer;
        }


        public static DocumentTreeNode Root(frmMain main)
        {
            return (DocumentTreeNode)main.tvDocuments.Nodes[0];
        }
    }
}
