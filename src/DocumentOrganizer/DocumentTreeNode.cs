/*
 * Represents one tree entry as a Windows Forms tree node that also carries the entry's file paths,
 * document metadata, editor view state and auto-revert schedule. Each kind property (folder,
 * document, calendar, link, image and so on) stores its flag and, when set to true, also picks the
 * node's icon key and assigns one of the main form's shared context menus. Because of this,
 * frmMain.Instance and its tree view must exist before any kind is set to true. The path
 * properties turn stored relative paths into absolute ones by briefly changing the process-wide
 * current directory to the data folder and restoring it in a finally block.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Ionic.Zip;
using System.IO;
using System.Drawing;
using System.Security.Cryptography;
using App.Configuration;

namespace DocumentOrganizer
{
    public partial class DocumentTreeNode : TreeNode
    {
        public string CommentsFilepath = "";
        public string ImageFilepath = "";
        public string AutoRevertFilepath = "";
        public string AutoRevertBackupFilename = "";
        public bool AutoRevertKeepBackup = false;
        /// <summary>
        /// Set to the node's construction time, so a new node's next auto-revert time is already
        /// due until a schedule is assigned.
        /// </summary>
        public DateTime NextAutoRevertDateTime = DateTime.Now;
        public string NextAutoRevertDateTimeString = "";
        public int AutoRevertStep = 1;
        public frmAutoRevertSettings.AutoRevertType AutoRevertType = frmAutoRevertSettings.AutoRevertType.None;
        public string AutoRevertDayOfWeek = "";

        // move back after find
        public int MoveBackLine = -1;
        public int MoveBackColumn = 0;
        /// <summary>
        /// Start positions pair with the move-back positions above. Both line fields begin at -1,
        /// while the columns begin at 0.
        /// </summary>
        public int MoveStartLine = -1;
        public int MoveStartColumn = 0;
        public System.Drawing.Point MoveBackScrollPoint = System.Drawing.Point.Empty;
        public System.Drawing.Point MoveStartScrollPoint = System.Drawing.Point.Empty;

        public string CommentsFullFilepath
        {
            // return an absolute path
            get
            {
                if (CommentsFilepath == String.Empty)
                {
                    return "";
                }

                // Resolves the same way as FullFilepath but with no URL or marker handling.
                string oldCurDir = Environment.CurrentDirectory;
                try
                {
                    Environment.CurrentDirectory = UserSettings.DataFolder;
                    return System.IO.Path.GetFullPath(CommentsFilepath);
                }
                finally
                {
                    Environment.CurrentDirectory = oldCurDir;
                }
            }
        }

        public string ImageFullFilepath
        {
            // return an absolute path
            get
            {
                if (ImageFilepath == String.Empty)
                {
                    return "";
                }

                string oldCurDir = Environment.CurrentDirectory;
                try
                {
                    Environment.CurrentDirectory = UserSettings.DataFolder;
                    return System.IO.Path.GetFullPath(ImageFilepath);
                }
                finally
                {
                    Environment.CurrentDirectory = oldCurDir;
                }
            }
        }

        public string AutoRevertFullFilepath
        {
            // return an absolute path
            get
            {
                if (AutoRevertFilepath == String.Empty)
                {
                    return "";
                }

                // Resolved against the data folder, like the other path properties.
                string oldCurDir = Environment.CurrentDirectory;
                try
                {
                    Environment.CurrentDirectory = UserSettings.DataFolder;
                    return System.IO.Path.GetFullPath(AutoRevertFilepath);
                }
                finally
                {
                    Environment.CurrentDirectory = oldCurDir;
                }
            }
        }
    }
}
