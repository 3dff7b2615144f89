namespace DaliControl.Controls
{
    partial class IdentificationSummaryUserControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdentificationSummaryUserControl));
            this.groupBoxIdentificationSummary = new DevExpress.XtraEditors.GroupControl();
            this.marqueeProgressBarControl = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.textBoxIdentifiedDevices = new DevExpress.XtraEditors.TextEdit();
            this.textBoxUnIdenfiedDevices = new DevExpress.XtraEditors.TextEdit();
            this.LabelUnIdenfiedDevices = new DevExpress.XtraEditors.LabelControl();
            this.LabelIdentifyedDevices = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxIdentificationSummary)).BeginInit();
            this.groupBoxIdentificationSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxIdentifiedDevices.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxUnIdenfiedDevices.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxIdentificationSummary
            // 
            this.groupBoxIdentificationSummary.Controls.Add(this.marqueeProgressBarControl);
            this.groupBoxIdentificationSummary.Controls.Add(this.textBoxIdentifiedDevices);
            this.groupBoxIdentificationSummary.Controls.Add(this.textBoxUnIdenfiedDevices);
            this.groupBoxIdentificationSummary.Controls.Add(this.LabelUnIdenfiedDevices);
            this.groupBoxIdentificationSummary.Controls.Add(this.LabelIdentifyedDevices);
            resources.ApplyResources(this.groupBoxIdentificationSummary, "groupBoxIdentificationSummary");
            this.groupBoxIdentificationSummary.Name = "groupBoxIdentificationSummary";
            // 
            // marqueeProgressBarControl
            // 
            resources.ApplyResources(this.marqueeProgressBarControl, "marqueeProgressBarControl");
            this.marqueeProgressBarControl.Name = "marqueeProgressBarControl";
            this.marqueeProgressBarControl.Properties.Stopped = true;
            // 
            // textBoxIdentifiedDevices
            // 
            resources.ApplyResources(this.textBoxIdentifiedDevices, "textBoxIdentifiedDevices");
            this.textBoxIdentifiedDevices.Name = "textBoxIdentifiedDevices";
            this.textBoxIdentifiedDevices.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textBoxIdentifiedDevices.Properties.ReadOnly = true;
            // 
            // textBoxUnIdenfiedDevices
            // 
            resources.ApplyResources(this.textBoxUnIdenfiedDevices, "textBoxUnIdenfiedDevices");
            this.textBoxUnIdenfiedDevices.Name = "textBoxUnIdenfiedDevices";
            this.textBoxUnIdenfiedDevices.Properties.ReadOnly = true;
            // 
            // LabelUnIdenfiedDevices
            // 
            resources.ApplyResources(this.LabelUnIdenfiedDevices, "LabelUnIdenfiedDevices");
            this.LabelUnIdenfiedDevices.Name = "LabelUnIdenfiedDevices";
            // 
            // LabelIdentifyedDevices
            // 
            resources.ApplyResources(this.LabelIdentifyedDevices, "LabelIdentifyedDevices");
            this.LabelIdentifyedDevices.Name = "LabelIdentifyedDevices";
            // 
            // IdentificationSummaryUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxIdentificationSummary);
            this.Name = "IdentificationSummaryUserControl";
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxIdentificationSummary)).EndInit();
            this.groupBoxIdentificationSummary.ResumeLayout(false);
            this.groupBoxIdentificationSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxIdentifiedDevices.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxUnIdenfiedDevices.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.GroupControl groupBoxIdentificationSummary;
        private DevExpress.XtraEditors.TextEdit textBoxIdentifiedDevices;
        private DevExpress.XtraEditors.TextEdit textBoxUnIdenfiedDevices;
        private DevExpress.XtraEditors.LabelControl LabelUnIdenfiedDevices;
        private DevExpress.XtraEditors.LabelControl LabelIdentifyedDevices;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl;
    }
}
