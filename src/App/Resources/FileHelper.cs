/*
 * Static helpers of the main window: file kinds by extension, file-dialog filters, relative paths,
 * message boxes, the session password, and the few window calls (scroll, restore, activate) done
 * through WinForms.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace App.Resources
{
    internal static class FileHelper
    {
        // The password typed in frmEncryptionPassword, kept for the session.
        public static string EncryptionPassword = string.Empty;

        // Filters of the file dialogs ("description|pattern").
        public static string DocumentFileFilter = "*.rtf;*.txt|*.rtf;*.txt|*.*|*.*";
        public static string WordDocumentsFilter = "*.doc;*.docx;*.rtf;*.txt|*.doc;*.docx;*.rtf;*.txt";
        public static string AvailableFilter = "*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff";
        public static string ImageFileFilter = "*.bmp|*.bmp|*.gif|*.gif|*.jpg|*.jpg|*.png|*.png|*.tif|*.tif";
        public static string AllFilesFilter = "*.*|*.*";
        public static string FilterFilesActivityCalendar = "*.acal.xml|*.acal.xml";
        public static string FilterFilesNoteCalendar = "*.ncal.xml|*.ncal.xml";

        // Extensions taken in when a folder is imported; calendars end in .xml.
        public static string SupportedExtensions = ".rtf.txt.htm.html.mht.mhtml.pdf.doc.docx.xml";

        public static string AssemblyTitle
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                return attributes.Length > 0 ? ((AssemblyTitleAttribute)attributes[0]).Title : Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
            }
        }

        public static string AssemblyProduct { get { return AssemblyTitle; } }

        public static void ShowError(string text)
        {
            MessageBox.Show(text, AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowWarning(string text)
        {
            MessageBox.Show(text, AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowWarning(Exception ex)
        {
            ShowWarning(ex.Message);
        }

        public static void ShowWarning(string text, Exception ex)
        {
            ShowWarning(text + Environment.NewLine + ex.Message);
        }

        public static DialogResult ConfirmMessage(string text, string caption)
        {
            return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// The path of a file or folder relative to folder, for example "sub\doc.rtf" or "..\doc.rtf";
        /// a path on another drive stays absolute.
        /// </summary>
        public static string GetPathRelativeToFolder(string folder, string path)
        {
            Uri folderUri = new Uri(Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
            Uri relativeUri = folderUri.MakeRelativeUri(new Uri(Path.GetFullPath(path)));
            return relativeUri.IsAbsoluteUri ? path : Uri.UnescapeDataString(relativeUri.ToString()).Replace('/', Path.DirectorySeparatorChar);
        }

        private static bool HasExtension(string file, params string[] extensions)
        {
            foreach (string extension in extensions)
            {
                if (file.ToLower().EndsWith(extension)) return true;
            }
            return false;
        }

        public static bool IsTextDocument(string file) { return HasExtension(file, ".rtf", ".txt"); }
        public static bool IsFileWebpage(string file) { return HasExtension(file, ".htm", ".html", ".mht", ".mhtml"); }
        public static bool IsFilePdfDocument(string file) { return HasExtension(file, ".pdf"); }
        public static bool IsFileMicrosoftWordDocument(string file) { return HasExtension(file, ".doc", ".docx"); }
        public static bool IsFileActivityCalendar(string file) { return HasExtension(file, ".acal.xml"); }
        public static bool IsFileNoteCalendar(string file) { return HasExtension(file, ".ncal.xml"); }
        public static bool IsImageExtension(string file) { return HasExtension(file, ".bmp", ".gif", ".jpg", ".jpeg", ".png", ".tif", ".tiff"); }

        // A file of none of the kinds the editor or a viewer opens.
        public static bool IsFileGeneric(string file)
        {
            return !(IsTextDocument(file) || IsFileWebpage(file) || IsFilePdfDocument(file) || IsFileMicrosoftWordDocument(file) || IsFileActivityCalendar(file) || IsFileNoteCalendar(file));
        }

        // The 1-based entry of ImageFileFilter for an extension without its dot.
        public static int GetFilterIndex(string extension)
        {
            return Array.IndexOf(new string[] { "bmp", "gif", "jpg", "png", "tif" }, extension.ToLower()) + 1;
        }

        public static ImageFormat GetImageFormat(string file)
        {
            switch (Path.GetExtension(file).ToLower())
            {
                case ".bmp": return ImageFormat.Bmp;
                case ".gif": return ImageFormat.Gif;
                case ".jpg": case ".jpeg": return ImageFormat.Jpeg;
                case ".tif": case ".tiff": return ImageFormat.Tiff;
                default: return ImageFormat.Png;
            }
        }

        /// <summary>
        /// Stands in for user32 SendMessage, which Mono lacks. The callers send WM_VSCROLL (277) to
        /// the tree view, wParam 1 to scroll one line down and 0 one line up.
        /// </summary>
        public static int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            TreeView tree = Control.FromHandle(hWnd) as TreeView;
            if (msg == 277 && tree != null && tree.TopNode != null)
            {
                TreeNode top = wParam == 1 ? tree.TopNode.NextVisibleNode : tree.TopNode.PrevVisibleNode;
                if (top != null) tree.TopNode = top;
            }
            return 0;
        }

        // Stands in for user32 LockWindowUpdate: redrawing is not held back here.
        public static bool LockWindowUpdate(IntPtr hWnd)
        {
            return true;
        }

        public static IntPtr GetForegroundWindowHandle()
        {
            return Form.ActiveForm == null ? IntPtr.Zero : Form.ActiveForm.Handle;
        }

        // Restores the window if it is minimized.
        public static IntPtr RestoreWindow(IntPtr hWnd)
        {
            Form form = (Form)Control.FromHandle(hWnd);
            if (form.WindowState == FormWindowState.Minimized) form.WindowState = FormWindowState.Normal;
            return hWnd;
        }

        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            ((Form)Control.FromHandle(hWnd)).Activate();
            return true;
        }

        // Registered for process exit by AppLauncher.Main; the callers give it nothing to do.
        public static void CurrentDomain_ProcessExit(object sender, EventArgs e)
        {
        }
    }
}
