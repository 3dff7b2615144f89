using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DaliControl.Forms.Debug
{
    public partial class FormDebugAttributeValues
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
            this.gridControlAttributes = new DevExpress.XtraGrid.GridControl();
            this.gridViewAttributes = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnAttributeId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAttributeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAttributeValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAttributeValueType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            this.gridColumnAttributeType = new DevExpress.XtraGrid.Columns.GridColumn();

            ((System.ComponentModel.ISupportInitialize)(this.gridControlAttributes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAttributes)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlAttributes
            // 
            this.gridControlAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControlAttributes.Location = new System.Drawing.Point(12, 12);
            this.gridControlAttributes.MainView = this.gridViewAttributes;
            this.gridControlAttributes.Name = "gridControlAttributes";
            this.gridControlAttributes.Size = new System.Drawing.Size(843, 420);
            this.gridControlAttributes.TabIndex = 0;
            this.gridControlAttributes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAttributes});
            // 
            // gridViewAttributes
            // 
            this.gridViewAttributes.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnAttributeId,
            this.gridColumnAttributeName,
            this.gridColumnAttributeType,
            this.gridColumnAttributeValue,
            this.gridColumnAttributeValueType});
            this.gridViewAttributes.GridControl = this.gridControlAttributes;
            this.gridViewAttributes.Name = "gridViewAttributes";
            this.gridViewAttributes.OptionsBehavior.Editable = false;
            this.gridViewAttributes.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewAttributes.OptionsCustomization.AllowGroup = false;
            this.gridViewAttributes.OptionsView.ColumnAutoWidth = false;
            this.gridViewAttributes.OptionsView.ShowGroupPanel = false;
            this.gridViewAttributes.OptionsView.ShowIndicator = false;
            this.gridViewAttributes.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnAttributeName, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gridColumnAttributeId
            // 
            this.gridColumnAttributeId.Caption = "Id";
            this.gridColumnAttributeId.FieldName = "Id";
            this.gridColumnAttributeId.Name = "gridColumnAttributeId";
            this.gridColumnAttributeId.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.gridColumnAttributeId.Visible = true;
            this.gridColumnAttributeId.VisibleIndex = 0;
            this.gridColumnAttributeId.Width = 100;
            // 
            // gridColumnAttributeName
            // 
            this.gridColumnAttributeName.Caption = "Name";
            this.gridColumnAttributeName.FieldName = "Name";
            this.gridColumnAttributeName.Name = "gridColumnAttributeName";
            this.gridColumnAttributeName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.gridColumnAttributeName.Visible = true;
            this.gridColumnAttributeName.VisibleIndex = 1;
            this.gridColumnAttributeName.Width = 100;
            // 
            // gridColumnAttributeValue
            // 
            this.gridColumnAttributeValue.Caption = "Value";
            this.gridColumnAttributeValue.FieldName = "Value";
            this.gridColumnAttributeValue.Name = "gridColumnAttributeValue";
            this.gridColumnAttributeValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.gridColumnAttributeValue.Visible = true;
            this.gridColumnAttributeValue.VisibleIndex = 3;
            this.gridColumnAttributeValue.Width = 100;
            // 
            // gridColumnAttributeValueType
            // 
            this.gridColumnAttributeValueType.Caption = "ValueType";
            this.gridColumnAttributeValueType.FieldName = "ValueType";
            this.gridColumnAttributeValueType.Name = "gridColumnAttributeValueType";
            this.gridColumnAttributeValueType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.gridColumnAttributeValueType.Visible = true;
            this.gridColumnAttributeValueType.VisibleIndex = 4;
            this.gridColumnAttributeValueType.Width = 100;
            // 
            // simpleButtonClose
            // 
            this.simpleButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonClose.Location = new System.Drawing.Point(780, 438);
            this.simpleButtonClose.Name = "simpleButtonClose";
            this.simpleButtonClose.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonClose.TabIndex = 1;
            this.simpleButtonClose.Text = "Close";
            // 
            // gridColumnAttributeType
            // 
            this.gridColumnAttributeType.Caption = "Type";
            this.gridColumnAttributeType.FieldName = "Type";
            this.gridColumnAttributeType.Name = "gridColumnAttributeType";
            this.gridColumnAttributeType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.gridColumnAttributeType.Visible = true;
            this.gridColumnAttributeType.VisibleIndex = 2;
            this.gridColumnAttributeType.Width = 100;
            // 
            // FormDebugAttributeValues
            // 
            this.AcceptButton = this.simpleButtonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonClose;
            this.ClientSize = new System.Drawing.Size(867, 473);
            this.Controls.Add(this.simpleButtonClose);
            this.Controls.Add(this.gridControlAttributes);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDebugAttributeValues";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Debug attribute values";
            this.FormClosing += new FormClosingEventHandler(FormDebugAttributeValues_FormClosing);

            ((System.ComponentModel.ISupportInitialize)(this.gridControlAttributes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAttributes)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraGrid.GridControl gridControlAttributes;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAttributes;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAttributeId;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAttributeName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAttributeValue;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAttributeValueType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAttributeType;
    }
}
