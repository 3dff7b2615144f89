using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DaliControl.Forms.Debug
{
    public partial class FormDebugPP
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///     Clean up any resources being used.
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

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeListPP = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumnPPType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnPPId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnPPText = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnPPEnabled = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEditBool = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumnPPVisible = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnUniqueId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            this.treeListColumnTag = new DevExpress.XtraTreeList.Columns.TreeListColumn();

            ((System.ComponentModel.ISupportInitialize)(this.treeListPP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditBool)).BeginInit();
            this.SuspendLayout();
            // 
            // treeListPP
            // 
            this.treeListPP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top 
            | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeListPP.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnPPType,
            this.treeListColumnPPId,
            this.treeListColumnPPText,
            this.treeListColumnPPEnabled,
            this.treeListColumnPPVisible,
            this.treeListColumnUniqueId,
            this.treeListColumnTag});
            this.treeListPP.KeyFieldName = "Index";
            this.treeListPP.Location = new System.Drawing.Point(12, 12);
            this.treeListPP.Name = "treeListPP";
            this.treeListPP.OptionsBehavior.Editable = false;
            this.treeListPP.OptionsView.AutoWidth = false;
            this.treeListPP.OptionsView.ShowIndicator = false;
            this.treeListPP.ParentFieldName = "ParentIndex";
            this.treeListPP.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditBool});
            this.treeListPP.Size = new System.Drawing.Size(668, 420);
            this.treeListPP.TabIndex = 0;
            // 
            // treeListColumnPPType
            // 
            this.treeListColumnPPType.Caption = "Type";
            this.treeListColumnPPType.FieldName = "Type";
            this.treeListColumnPPType.Name = "treeListColumnPPType";
            this.treeListColumnPPType.Visible = true;
            this.treeListColumnPPType.VisibleIndex = 0;
            this.treeListColumnPPType.Width = 150;
            // 
            // treeListColumnPPId
            // 
            this.treeListColumnPPId.Caption = "Id";
            this.treeListColumnPPId.FieldName = "Id";
            this.treeListColumnPPId.Name = "treeListColumnPPId";
            this.treeListColumnPPId.Visible = true;
            this.treeListColumnPPId.VisibleIndex = 4;
            this.treeListColumnPPId.Width = 300;
            // 
            // treeListColumnPPText
            // 
            this.treeListColumnPPText.Caption = "Text";
            this.treeListColumnPPText.FieldName = "Text";
            this.treeListColumnPPText.Name = "treeListColumnPPText";
            this.treeListColumnPPText.Visible = true;
            this.treeListColumnPPText.VisibleIndex = 1;
            this.treeListColumnPPText.Width = 300;
            // 
            // treeListColumnPPEnabled
            // 
            this.treeListColumnPPEnabled.Caption = "En";
            this.treeListColumnPPEnabled.ColumnEdit = this.repositoryItemCheckEditBool;
            this.treeListColumnPPEnabled.FieldName = "Enabled";
            this.treeListColumnPPEnabled.Name = "treeListColumnPPEnabled";
            this.treeListColumnPPEnabled.Visible = true;
            this.treeListColumnPPEnabled.VisibleIndex = 2;
            this.treeListColumnPPEnabled.Width = 25;
            // 
            // repositoryItemCheckEditBool
            // 
            this.repositoryItemCheckEditBool.AutoHeight = false;
            this.repositoryItemCheckEditBool.Name = "repositoryItemCheckEditBool";
            // 
            // treeListColumnPPVisible
            // 
            this.treeListColumnPPVisible.Caption = "Vis";
            this.treeListColumnPPVisible.ColumnEdit = this.repositoryItemCheckEditBool;
            this.treeListColumnPPVisible.FieldName = "Visible";
            this.treeListColumnPPVisible.Name = "treeListColumnPPVisible";
            this.treeListColumnPPVisible.Visible = true;
            this.treeListColumnPPVisible.VisibleIndex = 3;
            this.treeListColumnPPVisible.Width = 25;
            // 
            // treeListColumnUniqueId
            // 
            this.treeListColumnUniqueId.Caption = "UniqueId";
            this.treeListColumnUniqueId.FieldName = "UniqueId";
            this.treeListColumnUniqueId.Name = "treeListColumnUniqueId";
            this.treeListColumnUniqueId.Visible = true;
            this.treeListColumnUniqueId.VisibleIndex = 5;
            // 
            // simpleButtonClose
            // 
            this.simpleButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonClose.Location = new System.Drawing.Point(605, 438);
            this.simpleButtonClose.Name = "simpleButtonClose";
            this.simpleButtonClose.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonClose.TabIndex = 1;
            this.simpleButtonClose.Text = "Close";
            // 
            // treeListColumnTag
            // 
            this.treeListColumnTag.Caption = "Tag";
            this.treeListColumnTag.FieldName = "Tag";
            this.treeListColumnTag.Name = "treeListColumnTag";
            this.treeListColumnTag.Visible = true;
            this.treeListColumnTag.VisibleIndex = 6;
            this.treeListColumnTag.Width = 200;
            // 
            // FormDebugPP
            // 
            this.AcceptButton = this.simpleButtonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonClose;
            this.ClientSize = new System.Drawing.Size(692, 473);
            this.Controls.Add(this.simpleButtonClose);
            this.Controls.Add(this.treeListPP);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.Name = "FormDebugPP";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Debug PP";
            this.FormClosing += new FormClosingEventHandler(FormDebugPP_FormClosing);

            ((System.ComponentModel.ISupportInitialize)(this.treeListPP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditBool)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraTreeList.TreeList treeListPP;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnPPType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnPPId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnPPText;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnPPEnabled;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnPPVisible;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditBool;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnUniqueId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTag;
    }
}
