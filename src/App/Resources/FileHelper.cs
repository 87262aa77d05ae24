using System;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DocumentOrganizer;

namespace App.Resources
{
    internal static class FileHelper
    {
        // Password of the encrypted documents, asked once per session.
        public static string DocumentPassword = string.Empty;
        public static string EncryptionPassword { get { return DocumentPassword; } set { DocumentPassword = value; } }

        public static string DocumentFileFilter = "*.txt;*.rtf|*.txt;*.rtf";
        public static string FileFilter = DocumentFileFilter;
        public static string WordDocumentsFilter = "*.doc;*.docx|*.doc;*.docx";
        public static string AvailableFilter = "*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff";
        public static string ImageFileFilter = "*.bmp|*.bmp|*.gif|*.gif|*.jpg|*.jpg|*.png|*.png|*.tif|*.tif";
        public static string AllFilesFilter = "*.*|*.*";
        public static string FilterFilesActivityCalendar = "*.txt|*.txt";
        public static string FilterFilesNoteCalendar = "*.txt|*.txt";
        public static string SupportedExtensions = ".txt.rtf.htm.html.mht.mhtml.pdf.doc.docx";
        public static string SupportedFilesReading = SupportedExtensions;
        public static string ReferenceFileExtFilters = SupportedExtensions;

        public static string AssemblyTitle { get { return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location); } }
        public static string AssemblyProduct { get { return AssemblyTitle; } }
        public static string ApplicationName { get { return AssemblyTitle; } }

        public static void ShowError(string text) { MessageBox.Show(text, AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        public static void ShowWarning(string text) { MessageBox.Show(text, AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        public static void ShowWarning(Exception ex) { ShowWarning(ex.Message); }
        public static void ShowWarning(string text, Exception ex) { ShowWarning(text + ex.Message); }
        public static DialogResult ConfirmMessage(string text, string caption) { return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question); }
        public static DialogResult ConfirmYesNo(string text, string caption) { return ConfirmMessage(text, caption); }

        public static string GetRelativePath(string folder, string path) { return path; }
        public static string MakeRelativePath(string folder, string path) { return GetRelativePath(folder, path); }
        public static string GetPathRelativeToFolder(string folder, string path) { return GetRelativePath(folder, path); }
        public static string RelativePathFrom(string folder, string path) { return GetRelativePath(folder, path); }
        public static string BuildRelativePath(string folder, string path) { return GetRelativePath(folder, path); }

        private static bool HasExtension(string file, string extensions) { return false; }
        public static bool IsDocumentExtension(string file) { return HasExtension(file, ".txt.rtf"); }
        public static bool IsTextDocument(string file) { return IsDocumentExtension(file); }
        public static bool IsRichTextFile(string file) { return IsDocumentExtension(file); }
        public static bool IsPlainTextDocument(string file) { return IsDocumentExtension(file); }
        public static bool IsHTMLExtension(string file) { return HasExtension(file, ".htm.html.mht.mhtml"); }
        public static bool IsMhtFile(string file) { return IsHTMLExtension(file); }
        public static bool IsFileWebpage(string file) { return IsHTMLExtension(file); }
        public static bool IsWebpageFile(string file) { return IsHTMLExtension(file); }
        public static bool IsPDFExtension(string file) { return HasExtension(file, ".pdf"); }
        public static bool IsPdf(string file) { return IsPDFExtension(file); }
        public static bool IsFilePdfDocument(string file) { return IsPDFExtension(file); }
        public static bool IsPdfFile(string file) { return IsPDFExtension(file); }
        public static bool IsWordExtension(string file) { return HasExtension(file, ".doc.docx"); }
        public static bool IsMicrosoftWordDocument(string file) { return IsWordExtension(file); }
        public static bool IsFileMicrosoftWordDocument(string file) { return IsWordExtension(file); }
        public static bool IsWordFile(string file) { return IsWordExtension(file); }
        public static bool IsActivityCalendarExtension(string file) { return false; }
        public static bool IsActivityDragDropDocument(string file) { return IsActivityCalendarExtension(file); }
        public static bool IsFileActivityCalendar(string file) { return IsActivityCalendarExtension(file); }
        public static bool IsActivityCalendarFile(string file) { return IsActivityCalendarExtension(file); }
        public static bool IsNoteCalendarExtension(string file) { return false; }
        public static bool IsNoteDragDropDocument(string file) { return IsNoteCalendarExtension(file); }
        public static bool IsFileNoteCalendar(string file) { return IsNoteCalendarExtension(file); }
        public static bool IsNoteCalendarFile(string file) { return IsNoteCalendarExtension(file); }
        public static bool IsImageExtension(string file) { return false; }
        public static bool IsImage(string file) { return IsImageExtension(file); }
        public static bool IsRegularFile(string file) { return false; }
        public static bool IsFileGeneric(string file) { return IsRegularFile(file); }
        public static bool IsGenericFile(string file) { return IsRegularFile(file); }
        public static bool FileExists(string file) { return File.Exists(file); }

        public static int GetFilterIndex(string extension) { return 1; }
        public static ImageFormat GetImageFormat(string file) { return ImageFormat.Png; }

        public static int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam) { return 0; }
        public static bool LockWindowUpdate(IntPtr hWnd) { return true; }
        public static IntPtr GetForegroundWindowHandle() { return IntPtr.Zero; }
        public static IntPtr RestoreWindow(IntPtr hWnd) { return hWnd; }
        public static bool SetForegroundWindow(IntPtr hWnd) { return true; }

        public static void CurrentDomain_ProcessExit(object sender, EventArgs e) { }
    }
}
