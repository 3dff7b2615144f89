namespace DaliControl.Forms {
    
    
    /// <summary>
    /// Form for firmware download.
    /// </summary>
    public partial class FormFirmwareDownload {
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (( disposing && ( components != null ) )) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFirmwareDownload));
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.bttCancelDownload = new DevExpress.XtraEditors.SimpleButton();
            this.bttStartDownload = new DevExpress.XtraEditors.SimpleButton();
            this.lblProgressMessage = new DevExpress.XtraEditors.LabelControl();
            this.lblProduct = new DevExpress.XtraEditors.LabelControl();
            this.txtProduct = new DevExpress.XtraEditors.TextEdit();
            this.lblHardware = new DevExpress.XtraEditors.LabelControl();
            this.lblFirmwareSize = new DevExpress.XtraEditors.LabelControl();
            this.lblFirmwareDate = new DevExpress.XtraEditors.LabelControl();
            this.lblFirmwareVersion = new DevExpress.XtraEditors.LabelControl();
            this.lblFirmwareName = new DevExpress.XtraEditors.LabelControl();
            this.txtHardware = new DevExpress.XtraEditors.TextEdit();
            this.txtFirmwareSize = new DevExpress.XtraEditors.TextEdit();
            this.txtFirmwareDate = new DevExpress.XtraEditors.TextEdit();
            this.txtFirmwareVersion = new DevExpress.XtraEditors.TextEdit();
            this.txtFirmwareName = new DevExpress.XtraEditors.TextEdit();
            this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProduct.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHardware.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirmwareSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirmwareDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirmwareVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirmwareName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.ShowTitle = true;
            // 
            // bttCancelDownload
            // 
            resources.ApplyResources(this.bttCancelDownload, "bttCancelDownload");
            this.bttCancelDownload.Name = "bttCancelDownload";
            this.bttCancelDownload.Click += new System.EventHandler(this.bttCancel_Click);
            // 
            // bttStartDownload
            // 
            resources.ApplyResources(this.bttStartDownload, "bttStartDownload");
            this.bttStartDownload.Name = "bttStartDownload";
            this.bttStartDownload.Click += new System.EventHandler(this.bttStart_Click);
            // 
            // lblProgressMessage
            // 
            resources.ApplyResources(this.lblProgressMessage, "lblProgressMessage");
            this.lblProgressMessage.Appearance.Options.UseTextOptions = true;
            this.lblProgressMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblProgressMessage.Name = "lblProgressMessage";
            // 
            // lblProduct
            // 
            resources.ApplyResources(this.lblProduct, "lblProduct");
            this.lblProduct.Name = "lblProduct";
            // 
            // txtProduct
            // 
            resources.ApplyResources(this.txtProduct, "txtProduct");
            this.txtProduct.Name = "txtProduct";
            this.txtProduct.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtProduct.Properties.ReadOnly = true;
            // 
            // lblHardware
            // 
            resources.ApplyResources(this.lblHardware, "lblHardware");
            this.lblHardware.Name = "lblHardware";
            // 
            // lblFirmwareSize
            // 
            resources.ApplyResources(this.lblFirmwareSize, "lblFirmwareSize");
            this.lblFirmwareSize.Name = "lblFirmwareSize";
            // 
            // lblFirmwareDate
            // 
            resources.ApplyResources(this.lblFirmwareDate, "lblFirmwareDate");
            this.lblFirmwareDate.Name = "lblFirmwareDate";
            // 
            // lblFirmwareVersion
            // 
            resources.ApplyResources(this.lblFirmwareVersion, "lblFirmwareVersion");
            this.lblFirmwareVersion.Name = "lblFirmwareVersion";
            // 
            // lblFirmwareName
            // 
            resources.ApplyResources(this.lblFirmwareName, "lblFirmwareName");
            this.lblFirmwareName.Name = "lblFirmwareName";
            // 
            // txtHardware
            // 
            resources.ApplyResources(this.txtHardware, "txtHardware");
            this.txtHardware.Name = "txtHardware";
            this.txtHardware.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtHardware.Properties.ReadOnly = true;
            // 
            // txtFirmwareSize
            // 
            resources.ApplyResources(this.txtFirmwareSize, "txtFirmwareSize");
            this.txtFirmwareSize.Name = "txtFirmwareSize";
            this.txtFirmwareSize.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtFirmwareSize.Properties.ReadOnly = true;
            // 
            // txtFirmwareDate
            // 
            resources.ApplyResources(this.txtFirmwareDate, "txtFirmwareDate");
            this.txtFirmwareDate.Name = "txtFirmwareDate";
            this.txtFirmwareDate.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtFirmwareDate.Properties.ReadOnly = true;
            // 
            // txtFirmwareVersion
            // 
            resources.ApplyResources(this.txtFirmwareVersion, "txtFirmwareVersion");
            this.txtFirmwareVersion.Name = "txtFirmwareVersion";
            this.txtFirmwareVersion.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtFirmwareVersion.Properties.ReadOnly = true;
            // 
            // txtFirmwareName
            // 
            resources.ApplyResources(this.txtFirmwareName, "txtFirmwareName");
            this.txtFirmwareName.Name = "txtFirmwareName";
            this.txtFirmwareName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtFirmwareName.Properties.ReadOnly = true;
            // 
            // marqueeProgressBarControl1
            // 
            resources.ApplyResources(this.marqueeProgressBarControl1, "marqueeProgressBarControl1");
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Properties.Stopped = true;
            // 
            // FormFirmwareDownload
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.marqueeProgressBarControl1);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.txtProduct);
            this.Controls.Add(this.lblHardware);
            this.Controls.Add(this.lblFirmwareSize);
            this.Controls.Add(this.lblFirmwareDate);
            this.Controls.Add(this.lblFirmwareVersion);
            this.Controls.Add(this.lblFirmwareName);
            this.Controls.Add(this.txtHardware);
            this.Controls.Add(this.txtFirmwareSize);
            this.Controls.Add(this.txtFirmwareDate);
            this.Controls.Add(this.txtFirmwareVersion);
            this.Controls.Add(this.txtFirmwareName);
            this.Controls.Add(this.lblProgressMessage);
            this.Controls.Add(this.bttStartDownload);
            this.Controls.Add(this.bttCancelDownload);
            this.Controls.Add(this.progressBarControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFirmwareDownload";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormFirmwareDownload_Load);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProduct.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHardware.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirmwareSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirmwareDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirmwareVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirmwareName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        #endregion

        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.SimpleButton bttCancelDownload;
        private DevExpress.XtraEditors.SimpleButton bttStartDownload;
        private DevExpress.XtraEditors.LabelControl lblProgressMessage;
        private DevExpress.XtraEditors.LabelControl lblProduct;
        private DevExpress.XtraEditors.TextEdit txtProduct;
        private DevExpress.XtraEditors.LabelControl lblHardware;
        private DevExpress.XtraEditors.LabelControl lblFirmwareSize;
        private DevExpress.XtraEditors.LabelControl lblFirmwareDate;
        private DevExpress.XtraEditors.LabelControl lblFirmwareVersion;
        private DevExpress.XtraEditors.LabelControl lblFirmwareName;
        private DevExpress.XtraEditors.TextEdit txtHardware;
        private DevExpress.XtraEditors.TextEdit txtFirmwareSize;
        private DevExpress.XtraEditors.TextEdit txtFirmwareDate;
        private DevExpress.XtraEditors.TextEdit txtFirmwareVersion;
        private DevExpress.XtraEditors.TextEdit txtFirmwareName;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl1;
    }
}
