using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocumentOrganizer
{
	/// <summary>
	/// Lets the user pick a place in the main window's document tree. tvDocuments holds a copy of
	/// that tree whose node Tags are the main tree's DocumentTreeNodes; the root starts selected, so
	/// OK always leaves a selected node for the caller.
	/// </summary>
	public class frmFolderSelection : CustomForm
	{
		public System.Windows.Forms.TreeView tvDocuments;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmFolderSelection()
		{
			InitializeComponent();

			tvDocuments.ImageList = frmMain.Instance.tvDocuments.ImageList;
			foreach (TreeNode node in frmMain.Instance.tvDocuments.Nodes)
			{
				tvDocuments.Nodes.Add(CopyNode(node));
			}
			if (tvDocuments.Nodes.Count > 0)
			{
				tvDocuments.Nodes[0].Expand();
				tvDocuments.SelectedNode = tvDocuments.Nodes[0];
			}
		}

		// Mono destroys the windows of a closed dialog, and a TreeView that has lost its window
		// reports no chosen node; the tree is taken out of the form first, so the caller can read it.
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			Controls.Remove(tvDocuments);
			base.OnFormClosed(e);
		}

		private TreeNode CopyNode(TreeNode node)
		{
			TreeNode copy = new TreeNode(node.Text, node.ImageIndex, node.SelectedImageIndex);
			copy.Tag = node;
			foreach (TreeNode child in node.Nodes)
			{
				copy.Nodes.Add(CopyNode(child));
			}
			return copy;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.tvDocuments = new System.Windows.Forms.TreeView();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tvDocuments
			// 
			this.tvDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tvDocuments.HideSelection = false;
			this.tvDocuments.Location = new System.Drawing.Point(5, 5);
			this.tvDocuments.Name = "tvDocuments";
			this.tvDocuments.Size = new System.Drawing.Size(390, 400);
			this.tvDocuments.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Image = global::App.Resources.Resources2.check;
			this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOK.Location = new System.Drawing.Point(141, 415);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(124, 30);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "       OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Image = global::App.Resources.Resources2.exit;
			this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCancel.Location = new System.Drawing.Point(271, 415);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(124, 30);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "       Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmFolderSelection
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(400, 457);
			this.Controls.Add(this.tvDocuments);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "frmFolderSelection";
			this.Text = "Select folder";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
