/*
 * Shows a tree of document nodes with a search box above it and a result list between the two.
 * Typing walks the first root node and all its descendants, collecting each matching node and the
 * field that matched into two parallel lists, then fills the result list from them; picking a
 * result selects that node in the tree. Showing or hiding the result list moves the tree down or
 * up by 95 pixels and resizes it to match, so the constructor and the visibility handler must use
 * the same offsets. The add and delete buttons forward to handlers on frmMain.Instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using App.Configuration;

namespace DocumentOrganizer
{
    public class ucZendaTraView : UserControl
    {
        public TreeView tvDocuments;
        private Button btnAddDocument;
        private ToolTip toolTip;
        private Button btnDelete;
        private Button btnAddFolder;
        private CustomTextBoxLabel txtSearch;
        private ListView lvSearchResults;
        private Button btnCollapseAll;
        private Button btnClearSearch;
        /// <summary>
        /// Parallel to searchResultFields: entry a here is the node and entry a there is the name
        /// of the field it matched on.
        /// </summary>
        List<DocumentTreeNode> searchResultNodes = new List<DocumentTreeNode>();
        List<string> searchResultFields = new List<string>();
        private System.ComponentModel.IContainer components = null;

        public ucZendaTraView()
        {
            InitializeComponent();

            // Starts with the result list collapsed, so the tree takes its place: top at 54 and 95
            // pixels taller.
            lvSearchResults.Visible = false;
            lvSearchResults.Height = 0;
            tvDocuments.Top = 54;
            tvDocuments.Height += 95;

            tvDocuments.MouseWheel += tvDocuments_MouseWheel;
        }

        /// <summary>
        /// Turning the wheel forward (positive Delta) selects the previous visible node and turning
        /// it back selects the next one. With no selection nothing happens, and at either end the
        /// selection stays put.
        /// </summary>
        void tvDocuments_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (tvDocuments.SelectedNode == null)
                return;

            if (e.Delta > 0)
            {
                if (tvDocuments.SelectedNode.PrevVisibleNode != null)
                    tvDocuments.SelectedNode = tvDocuments.SelectedNode.PrevVisibleNode;
            }
            else
            {
                if (tvDocuments.SelectedNode.NextVisibleNode != null)
                    tvDocuments.SelectedNode = tvDocuments.SelectedNode.NextVisibleNode;
            }
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.UseWaitCursor = true;

                searchResultNodes = new List<DocumentTreeNode>();
                searchResultFields.Clear();

                lvSearchResults.Items.Clear();
                // Whitespace-only text counts as empty: the list and clear button are hidden and
                // the box widens back to the list's width.
                if (txtSearch.Text.Trim() == string.Empty)
                {
                    lvSearchResults.Visible = false;
                    btnClearSearch.Visible = false;
                    txtSearch.Width = lvSearchResults.Width;
                    return;
                }

                btnClearSearch.Visible = true;
                // Narrows the search box so the clear button fits beside it.
                txtSearch.Width = this.Width - btnClearSearch.Width;

                lvSearchResults.Visible = true;
                // Only the first root node and its descendants are searched, and every node is
                // cast to DocumentTreeNode.
                SearchNode((DocumentTreeNode)tvDocuments.Nodes[0], txtSearch.Text);

                for (int a = 0; a < searchResultNodes.Count; a++)
                {
                    // Produces items such as "Subject: Report", using the node's ImageKey so the
                    // icon is one registered in the Load handler; the Tag keeps the node for the
                    // selection handler.
                    lvSearchResults.Items.Add(searchResultFields[a] + ": " + searchResultNodes[a].Text, searchResultNodes[a].ImageKey);
                    lvSearchResults.Items[lvSearchResults.Items.Count - 1].Tag = searchResultNodes[a];
                }
            }
            finally
            {
                this.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Records a node at most once, for the first field that matches in the order Name,
        /// Subject, Author, Keywords, then recurses into its children, so results come out in
        /// depth-first pre-order. The first three checks are case-insensitive substring matches.
        /// </summary>
        void SearchNode(DocumentTreeNode node, string searchText)
        {
            if (node.Text.ToLower().IndexOf(searchText.ToLower()) >= 0)
            {
                searchResultNodes.Add(node);
                searchResultFields.Add("Name");
            }
            else
                if (node.Subject.ToLower().IndexOf(searchText.ToLower()) >= 0)
                {
                    searchResultNodes.Add(node);
                    searchResultFields.Add("Subject");
                }
                else
                    if (node.Author.ToLower().IndexOf(searchText.ToLower()) >= 0)
                    {
                        searchResultNodes.Add(node);
                        searchResultFields.Add("Author");
                    }
                    else
                        if (node.Keywords != string.Empty)
                        {
                            // Keywords are separated by "||", and every search keyword must
                            // exactly equal some node keyword after trimming and lowercasing. For
                            // example, node keywords "Tax||Invoice" match the search
                            // "invoice||tax" but not "inv". Search text made only of separators
                            // yields no search keywords, so allFound stays true and any node with
                            // keywords matches.
                            string[] nodeKeywords = node.Keywords.ToLower().Split(new string[] { "||", }, StringSplitOptions.RemoveEmptyEntries);
                            string[] searchKeywords = searchText.ToLower().Split(new string[] { "||", }, StringSplitOptions.RemoveEmptyEntries);

                            bool allFound = true;
                            for (int a = 0; a < searchKeywords.Length; a++)
                            {
                                bool found = false;
                                for (int c = 0; c < nodeKeywords.Length; c++)
                                    if (nodeKeywords[c].Trim() == searchKeywords[a].Trim())
                                    {
                                        found = true;
                                        break;
                                    }

                                if (!found)
                                {
                                    allFound = false;
                                    break;
                                }
                            }

                            if (allFound)
                            {
                                searchResultNodes.Add(node);
                                searchResultFields.Add("Keywords");
                            }
                        }

            for (int a = 0; a < node.Nodes.Count; a++)
                SearchNode((DocumentTreeNode)node.Nodes[a], searchText);
        }

        private void ucZendaTraView_Load(object sender, EventArgs e)
        {
            // The keys must equal the tree nodes' ImageKey values; a result whose key is not
            // registered shows no icon.
            lvSearchResults.SmallImageList = new ImageList();
            lvSearchResults.SmallImageList.Images.Add("BookMark_FolderClose", Icons.folder);
            lvSearchResults.SmallImageList.Images.Add("BookMark_999999", Icons.document);
            lvSearchResults.SmallImageList.Images.Add("Webpage", Icons.earth);
            lvSearchResults.SmallImageList.Images.Add("Calendar", Icons.calendar_preferences);
            lvSearchResults.SmallImageList.Images.Add("Notebook", Icons.notebook);
            lvSearchResults.SmallImageList.Images.Add("Pdf", Icons.pdf16);

            lvSearchResults.Visible = false;
        }

        private void lvSearchResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // When the selection is cleared, SelectedItems is empty and index 0 throws; the
                // empty catch ignores that case.
                DocumentTreeNode node = (DocumentTreeNode)lvSearchResults.SelectedItems[0].Tag;
                tvDocuments.SelectedNode = node;
            }
            catch
            {
            }
        }

        private void btnCollapseAll_Click(object sender, EventArgs e)
        {
            tvDocuments.CollapseAll();
        }

        private void btnAddDocument_Click(object sender, EventArgs e)
        {
            // Runs the main form's menu handler with null sender and arguments.
            frmMain.Instance.ctiAddDocument_Click(null, null);
        }

        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            frmMain.Instance.ctiFolderAdd_Click(null, null);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (tvDocuments.SelectedNode != null)
            {
                DocumentTreeNode node = (DocumentTreeNode)tvDocuments.SelectedNode;

                // Webpage nodes are checked first, so they always go to the remove handler; other
                // nodes go to the document or folder delete handler.
                if (node.IsWebpage)
                    frmMain.Instance.ctiDocRemove_Click(null, null);
                else
                    if (!node.IsFolder)
                        frmMain.Instance.ctiDocDelete_Click(null, null);
                    else
                        frmMain.Instance.ctiFolderDelete_Click(null, null);
            }
        }

        private void lvSearchResults_VisibleChanged(object sender, EventArgs e)
        {
            if (lvSearchResults.Visible)
            {
                // The list is 93 pixels tall and the tree top moves from 54 to 149, 95 pixels
                // down. The height changes by the same 95 so the tree's bottom edge stays fixed,
                // and the two branches must stay symmetric or the tree drifts.
                lvSearchResults.Height = 93;
                tvDocuments.Top = 149;
                tvDocuments.Height = tvDocuments.Height - 95;
            }
            else
            {
                lvSearchResults.Height = 0;
                tvDocuments.Top = 54;
                tvDocuments.Height += 95;
            }
        }

        private void btnClearSearch_Click(object sender, EventArgs e)
        {
            txtSearch.Text = "";
            // Calls the search handler directly so the hide-and-reset branch runs. It rebuilds
            // everything from scratch, so running it a second time changes nothing.
            txtSearch_TextChanged(null, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes, positions and tooltip texts come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucZendaTraView));
            this.tvDocuments = new System.Windows.Forms.TreeView();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lvSearchResults = new System.Windows.Forms.ListView();
            this.btnCollapseAll = new System.Windows.Forms.Button();
            this.btnAddFolder = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAddDocument = new System.Windows.Forms.Button();
            this.btnClearSearch = new System.Windows.Forms.Button();
            this.txtSearch = new CustomTextBoxLabel();
            this.SuspendLayout();
            // 
            // tvDocuments
            // 
            this.tvDocuments.AllowDrop = true;
            resources.ApplyResources(this.tvDocuments, "tvDocuments");
            this.tvDocuments.HideSelection = false;
            this.tvDocuments.Name = "tvDocuments";
            // 
            // lvSearchResults
            // 
            resources.ApplyResources(this.lvSearchResults, "lvSearchResults");
            this.lvSearchResults.Name = "lvSearchResults";
            this.toolTip.SetToolTip(this.lvSearchResults, resources.GetString("lvSearchResults.ToolTip"));
            this.lvSearchResults.UseCompatibleStateImageBehavior = false;
            this.lvSearchResults.View = System.Windows.Forms.View.List;
            this.lvSearchResults.Visible = false;
            this.lvSearchResults.SelectedIndexChanged += new System.EventHandler(this.lvSearchResults_SelectedIndexChanged);
            this.lvSearchResults.VisibleChanged += new System.EventHandler(this.lvSearchResults_VisibleChanged);
            // 
            // btnCollapseAll
            // 
            this.btnCollapseAll.Image = Icons.folder_closed;
            resources.ApplyResources(this.btnCollapseAll, "btnCollapseAll");
            this.btnCollapseAll.Name = "btnCollapseAll";
            this.toolTip.SetToolTip(this.btnCollapseAll, resources.GetString("btnCollapseAll.ToolTip"));
            this.btnCollapseAll.UseVisualStyleBackColor = true;
            this.btnCollapseAll.Click += new System.EventHandler(this.btnCollapseAll_Click);
            // 
            // btnAddFolder
            // 
            this.btnAddFolder.Image = Icons.folder_add;
            resources.ApplyResources(this.btnAddFolder, "btnAddFolder");
            this.btnAddFolder.Name = "btnAddFolder";
            this.toolTip.SetToolTip(this.btnAddFolder, resources.GetString("btnAddFolder.ToolTip"));
            this.btnAddFolder.UseVisualStyleBackColor = true;
            this.btnAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = Icons.delete;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.toolTip.SetToolTip(this.btnDelete, resources.GetString("btnDelete.ToolTip"));
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAddDocument
            // 
            this.btnAddDocument.Image = Icons.add;
            resources.ApplyResources(this.btnAddDocument, "btnAddDocument");
            this.btnAddDocument.Name = "btnAddDocument";
            this.toolTip.SetToolTip(this.btnAddDocument, resources.GetString("btnAddDocument.ToolTip"));
            this.btnAddDocument.UseVisualStyleBackColor = true;
            this.btnAddDocument.Click += new System.EventHandler(this.btnAddDocument_Click);
            // 
            // btnClearSearch
            // 
            resources.ApplyResources(this.btnClearSearch, "btnClearSearch");
            this.btnClearSearch.Image = Icons.delete;
            this.btnClearSearch.Name = "btnClearSearch";
            this.toolTip.SetToolTip(this.btnClearSearch, resources.GetString("btnClearSearch.ToolTip"));
            this.btnClearSearch.UseVisualStyleBackColor = true;
            this.btnClearSearch.Click += new System.EventHandler(this.btnClearSearch_Click);
            // 
            // txtSearch
            // 
            resources.ApplyResources(this.txtSearch, "txtSearch");
            this.txtSearch.Caption = "Search";
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // ucZendaTraView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btnClearSearch);
            this.Controls.Add(this.btnCollapseAll);
            this.Controls.Add(this.lvSearchResults);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.btnAddFolder);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAddDocument);
            this.Controls.Add(this.tvDocuments);
            this.Name = "ucZendaTraView";
            this.Load += new System.EventHandler(this.ucZendaTraView_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
