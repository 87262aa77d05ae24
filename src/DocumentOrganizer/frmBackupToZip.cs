using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Ionic.Zip;
using System.ComponentModel;
using System.Xml;
using App.Resources;

namespace DocumentOrganizer
{
    public partial class frmBackupToZip : CustomForm
    {
        private bool forRestore_ = false;
        private bool backupSuccess_ = false;
        private string backupExceptions_ = "";

        public frmBackupToZip()
        {
            InitializeComponent();
        }

        public frmBackupToZip(bool for_restore) : this()
        {
            if (for_restore == true)
                forRestore_ = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (forRestore_ == true)
            {
                #region Restore
                if (File.Exists(txtZipFile.Text) == false)
                {
                    FileHelper.ShowError(StringResources3.GetString(10076));
                    return;
                }

                if (rbDefaultRestore.Checked == true)
                {
                    using (ZipFile zip = ZipFile.Read(txtZipFile.Text))
                    {
                        #region Restore to Default Directories

                        string extractDir = Path.GetTempPath() + "DOTemp_" + Guid.NewGuid();  // Use GUID for directory name

                        Directory.CreateDirectory(extractDir);
                        zip.ExtractAll(extractDir, ExtractExistingFileAction.OverwriteSilently);

                        // we need to process all the files to find the full path for each
                        XmlDocument docExtracted = new XmlDocument();
                        docExtracted.Load(extractDir + "\\" + Path.GetFileName(StringResources3.GetString(10130)));
                        String[] files = Directory.GetFiles(extractDir);
                        for (int i = 0; i < files.Length; i++)
                        {
                            if (files[i] != Path.GetFileName(StringResources3.GetString(10130)))  // This is the index file and we will not have a corresponding node for it
                            {
                                // We will need to set the FullFilepath attribute for all files in this directory
                                XmlNode curNode = docExtracted.SelectSingleNode(StringResources3.GetString(26629) + "//*[@" + StringResources3.GetString(10250) + " = '" + XPathEscaper.EscapeXPathValue(Path.GetFileName(files[i])) + "']");

                                if (curNode != null)
                                {
                                    string FullFilepathOrig = curNode.Attributes.GetNamedItem(StringResources3.GetString(10285)).Value;

                                    // Convert the FullFilepathOrig (relative path) into an absolute path
                                    string AbsoluteFilepath = RelativeAbsolutePathConverter.ConvertRelativeToAbsolute(FullFilepathOrig);

                                    // Restore the file

                                    // If the parent directories don't exist then create them
                                    if (Directory.Exists(Path.GetDirectoryName(AbsoluteFilepath)) == false)
                                    {
                                        System.IO.Directory.CreateDirectory(Path.GetDirectoryName(AbsoluteFilepath));
                                    }

                                    File.Copy(files[i], AbsoluteFilepath, true);
                                    File.Delete(files[i]);
                                    // Remove the ZipBackupFilename attribute since the file has already been restored
                                    curNode.Attributes[StringResources3.GetString(10250)].Value = "";
                                }
                            }
                        }

                        // Update the XML file to restore paths

                        docExtracted.Save(extractDir + "\\" + Path.GetFileName(StringResources3.GetString(10130)));
                        File.Copy(extractDir + "\\" + Path.GetFileName(StringResources3.GetString(10130)), Path.Combine(App.Configuration.UserSettings.SettingsFolder, Path.GetFileName(StringResources3.GetString(10130))), true); // Overwrite it if it exists

                        FileHelper.ShowError(StringResources3.GetString(10294));
                        #endregion

                        Environment.Exit(0);
                    }
                }
                else if (rbRestoreToChosenDir.Checked == true)
                {
                    using (ZipFile zip = ZipFile.Read(txtZipFile.Text))
                    {
                        #region Restore to Chosen Directory

                        zip.ExtractAll(App.Configuration.UserSettings.DataFolder, ExtractExistingFileAction.OverwriteSilently);

                        // we need to process all the files to find the full path for each
                        XmlDocument docExtracted = new XmlDocument();
                        docExtracted.Load(Path.Combine(App.Configuration.UserSettings.DataFolder, Path.GetFileName(StringResources3.GetString(10130))));
                        String[] files = Directory.GetFiles(App.Configuration.UserSettings.DataFolder);
                        for (int i = 0; i < files.Length; i++)
                        {
                            if (files[i] != Path.GetFileName(StringResources3.GetString(10130)))  // This is the index file and we will not have a corresponding node for it
                            {
                                // We will need to set the FullFilepath attribute for all files in this directory
                                XmlNode curNode = docExtracted.SelectSingleNode(StringResources3.GetString(26629) + "//*[@" + StringResources3.GetString(10250) + " = '" + XPathEscaper.EscapeXPathValue(Path.GetFileName(files[i])) + "']");

                                if (curNode != null)
                                {
                                    // Get the backup filename
                                    string ZipBackupFilename = curNode.Attributes.GetNamedItem(StringResources3.GetString(10250)).Value;

                                    // Restore the original filepath
                                    curNode.Attributes[StringResources3.GetString(10285)].Value = StringResources3.GetString(10403) + ZipBackupFilename;

                                    // Remove the ZipBackupFilename attribute since the file has already been restored
                                    curNode.Attributes[StringResources3.GetString(10250)].Value = "";
                                }
                            }
                        }

                        // Keep the data folder, where the files were restored, in the restored settings.
                        XmlNode databasePathNode = docExtracted.SelectSingleNode(App.Configuration.StringTable.GetString(11925));
                        databasePathNode.Attributes[App.Configuration.StringTable.GetString(11950)].Value = App.Configuration.UserSettings.DataFolder;

                        // Find any existing database file and remove it
                        File.Delete(Path.Combine(App.Configuration.UserSettings.SettingsFolder, Path.GetFileName(StringResources3.GetString(10130))));  

                        // Resave the database to the user settings directory
                        docExtracted.Save(Path.Combine(App.Configuration.UserSettings.SettingsFolder, Path.GetFileName(StringResources3.GetString(10130))));

                        FileHelper.ShowError(StringResources3.GetString(10294));

                        #endregion

                        Environment.Exit(0);
                    }  // using
                }
                #endregion
            }
            else // Backup
            {
                DialogResult dr = FileHelper.ConfirmMessage(StringResources.GetLocalizedString(StringResources3.GetString(10442)), StringResources.GetLocalizedString(StringResources3.GetString(10594)));

                if (dr == DialogResult.No)
                    return;

                // IMPORTANT
                // Call SaveAll before zipping since we want the filepath names to be updated
                frmMain.Instance.btnSaveAll_Click(null, null);

                // Before we get into it we need to figure out the total number of nodes so that we can
                // accurately show the users progress.
                int totalNodes = GetTotalNodes(frmMain.Instance.tvDocuments);
                this.pbPleaseWait.Value = 0;
                this.pbPleaseWait.Maximum = totalNodes;
                this.pbPleaseWait.Visible = true;
                backupSuccess_ = false;

                this.bgWorker.RunWorkerAsync(txtZipFile.Text);

                while (this.bgWorker.IsBusy)
                {
                    Application.DoEvents();
                }

                if (backupSuccess_ == true)
                    FileHelper.ShowError(StringResources3.GetString(10657));
                else
                {
                    if (backupExceptions_ == string.Empty)
                    {
                        FileHelper.ShowError(StringResources3.GetString(10700));
                    }
                    else  // There were exceptions
                    {
                        FileHelper.ShowWarning(StringResources.GetLocalizedString(StringResources3.GetString(10769)) + "\r\r" + backupExceptions_);
                    }
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<string> alreadyUsedFilenames = new List<string>();

            // Create a zip file
            ZipFile zip = new ZipFile();
            zip.AlternateEncodingUsage = ZipOption.AsNecessary;
            zip.AlternateEncoding = Encoding.UTF8;

            try
            {
                processNodesForZip(frmMain.Instance.tvDocuments.Nodes, ref zip, ref alreadyUsedFilenames);
                // Save all before adding the XML file to be zipped up
                this.Invoke((MethodInvoker)delegate { frmMain.Instance.btnSaveAll_Click(null, null); });
                // Add the XML file itself
                zip.AddFile(Path.Combine(App.Configuration.UserSettings.SettingsFolder, Path.GetFileName(StringResources3.GetString(10130))), "");
                zip.Save((string)e.Argument);
                backupSuccess_ = true;
            }
            finally
            {
                try
                {
                    zip.Dispose();
                }
                catch
                {
                }
            }
        }

        private void processNodesForZip(TreeNodeCollection treeNodeCollection, ref ZipFile zip, ref List<string> alreadyUsedFilenames)
        {
            foreach (DocumentTreeNode curNode in treeNodeCollection)
            {
                try
                {
                    if ((curNode.IsDocument || curNode.IsPdfDocument || curNode.IsImage) && !curNode.IsWebpage) // We only process document, PDF or image nodes
                    {
                        // Only do this if the filepath isn't empty
                        if (curNode.FullFilepath != string.Empty)
                        {
                            // This can be a problem if their are nodes with the same filenames or no filenames.
                            // To account for this we check to see if we have already used this filename, and
                            // if so then change the filename before zipping.
                            String filenameToZipas = Path.GetFileName(curNode.FullFilepath);

                            int num = 2;

                            // Check the list of already used filenames and if we find the filename then change it
                            while (alreadyUsedFilenames.IndexOf(filenameToZipas.ToLower()) >= 0)
                            {
                                filenameToZipas = Path.GetFileNameWithoutExtension(curNode.FullFilepath) + num.ToString() + Path.GetExtension(curNode.FullFilepath);

                                num = num + 1;
                            }

                            // Set the nodes zip filename
                            curNode.ZipBackupFilename = filenameToZipas;
                            alreadyUsedFilenames.Add(filenameToZipas.ToLower());

                            // Add the file to the zip file under that name
                            zip.AddEntry(filenameToZipas, File.ReadAllBytes(curNode.FullFilepath));
                        }
                    }

                    // Add progress every time we process a node (regardless of whether it's to be added to the zip archive)
                    this.bgWorker.ReportProgress(0);

                    processNodesForZip(curNode.Nodes, ref zip, ref alreadyUsedFilenames);
                }
                catch (Exception ex)
                {
                    backupExceptions_ = backupExceptions_ + ex.Message + "\r\r";
                }
            } // foreach
        }

        public int GetTotalNodes(TreeView treeView)
        {
            return getTotalNodes(treeView.Nodes);
        }


        private int getTotalNodes(TreeNodeCollection treeNodes)
        {
            // Start by counting the number of immediate children
            int count = treeNodes.Count;

            // Now handle all of this trees children
            foreach (TreeNode treeNode in treeNodes)
            {
                count = count + getTotalNodes(treeNode.Nodes);
            }
            return count;
        }

        private void btnChooseFile_Click(object sender, EventArgs e)
        {
            if (forRestore_ == true)
            {
                this.openFileDialog.FileName = "";
                this.openFileDialog.Filter = StringResources3.GetString(10797);
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    this.txtZipFile.Text = openFileDialog.FileName;
                }
            }
            else // Backup
            {
                this.saveFileDialog.FileName = "";
                this.saveFileDialog.Filter = StringResources3.GetString(10884);
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    this.txtZipFile.Text = saveFileDialog.FileName;
                }
            }
        }

        private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if ((pbPleaseWait.Value + 1) <= pbPleaseWait.Maximum)
                pbPleaseWait.Value = pbPleaseWait.Value + 1;
        }

        private void frmBackupToZip_Load(object sender, EventArgs e)
        {
            if (forRestore_ == true)
            {
                this.Text = StringResources.GetLocalizedString(StringResources3.GetString(10931));
                btnOK.Text = StringResources.GetLocalizedString(StringResources3.GetString(10974));
                this.gbRestoreOptions.Visible = true;
            }
        }
    }
}
