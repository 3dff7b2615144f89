namespace DaliControl.Controls
{
    partial class IdentificationSelectedDeviceUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdentificationSelectedDeviceUserControl));
            this.groupBoxSelectedDevice = new DevExpress.XtraEditors.GroupControl();
            this.checkBoxDeviceIdentified = new DevExpress.XtraEditors.CheckEdit();
            this.textBoxDeviceName = new DevExpress.XtraEditors.TextEdit();
            this.textBoxDeviceAddress = new DevExpress.XtraEditors.TextEdit();
            this.labelDeviceAddress = new DevExpress.XtraEditors.LabelControl();
            this.textBoxDevicePort = new DevExpress.XtraEditors.TextEdit();
            this.labelDevicePort = new DevExpress.XtraEditors.LabelControl();
            this.labelDeviceName = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxSelectedDevice)).BeginInit();
            this.groupBoxSelectedDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxDeviceIdentified.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDeviceName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDeviceAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDevicePort.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxSelectedDevice
            // 
            this.groupBoxSelectedDevice.Controls.Add(this.checkBoxDeviceIdentified);
            this.groupBoxSelectedDevice.Controls.Add(this.textBoxDeviceName);
            this.groupBoxSelectedDevice.Controls.Add(this.textBoxDeviceAddress);
            this.groupBoxSelectedDevice.Controls.Add(this.labelDeviceAddress);
            this.groupBoxSelectedDevice.Controls.Add(this.textBoxDevicePort);
            this.groupBoxSelectedDevice.Controls.Add(this.labelDevicePort);
            this.groupBoxSelectedDevice.Controls.Add(this.labelDeviceName);
            resources.ApplyResources(this.groupBoxSelectedDevice, "groupBoxSelectedDevice");
            this.groupBoxSelectedDevice.Name = "groupBoxSelectedDevice";
            // 
            // checkBoxDeviceIdentified
            // 
            resources.ApplyResources(this.checkBoxDeviceIdentified, "checkBoxDeviceIdentified");
            this.checkBoxDeviceIdentified.Name = "checkBoxDeviceIdentified";
            this.checkBoxDeviceIdentified.Properties.Caption = resources.GetString("checkBoxDeviceIdentified.Properties.Caption");
            this.checkBoxDeviceIdentified.CheckedChanged += new System.EventHandler(this.checkBoxDeviceIdentified_CheckedChanged);
            // 
            // textBoxDeviceName
            // 
            resources.ApplyResources(this.textBoxDeviceName, "textBoxDeviceName");
            this.textBoxDeviceName.Name = "textBoxDeviceName";
            this.textBoxDeviceName.Properties.ValidateOnEnterKey = true;
            this.textBoxDeviceName.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxDeviceName_Validating);
            // 
            // textBoxDeviceAddress
            // 
            resources.ApplyResources(this.textBoxDeviceAddress, "textBoxDeviceAddress");
            this.textBoxDeviceAddress.Name = "textBoxDeviceAddress";
            this.textBoxDeviceAddress.Properties.ReadOnly = true;
            // 
            // labelDeviceAddress
            // 
            resources.ApplyResources(this.labelDeviceAddress, "labelDeviceAddress");
            this.labelDeviceAddress.Name = "labelDeviceAddress";
            // 
            // textBoxDevicePort
            // 
            resources.ApplyResources(this.textBoxDevicePort, "textBoxDevicePort");
            this.textBoxDevicePort.Name = "textBoxDevicePort";
            this.textBoxDevicePort.Properties.ReadOnly = true;
            // 
            // labelDevicePort
            // 
            resources.ApplyResources(this.labelDevicePort, "labelDevicePort");
            this.labelDevicePort.Name = "labelDevicePort";
            // 
            // labelDeviceName
            // 
            resources.ApplyResources(this.labelDeviceName, "labelDeviceName");
            this.labelDeviceName.Name = "labelDeviceName";
            // 
            // IdentificationSelectedDeviceUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSelectedDevice);
            this.Name = "IdentificationSelectedDeviceUserControl";
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxSelectedDevice)).EndInit();
            this.groupBoxSelectedDevice.ResumeLayout(false);
            this.groupBoxSelectedDevice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxDeviceIdentified.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDeviceName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDeviceAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDevicePort.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupBoxSelectedDevice;
        private DevExpress.XtraEditors.CheckEdit checkBoxDeviceIdentified;
        private DevExpress.XtraEditors.TextEdit textBoxDeviceName;
        private DevExpress.XtraEditors.TextEdit textBoxDeviceAddress;
        private DevExpress.XtraEditors.LabelControl labelDeviceAddress;
        private DevExpress.XtraEditors.TextEdit textBoxDevicePort;
        private DevExpress.XtraEditors.LabelControl labelDevicePort;
        private DevExpress.XtraEditors.LabelControl labelDeviceName;
    }
}
