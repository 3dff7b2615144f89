using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DaliControl.Forms.Debug
{
    public partial class FormShowLoadedAssemblies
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
            this.treeListAssemblies = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumnAssemblyName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnAssemblyVersion = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();

            ((System.ComponentModel.ISupportInitialize)(this.treeListAssemblies)).BeginInit();
            this.SuspendLayout();
            // 
            // treeListAssemblies
            // 
            this.treeListAssemblies.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeListAssemblies.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnAssemblyName,
            this.treeListColumnAssemblyVersion});
            this.treeListAssemblies.KeyFieldName = "Index";
            this.treeListAssemblies.Location = new System.Drawing.Point(12, 12);
            this.treeListAssemblies.Name = "treeListAssemblies";
            this.treeListAssemblies.OptionsBehavior.Editable = false;
            this.treeListAssemblies.OptionsView.AutoWidth = false;
            this.treeListAssemblies.OptionsView.ShowIndicator = false;
            this.treeListAssemblies.ParentFieldName = "ParentIndex";
            this.treeListAssemblies.Size = new System.Drawing.Size(718, 520);
            this.treeListAssemblies.TabIndex = 0;
            // 
            // treeListColumnAssemblyName
            // 
            this.treeListColumnAssemblyName.Caption = "Name";
            this.treeListColumnAssemblyName.FieldName = "Name";
            this.treeListColumnAssemblyName.Name = "treeListColumnAssemblyName";
            this.treeListColumnAssemblyName.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.treeListColumnAssemblyName.Visible = true;
            this.treeListColumnAssemblyName.VisibleIndex = 0;
            this.treeListColumnAssemblyName.Width = 600;
            // 
            // treeListColumnAssemblyVersion
            // 
            this.treeListColumnAssemblyVersion.Caption = "Version";
            this.treeListColumnAssemblyVersion.FieldName = "Version";
            this.treeListColumnAssemblyVersion.Name = "treeListColumnAssemblyVersion";
            this.treeListColumnAssemblyVersion.Visible = true;
            this.treeListColumnAssemblyVersion.VisibleIndex = 1;
            // 
            // simpleButtonClose
            // 
            this.simpleButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonClose.Location = new System.Drawing.Point(655, 538);
            this.simpleButtonClose.Name = "simpleButtonClose";
            this.simpleButtonClose.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonClose.TabIndex = 1;
            this.simpleButtonClose.Text = "Flush";
            // 
            // FormShowLoadedAssemblies
            // 
            this.AcceptButton = this.simpleButtonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonClose;
            this.ClientSize = new System.Drawing.Size(742, 573);
            this.Controls.Add(this.simpleButtonClose);
            this.Controls.Add(this.treeListAssemblies);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormShowLoadedAssemblies";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Loaded assemblies";

            ((System.ComponentModel.ISupportInitialize)(this.treeListAssemblies)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraTreeList.TreeList treeListAssemblies;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnAssemblyName;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnAssemblyVersion;
    }
}
