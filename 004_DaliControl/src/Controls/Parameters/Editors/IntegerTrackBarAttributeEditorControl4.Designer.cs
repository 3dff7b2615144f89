namespace DaliControl.Controls.Parameters.Editors
{
    partial class IntegerTrackBarAttributeEditorControl4
    {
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntegerTrackBarAttributeEditorControl4));
            this.trackBarControl = new DevExpress.XtraEditors.TrackBarControl();
            this.spinEdit = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // trackBarControl
            // 
            resources.ApplyResources(this.trackBarControl, "trackBarControl");
            this.trackBarControl.EditValue = null;
            this.trackBarControl.Name = "trackBarControl";
            this.trackBarControl.Properties.AutoSize = false;
            this.trackBarControl.EditValueChanged += new System.EventHandler(this.trackBarControl_EditValueChanged);
            this.trackBarControl.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.trackBarControl_EditValueChanging);
            // 
            // spinEdit
            // 
            resources.ApplyResources(this.spinEdit, "spinEdit");
            this.spinEdit.Name = "spinEdit";
            this.spinEdit.Properties.AutoHeight = ((bool)(resources.GetObject("spinEdit.Properties.AutoHeight")));
            this.spinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit.Properties.DisplayFormat.FormatString = "N00";
            this.spinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit.Properties.EditFormat.FormatString = "N00";
            this.spinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit.Properties.IsFloatValue = false;
            this.spinEdit.Properties.Mask.EditMask = resources.GetString("spinEdit.Properties.Mask.EditMask");
            this.spinEdit.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinEdit.EditValueChanged += new System.EventHandler(this.spinEdit_EditValueChanged);
            this.spinEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.spinEdit_EditValueChanging);
            // 
            // IntegerTrackBarAttributeEditorControl4
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spinEdit);
            this.Controls.Add(this.trackBarControl);
            this.Name = "IntegerTrackBarAttributeEditorControl4";
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.TrackBarControl trackBarControl;
        private DevExpress.XtraEditors.SpinEdit spinEdit;
    }
}
