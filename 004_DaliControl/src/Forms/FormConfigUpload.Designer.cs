namespace DaliControl.Forms
{
    partial class FormConfigUpload
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfigUpload));
            this.lblProgressMessage = new DevExpress.XtraEditors.LabelControl();
            this.bttCreateDevicesIntoBustopology = new DevExpress.XtraEditors.SimpleButton();
            this.bttCancelDownload = new DevExpress.XtraEditors.SimpleButton();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblProgressMessage
            // 
            resources.ApplyResources(this.lblProgressMessage, "lblProgressMessage");
            this.lblProgressMessage.Name = "lblProgressMessage";
            // 
            // bttCreateDevicesIntoBustopology
            // 
            resources.ApplyResources(this.bttCreateDevicesIntoBustopology, "bttCreateDevicesIntoBustopology");
            this.bttCreateDevicesIntoBustopology.Name = "bttCreateDevicesIntoBustopology";
            // 
            // bttCancelDownload
            // 
            resources.ApplyResources(this.bttCancelDownload, "bttCancelDownload");
            this.bttCancelDownload.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttCancelDownload.Name = "bttCancelDownload";
            this.bttCancelDownload.Click += new System.EventHandler(this.bttCancelDownload_Click);
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.ShowTitle = true;
            // 
            // marqueeProgressBarControl1
            // 
            resources.ApplyResources(this.marqueeProgressBarControl1, "marqueeProgressBarControl1");
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Properties.Stopped = true;
            // 
            // FormConfigUpload
            // 
            this.AcceptButton = this.bttCreateDevicesIntoBustopology;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttCancelDownload;
            this.Controls.Add(this.marqueeProgressBarControl1);
            this.Controls.Add(this.lblProgressMessage);
            this.Controls.Add(this.bttCreateDevicesIntoBustopology);
            this.Controls.Add(this.bttCancelDownload);
            this.Controls.Add(this.progressBarControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfigUpload";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.FormConfigUpload_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormConfigUpload_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblProgressMessage;
        private DevExpress.XtraEditors.SimpleButton bttCreateDevicesIntoBustopology;
        private DevExpress.XtraEditors.SimpleButton bttCancelDownload;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl1;
    }
}
