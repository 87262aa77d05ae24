using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using App.Resources;

namespace DocumentOrganizer
{
    partial class ucZendaTraView
    {
        #region Component Designer generated code

        public System.Windows.Forms.TreeView tvDocuments;
        private System.Windows.Forms.Button btnDocAdd;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnDocDel;
        private System.Windows.Forms.Button btnFolderAdd;
        private CustomTextBoxLabel tbSearch;
        private System.Windows.Forms.ListView lvwSearchResult;
        private System.Windows.Forms.Button btnFolderCollapseAll;
        private System.Windows.Forms.Button btnSearchRemove;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tvDocuments = new System.Windows.Forms.TreeView();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lvwSearchResult = new System.Windows.Forms.ListView();
            this.btnFolderCollapseAll = new System.Windows.Forms.Button();
            this.btnFolderAdd = new System.Windows.Forms.Button();
            this.btnDocDel = new System.Windows.Forms.Button();
            this.btnDocAdd = new System.Windows.Forms.Button();
            this.tbSearch = new CustomTextBoxLabel();
            this.btnSearchRemove = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tvDocuments
            // 
            this.tvDocuments.AllowDrop = true;
            this.tvDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tvDocuments.HideSelection = false;
            this.tvDocuments.Location = new System.Drawing.Point(4, 149);
            this.tvDocuments.Name = StringResources3.GetString(12853);
            this.tvDocuments.Size = new System.Drawing.Size(249, 373);
            this.tvDocuments.TabIndex = 1;
            // 
            // lvwSearchResult
            // 
            this.lvwSearchResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwSearchResult.Location = new System.Drawing.Point(4, 54);
            this.lvwSearchResult.Name = StringResources3.GetString(55510);
            this.lvwSearchResult.Size = new System.Drawing.Size(251, 93);
            this.lvwSearchResult.TabIndex = 35;
            this.toolTip.SetToolTip(this.lvwSearchResult, StringResources3.GetString(55527));
            this.lvwSearchResult.UseCompatibleStateImageBehavior = false;
            this.lvwSearchResult.View = System.Windows.Forms.View.List;
            this.lvwSearchResult.Visible = false;
            this.lvwSearchResult.SelectedIndexChanged += new System.EventHandler(this.ListItemSelected);
            this.lvwSearchResult.VisibleChanged += new System.EventHandler(this.lvwSearchResult_VisibleChanged);
            // 
            // btnFolderCollapseAll
            // 
            this.btnFolderCollapseAll.Image = global::App.Resources.Resources2.folder_closed;
            this.btnFolderCollapseAll.Location = new System.Drawing.Point(122, 3);
            this.btnFolderCollapseAll.Name = StringResources3.GetString(55554);
            this.btnFolderCollapseAll.Size = new System.Drawing.Size(34, 24);
            this.btnFolderCollapseAll.TabIndex = 36;
            this.toolTip.SetToolTip(this.btnFolderCollapseAll, StringResources3.GetString(55577));
            this.btnFolderCollapseAll.UseVisualStyleBackColor = true;
            this.btnFolderCollapseAll.Click += new System.EventHandler(this.btnFolderCollapseAll_Click);
            // 
            // btnFolderAdd
            // 
            this.btnFolderAdd.Image = global::App.Resources.Resources2.folder_add;
            this.btnFolderAdd.Location = new System.Drawing.Point(43, 3);
            this.btnFolderAdd.Name = StringResources3.GetString(12876);
            this.btnFolderAdd.Size = new System.Drawing.Size(34, 24);
            this.btnFolderAdd.TabIndex = 33;
            this.toolTip.SetToolTip(this.btnFolderAdd, StringResources3.GetString(12901));
            this.btnFolderAdd.UseVisualStyleBackColor = true;
            this.btnFolderAdd.Click += new System.EventHandler(this.btnFolderAdd_Click);
            // 
            // btnDocDel
            // 
            this.btnDocDel.Image = global::App.Resources.Resources2.delete;
            this.btnDocDel.Location = new System.Drawing.Point(83, 3);
            this.btnDocDel.Name = StringResources3.GetString(55622);
            this.btnDocDel.Size = new System.Drawing.Size(34, 24);
            this.btnDocDel.TabIndex = 32;
            this.toolTip.SetToolTip(this.btnDocDel, StringResources3.GetString(55641));
            this.btnDocDel.UseVisualStyleBackColor = true;
            this.btnDocDel.Click += new System.EventHandler(this.btnDocDel_Click);
            // 
            // btnDocAdd
            // 
            this.btnDocAdd.Image = global::App.Resources.Resources2.add;
            this.btnDocAdd.Location = new System.Drawing.Point(3, 3);
            this.btnDocAdd.Name = StringResources3.GetString(55690);
            this.btnDocAdd.Size = new System.Drawing.Size(34, 24);
            this.btnDocAdd.TabIndex = 31;
            this.toolTip.SetToolTip(this.btnDocAdd, StringResources3.GetString(55709));
            this.btnDocAdd.UseVisualStyleBackColor = true;
            this.btnDocAdd.Click += new System.EventHandler(this.btnDocAdd_Click);
            // 
            // tbSearch
            // 
            this.tbSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSearch.Caption = StringResources3.GetString(55734);
            this.tbSearch.Font = new System.Drawing.Font(StringResources3.GetString(25339), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.tbSearch.Location = new System.Drawing.Point(0, 33);
            this.tbSearch.Name = StringResources3.GetString(55759);
            this.tbSearch.Size = new System.Drawing.Size(255, 20);
            this.tbSearch.TabIndex = 34;
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            // 
            // btnSearchRemove
            // 
            this.btnSearchRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchRemove.Image = global::App.Resources.Resources2.delete;
            this.btnSearchRemove.Location = new System.Drawing.Point(221, 30);
            this.btnSearchRemove.Name = StringResources3.GetString(55778);
            this.btnSearchRemove.Size = new System.Drawing.Size(34, 24);
            this.btnSearchRemove.TabIndex = 37;
            this.toolTip.SetToolTip(this.btnSearchRemove, StringResources3.GetString(55641));
            this.btnSearchRemove.UseVisualStyleBackColor = true;
            this.btnSearchRemove.Visible = false;
            this.btnSearchRemove.Click += new System.EventHandler(this.btnSearchRemove_Click);
            // 
            // ucZendaTraView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btnSearchRemove);
            this.Controls.Add(this.btnFolderCollapseAll);
            this.Controls.Add(this.lvwSearchResult);
            this.Controls.Add(this.tbSearch);
            this.Controls.Add(this.btnFolderAdd);
            this.Controls.Add(this.btnDocDel);
            this.Controls.Add(this.btnDocAdd);
            this.Controls.Add(this.tvDocuments);
            this.Name = StringResources3.GetString(25647);
            this.Size = new System.Drawing.Size(255, 529);
            this.Load += new System.EventHandler(this.ucZendaTraView_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
