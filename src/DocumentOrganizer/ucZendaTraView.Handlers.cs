/*
 * The document tree panel pairs a search box with a result list that sits above the tree, and adds
 * buttons that pass add, delete and collapse commands to the main window. Each change to the
 * search text rebuilds two parallel lists through a recursive walk of the tree, then fills the
 * list view from them. Picking a result selects its node in the tree. Showing or hiding the result
 * list moves the tree down or up by 95 pixels and shrinks or grows it by the same amount, so the
 * tree's bottom edge stays put. The mouse wheel moves the tree selection one visible node at a
 * time.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using App.Resources;

#endregion

namespace DocumentOrganizer
{
    public partial class ucZendaTraView : UserControl
    {
        /// <summary>
        /// Kept parallel with searchResultFields: entry i there names the field that matched for
        /// node i here. SearchNode always adds to both lists together, and tbSearch_TextChanged
        /// resets both before each search.
        /// </summary>
        List<DocumentTreeNode> lstSearchNodes = new List<DocumentTreeNode>();
        List<string> searchResultFields = new List<string>();

        /// <summary>
        /// The panel starts with results hidden, so the tree is placed at 54 and given the 95
        /// pixels the result list would otherwise take.
        /// </summary>
        public ucZendaTraView()
        {
            InitializeComponent();
            lvwSearchResult.Visible = false;
            lvwSearchResult.Height = 0;
            tvDocuments.Top = 54;
            tvDocuments.Height += 95;
            tvDocuments.MouseWheel += new MouseEventHandler(tvDocuments_MouseWheel);
        }

        /// <summary>
        /// A positive Delta selects the previous visible node, and a zero or negative Delta the
        /// next one. Nothing happens when no node is selected or when the selection is already at
        /// either end of the visible nodes.
        /// </summary>
        void tvDocuments_MouseWheel(object sender, MouseEventArgs e)
        {
            if (tvDocuments.SelectedNode == null)
            {
                return;
            }

            if (e.Delta > 0)
            {
                if (tvDocuments.SelectedNode.PrevVisibleNode != null)
                {
                    tvDocuments.SelectedNode = tvDocuments.SelectedNode.PrevVisibleNode;
                }
            }
            else
            {
                if (tvDocuments.SelectedNode.NextVisibleNode != null)
                {
                    tvDocuments.SelectedNode = tvDocuments.SelectedNode.NextVisibleNode;
                }
            }
        }

        /// <summary>
        /// Text that is empty or only whitespace counts as empty: the list is hidden and the search
        /// box widens to the list's width. Otherwise the box narrows to leave room for the clear
        /// button, and the search runs with the text untrimmed.
        /// </summary>
        void tbSearch_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.UseWaitCursor = true;

                lstSearchNodes = new List<DocumentTreeNode>();
                searchResultFields.Clear();
                lvwSearchResult.Items.Clear();
                if (tbSearch.Text.Trim() == String.Empty)
                {
                    lvwSearchResult.Visible = false;

                    btnSearchRemove.Visible = false;

                    tbSearch.Width = lvwSearchResult.Width;
                }
                else
                {
                    btnSearchRemove.Visible = true;
                    tbSearch.Width = (this.Width - btnSearchRemove.Width);

                    lvwSearchResult.Visible = true;

                    // The walk starts at the first root node and covers that node's whole subtree.
                    SearchNode((DocumentTreeNode)tvDocuments.Nodes[0], tbSearch.Text);
                    for (int i = 0; i < lstSearchNodes.Count; i++)
                    {
                        // An item reads like "Author: Report", where Report is the node's text.
                        // The node's ImageKey picks one of the icons loaded in
                        // ucZendaTraView_Load, and the Tag keeps the node for ListItemSelected.
                        lvwSearchResult.Items.Add(searchResultFields[i] + ": " + lstSearchNodes[i].Text, lstSearchNodes[i].ImageKey);
                        lvwSearchResult.Items[lvwSearchResult.Items.Count - 1].Tag = lstSearchNodes[i];
                    }
                }
            }
            finally
            {
                // Runs even if the search throws, so the wait cursor never stays on.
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
                lstSearchNodes.Add(node);
                searchResultFields.Add("Name");
            }
            else
                if (node.Subject.ToLower().IndexOf(searchText.ToLower()) >= 0)
                {
                    lstSearchNodes.Add(node);
                    searchResultFields.Add("Subject");
                }
                else
                    if (node.Author.ToLower().IndexOf(searchText.ToLower()) >= 0)
                    {
                        lstSearchNodes.Add(node);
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
                                lstSearchNodes.Add(node);
                                searchResultFields.Add("Keywords");
                            }
                        }

            // Children are searched whether or not their parent matched, so a matching folder and
            // its matching documents all appear.
            for (int a = 0; a < node.Nodes.Count; a++)
                SearchNode((DocumentTreeNode)node.Nodes[a], searchText);
        }

        private void ucZendaTraView_Load(object sender, EventArgs e)
        {
            // The keys come from string resources; a result whose ImageKey is not among them is
            // shown without an icon.
            lvwSearchResult.SmallImageList = new ImageList();
            lvwSearchResult.SmallImageList.Images.Add(StringResources3.GetString(1055), Resources2.folder);
            lvwSearchResult.SmallImageList.Images.Add(StringResources3.GetString(1038), Resources2.document);
            lvwSearchResult.SmallImageList.Images.Add(StringResources3.GetString(963), Resources2.earth);
            lvwSearchResult.SmallImageList.Images.Add(StringResources3.GetString(1068), Resources2.calendar_preferences);
            lvwSearchResult.SmallImageList.Images.Add(StringResources3.GetString(1101), Resources2.notebook);
            lvwSearchResult.SmallImageList.Images.Add(StringResources3.GetString(978), Resources2.pdf16);

            lvwSearchResult.Visible = false;
        }

        /// <summary>
        /// When no item is selected, SelectedItems[0] throws and the empty catch ignores it,
        /// leaving the tree selection as it was.
        /// </summary>
        private void ListItemSelected(object sender, EventArgs e)
        {
            try
            {
                DocumentTreeNode nd = (DocumentTreeNode)lvwSearchResult.SelectedItems[0].Tag;
                tvDocuments.SelectedNode = nd;
            }
            catch { }
        }

        private void btnFolderCollapseAll_Click(object sender, EventArgs e)
        {
            tvDocuments.CollapseAll();
        }

        private void btnDocAdd_Click(object sender, EventArgs e)
        {
            frmMain.Instance.ctiAddDocument_Click(null, null);
        }

        private void btnFolderAdd_Click(object sender, EventArgs e)
        {
            frmMain.Instance.ctiFolderAdd_Click(null, null);
        }

        private void btnDocDel_Click(object sender, EventArgs e)
        {
            if (tvDocuments.SelectedNode != null)
            {
                DocumentTreeNode dtn = (DocumentTreeNode)tvDocuments.SelectedNode;
                // IsWebpage is checked before IsFolder, so a web page node is always removed
                // rather than deleted.
                if (dtn.IsWebpage)
                {
                    frmMain.Instance.ctiDocRemove_Click(null, null);
                }
                else
                {
                    if (!dtn.IsFolder)
                    {
                        frmMain.Instance.ctiDocDelete_Click(null, null);
                    }
                    else
                    {
                        frmMain.Instance.ctiFolderDelete_Click(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// The tree's Top and Height change by the same 95 pixels in opposite directions, so its
        /// bottom edge does not move while the 93-pixel list opens above it.
        /// </summary>
        private void lvwSearchResult_VisibleChanged(object sender, EventArgs e)
        {
            if (lvwSearchResult.Visible)
            {
                lvwSearchResult.Height = 93;
                tvDocuments.Top = 149;
                tvDocuments.Height = tvDocuments.Height - 95;
            }
            else
            {
                lvwSearchResult.Height = 0;
                tvDocuments.Top = 54;
                tvDocuments.Height += 95;
            }
        }

        private void btnSearchRemove_Click(object sender, EventArgs e)
        {
            tbSearch.Text = "";
            // The handler is called directly so the list hides and the box widens at once; if the
            // text change also raises it, the second run only rebuilds the same empty result.
            tbSearch_TextChanged(null, null);
        }
    }
}
