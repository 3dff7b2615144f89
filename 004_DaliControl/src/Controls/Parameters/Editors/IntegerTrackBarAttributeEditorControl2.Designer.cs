namespace DaliControl.Controls.Parameters.Editors
{
    partial class IntegerTrackBarAttributeEditorControl2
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntegerTrackBarAttributeEditorControl2));
            this.trackBarControl = new DevExpress.XtraEditors.TrackBarControl();
            this.labelControlValue = new DevExpress.XtraEditors.LabelControl();
            this.labelControlMin = new DevExpress.XtraEditors.LabelControl();
            this.labelControlMax = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl.Properties)).BeginInit();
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
            // labelControlValue
            // 
            resources.ApplyResources(this.labelControlValue, "labelControlValue");
            this.labelControlValue.Name = "labelControlValue";
            // 
            // labelControlMin
            // 
            resources.ApplyResources(this.labelControlMin, "labelControlMin");
            this.labelControlMin.Appearance.Options.UseTextOptions = true;
            this.labelControlMin.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControlMin.Name = "labelControlMin";
            // 
            // labelControlMax
            // 
            resources.ApplyResources(this.labelControlMax, "labelControlMax");
            this.labelControlMax.Appearance.Options.UseTextOptions = true;
            this.labelControlMax.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControlMax.Name = "labelControlMax";
            // 
            // IntegerTrackBarAttributeEditorControl2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControlMax);
            this.Controls.Add(this.labelControlMin);
            this.Controls.Add(this.labelControlValue);
            this.Controls.Add(this.trackBarControl);
            this.Name = "IntegerTrackBarAttributeEditorControl2";
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.TrackBarControl trackBarControl;
        private DevExpress.XtraEditors.LabelControl labelControlValue;
        private DevExpress.XtraEditors.LabelControl labelControlMin;
        private DevExpress.XtraEditors.LabelControl labelControlMax;
    }
}
