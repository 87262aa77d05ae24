/*
 * Shows and edits the properties of one DocumentTreeNode in a modal dialog. The constructor stores
 * the node. The Load handler then hides controls that do not fit the node's kind, reads dates and
 * size from disk, counts text in the main window's editor, and fills the editable fields. OK
 * writes the fields back, may point the node at a new file, and passes an encryption change
 * through the main window's checkbox. It then re-selects the node in the tree. Cancel only closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using App.Configuration;


namespace DocumentOrganizer
{
    public class frmInfo : CustomForm
    {
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBox12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBox11;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBox9;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBox15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textBox14;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        /// <summary>
        /// Set once by the constructor. Load uses it with no null check, so a null node makes the
        /// dialog throw when shown.
        /// </summary>
        private DocumentTreeNode theNode = null;
        private System.ComponentModel.IContainer components = null;
        public frmInfo(DocumentTreeNode _dno)
        {
            InitializeComponent();
            theNode = _dno;
        }

        private void frmInfo_Load(object sender, EventArgs e)
        {
            // Comments, text statistics and the encryption box apply only to documents, so images,
            // folders and links hide them.
            if (theNode.IsImage || theNode.IsFolder || theNode.IsFolderLink || theNode.IsFileLink)
            {
                label12.Visible = false;
                textBox14.Visible = false;
                groupBox2.Visible = false;
                checkBox1.Visible = false;
            }

            // Folders have no path, size or date section. Those controls are hidden, and the
            // properties group moves to the top (12 pixels) to fill the gap.
            if (theNode.IsFolder)
            {
                label5.Visible = false;
                textBox2.Visible = false;
                button3.Visible = false;
                label4.Visible = false;
                textBox1.Visible = false;
                groupBox1.Visible = false;
                groupBox3.Top = 12;
            }
            else
            {
                textBox2.Text = theNode.FullFilepath;
                checkBox1.Checked = theNode.IsEncrypted;
            }

            if (!theNode.IsEditableDocument)
            {
                groupBox2.Visible = false;
                checkBox1.Visible = false;
            }


            // Dates and size come from FileInfo only for non-webpage documents, images and file
            // links. FileInfo.Length throws if the file does not exist, so a missing file shows 0.
            if (!theNode.IsWebpage && !theNode.IsFolder &&
                (theNode.IsDocument || theNode.IsImage || theNode.IsFileLink))
            {
                FileInfo fi = new FileInfo(theNode.FullFilepath);
                textBox8.Text = fi.CreationTime.ToString();
                textBox5.Text = fi.LastAccessTime.ToString();
                textBox6.Text = fi.LastWriteTime.ToString();

                // Decimal division keeps the fraction: 1536 bytes / 1024 = 1.5, shown as "1.50
                // KB".
                decimal size = fi.Exists ? (decimal)fi.Length : 0;
                decimal quotient = size / 1024;
                textBox1.Text = quotient.ToString("0.00") + " KB";

                if (theNode.IsEditableDocument)
                {
                    // The counts come from the text in the main window's editor, not from the file
                    // on disk, so unsaved edits are included.
                    string s = frmMain.Instance.txtDocument.Text;
                    // Each line that holds more than whitespace is one paragraph: "a\n\nb" gives 2.
                    Regex r = new Regex(@"\S.*");
                    textBox11.Text = r.Matches(s).Count.ToString();
                    textBox12.Text = frmMain.Instance.txtDocument.Lines.Length.ToString();

                    // A word is a run of ASCII letters or digits at the start of the text or after
                    // whitespace. For example, "one two" gives 2, and a hyphen or accented letter
                    // ends a run.
                    r = new Regex(@"((^|\s)[A-Za-z0-9]+)");
                    textBox13.Text = r.Matches(s).Count.ToString();
                }
            }
            else
            {
                // Webpages keep the path box under a relabelled caption, but the browse button,
                // dates and statistics are hidden.
                if (theNode.IsWebpage)
                {
                    label5.Text = StringTable.GetString(14468);
                    button3.Visible = false;
                    groupBox1.Visible = false;
                    groupBox2.Visible = false;
                }
                else if (theNode.IsFolderLink)
                {
                    // Folder links take their dates from DirectoryInfo, and the size field is
                    // hidden because a directory has no single length.
                    DirectoryInfo di = new DirectoryInfo(theNode.FullFilepath);
                    textBox8.Text = di.CreationTime.ToString();
                    textBox5.Text = di.LastAccessTime.ToString();
                    textBox6.Text = di.LastWriteTime.ToString();
                    label4.Visible = false;
                    textBox1.Visible = false;
                }
            }

            textBox4.Text = theNode.Subject;
            textBox7.Text = theNode.Title;
            textBox9.Text = theNode.Keywords;
            textBox14.Text = theNode.Comments;
            textBox15.Text = theNode.Author;
        }

        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            // The file name is cleared so no earlier choice is preselected, and CheckFileExists
            // limits the pick to existing files.
            this.openFileDialog1.Filter = App.Resources.FileHelper.DocumentFileFilter;
            this.openFileDialog1.FileName = string.Empty;
            this.openFileDialog1.CheckFileExists = true;

            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBox2.Text = openFileDialog1.FileName;
            }
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // The comparison is trimmed and case-insensitive, so changing only case or spaces does
            // not repoint the node. On a real change, the node's Rtf and the main window's
            // LastSelectedNode are cleared, so nothing held for the old file stays attached.
            if (textBox2.Text.Trim().ToLower() != theNode.FullFilepath.Trim().ToLower())
            {
                theNode.Filepath = App.Resources.FileHelper.GetPathRelativeToFolder(UserSettings.DataFolder, textBox2.Text);
                theNode.Rtf = null;
                frmMain.Instance.LastSelectedNode = null;
            }

            // An empty title shows a message and leaves the dialog open with no DialogResult. Any
            // path change above is already applied by then.
            if (textBox7.Text.Trim() == string.Empty)
            {
                App.Resources.FileHelper.ShowWarning(StringTable.GetString(14487));
            }
            else
            {
                theNode.Subject = textBox4.Text;
                theNode.Title = textBox7.Text;
                // Text is what the tree shows, so the node's label follows the new title.
                theNode.Text = theNode.Title;
                theNode.Keywords = textBox9.Text;
                theNode.Comments = textBox14.Text;
                theNode.Author = textBox15.Text;
                theNode.IsDirty = true;

                if (checkBox1.Checked != theNode.IsEncrypted)
                {
                    // The main window's checkbox is set and its handler called directly with null
                    // arguments, so the change runs the same code as a click there.
                    frmMain.Instance.chkEncrypt.Checked = checkBox1.Checked;
                    frmMain.Instance.chkEncrypt_CheckedChanged(null, null);
                }
               
                // The node is scrolled into view and clicked again, so the main window reloads it
                // with the new values.
                theNode.EnsureVisible();
                frmMain.Instance.PerformTreeViewNodeClick();

                // Setting DialogResult closes the modal dialog and reports OK to the caller.
                base.DialogResult = DialogResult.OK;
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls with layout suspended, applies sizes and positions from the form's
        /// resources, and takes control names from StringTable. It wires the browse, OK, Close and
        /// Load handlers. btnClose also carries DialogResult.Cancel, so it closes the dialog on its
        /// own.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInfo));
            label5 = new System.Windows.Forms.Label();
            textBox2 = new System.Windows.Forms.TextBox();
            button3 = new System.Windows.Forms.Button();
            groupBox1 = new System.Windows.Forms.GroupBox();
            textBox5 = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            textBox6 = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            textBox8 = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            textBox1 = new System.Windows.Forms.TextBox();
            checkBox1 = new System.Windows.Forms.CheckBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            textBox13 = new System.Windows.Forms.TextBox();
            label8 = new System.Windows.Forms.Label();
            textBox12 = new System.Windows.Forms.TextBox();
            label10 = new System.Windows.Forms.Label();
            textBox11 = new System.Windows.Forms.TextBox();
            label11 = new System.Windows.Forms.Label();
            groupBox3 = new System.Windows.Forms.GroupBox();
            textBox14 = new System.Windows.Forms.TextBox();
            label12 = new System.Windows.Forms.Label();
            textBox7 = new System.Windows.Forms.TextBox();
            label13 = new System.Windows.Forms.Label();
            textBox9 = new System.Windows.Forms.TextBox();
            label14 = new System.Windows.Forms.Label();
            textBox4 = new System.Windows.Forms.TextBox();
            label15 = new System.Windows.Forms.Label();
            textBox15 = new System.Windows.Forms.TextBox();
            label16 = new System.Windows.Forms.Label();
            btnClose = new System.Windows.Forms.Button();
            btnOk = new System.Windows.Forms.Button();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            SuspendLayout();
            resources.ApplyResources(label5, StringTable.GetString(14534));
            label5.BackColor = System.Drawing.Color.Transparent;
            label5.ForeColor = System.Drawing.Color.DarkBlue;
            label5.Name = StringTable.GetString(14534);
            resources.ApplyResources(textBox2, StringTable.GetString(13791));
            textBox2.Name = StringTable.GetString(13791);
            resources.ApplyResources(button3, StringTable.GetString(11066));
            button3.Name = StringTable.GetString(11066);
            button3.UseVisualStyleBackColor = true;
            button3.Click += new System.EventHandler(btnBrowse_Click);
            groupBox1.BackColor = System.Drawing.Color.Transparent;
            groupBox1.Controls.Add(textBox5);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(textBox6);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(textBox8);
            groupBox1.Controls.Add(label6);
            resources.ApplyResources(groupBox1, StringTable.GetString(14549));
            groupBox1.Name = StringTable.GetString(14549);
            groupBox1.TabStop = false;
            resources.ApplyResources(textBox5, StringTable.GetString(14568));
            textBox5.Name = StringTable.GetString(14568);
            textBox5.ReadOnly = true;
            resources.ApplyResources(label2, StringTable.GetString(10388));
            label2.BackColor = System.Drawing.Color.Transparent;
            label2.ForeColor = System.Drawing.Color.DarkBlue;
            label2.Name = StringTable.GetString(10388);
            resources.ApplyResources(textBox6, StringTable.GetString(14599));
            textBox6.Name = StringTable.GetString(14599);
            textBox6.ReadOnly = true;
            resources.ApplyResources(label3, StringTable.GetString(10263));
            label3.BackColor = System.Drawing.Color.Transparent;
            label3.ForeColor = System.Drawing.Color.DarkBlue;
            label3.Name = StringTable.GetString(10263);
            resources.ApplyResources(textBox8, StringTable.GetString(14628));
            textBox8.Name = StringTable.GetString(14628);
            textBox8.ReadOnly = true;
            resources.ApplyResources(label6, StringTable.GetString(10297));
            label6.BackColor = System.Drawing.Color.Transparent;
            label6.ForeColor = System.Drawing.Color.DarkBlue;
            label6.Name = StringTable.GetString(10297);
            resources.ApplyResources(label4, StringTable.GetString(14659));
            label4.BackColor = System.Drawing.Color.Transparent;
            label4.ForeColor = System.Drawing.Color.DarkBlue;
            label4.Name = StringTable.GetString(14659);
            resources.ApplyResources(textBox1, StringTable.GetString(14674));
            textBox1.Name = StringTable.GetString(14674);
            textBox1.ReadOnly = true;
            resources.ApplyResources(checkBox1, StringTable.GetString(14689));
            checkBox1.BackColor = System.Drawing.Color.Transparent;
            checkBox1.ForeColor = System.Drawing.Color.DarkBlue;
            checkBox1.Name = StringTable.GetString(14689);
            checkBox1.UseVisualStyleBackColor = false;
            groupBox2.BackColor = System.Drawing.Color.Transparent;
            groupBox2.Controls.Add(textBox13);
            groupBox2.Controls.Add(label8);
            groupBox2.Controls.Add(textBox12);
            groupBox2.Controls.Add(label10);
            groupBox2.Controls.Add(textBox11);
            groupBox2.Controls.Add(label11);
            resources.ApplyResources(groupBox2, StringTable.GetString(14714));
            groupBox2.Name = StringTable.GetString(14714);
            groupBox2.TabStop = false;
            resources.ApplyResources(textBox13, StringTable.GetString(14733));
            textBox13.Name = StringTable.GetString(14733);
            textBox13.ReadOnly = true;
            resources.ApplyResources(label8, StringTable.GetString(10518));
            label8.BackColor = System.Drawing.Color.Transparent;
            label8.ForeColor = System.Drawing.Color.DarkBlue;
            label8.Name = StringTable.GetString(10518);
            resources.ApplyResources(textBox12, StringTable.GetString(14750));
            textBox12.Name = StringTable.GetString(14750);
            textBox12.ReadOnly = true;
            resources.ApplyResources(label10, StringTable.GetString(14767));
            label10.BackColor = System.Drawing.Color.Transparent;
            label10.ForeColor = System.Drawing.Color.DarkBlue;
            label10.Name = StringTable.GetString(14767);
            resources.ApplyResources(textBox11, StringTable.GetString(14780));
            textBox11.Name = StringTable.GetString(14780);
            textBox11.ReadOnly = true;
            resources.ApplyResources(label11, StringTable.GetString(14797));
            label11.BackColor = System.Drawing.Color.Transparent;
            label11.ForeColor = System.Drawing.Color.DarkBlue;
            label11.Name = StringTable.GetString(14797);
            resources.ApplyResources(groupBox3, StringTable.GetString(14810));
            groupBox3.BackColor = System.Drawing.Color.Transparent;
            groupBox3.Controls.Add(textBox14);
            groupBox3.Controls.Add(label12);
            groupBox3.Controls.Add(textBox7);
            groupBox3.Controls.Add(label13);
            groupBox3.Controls.Add(textBox9);
            groupBox3.Controls.Add(label14);
            groupBox3.Controls.Add(textBox4);
            groupBox3.Controls.Add(label15);
            groupBox3.Controls.Add(textBox15);
            groupBox3.Controls.Add(label16);
            groupBox3.Name = StringTable.GetString(14810);
            groupBox3.TabStop = false;
            resources.ApplyResources(textBox14, StringTable.GetString(14829));
            textBox14.Name = StringTable.GetString(14829);
            resources.ApplyResources(label12, StringTable.GetString(14852));
            label12.BackColor = System.Drawing.Color.Transparent;
            label12.ForeColor = System.Drawing.Color.DarkBlue;
            label12.Name = StringTable.GetString(14852);
            resources.ApplyResources(textBox7, StringTable.GetString(14867));
            textBox7.Name = StringTable.GetString(14867);
            resources.ApplyResources(label13, StringTable.GetString(14884));
            label13.BackColor = System.Drawing.Color.Transparent;
            label13.ForeColor = System.Drawing.Color.DarkBlue;
            label13.Name = StringTable.GetString(14884);
            resources.ApplyResources(textBox9, StringTable.GetString(14899));
            textBox9.Name = StringTable.GetString(14899);
            resources.ApplyResources(label14, StringTable.GetString(14922));
            label14.BackColor = System.Drawing.Color.Transparent;
            label14.ForeColor = System.Drawing.Color.DarkBlue;
            label14.Name = StringTable.GetString(14922);
            resources.ApplyResources(textBox4, StringTable.GetString(14935));
            textBox4.Name = StringTable.GetString(14935);
            resources.ApplyResources(label15, StringTable.GetString(14956));
            label15.BackColor = System.Drawing.Color.Transparent;
            label15.ForeColor = System.Drawing.Color.DarkBlue;
            label15.Name = StringTable.GetString(14956);
            resources.ApplyResources(textBox15, StringTable.GetString(14969));
            textBox15.Name = StringTable.GetString(14969);
            resources.ApplyResources(label16, StringTable.GetString(14988));
            label16.BackColor = System.Drawing.Color.Transparent;
            label16.ForeColor = System.Drawing.Color.DarkBlue;
            label16.Name = StringTable.GetString(14988);
            resources.ApplyResources(btnClose, StringTable.GetString(849));
            btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnClose.Image = App.Resources.Resources2.exit;
            btnClose.Name = StringTable.GetString(849);
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new EventHandler(this.btnClose_Click);
            resources.ApplyResources(btnOk, StringTable.GetString(838));
            btnOk.Image = App.Resources.Resources2.check;
            btnOk.Name = StringTable.GetString(838);
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(this.btnOk_Click);
            openFileDialog1.FileName = StringTable.GetString(11110);
            resources.ApplyResources(this, StringTable.GetString(10596));
            Controls.Add(btnClose);
            Controls.Add(btnOk);
            Controls.Add(groupBox3);
            Controls.Add(groupBox2);
            Controls.Add(checkBox1);
            Controls.Add(textBox1);
            Controls.Add(label4);
            Controls.Add(groupBox1);
            Controls.Add(button3);
            Controls.Add(textBox2);
            Controls.Add(label5);
            Name = StringTable.GetString(15001);
            Load += new System.EventHandler(frmInfo_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
