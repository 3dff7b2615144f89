namespace DaliControl.Forms
{
    partial class AboutForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.labelControlTitle = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlDescription = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCompany = new DevExpress.XtraEditors.LabelControl();
            this.labelControlProduct = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCopyright = new DevExpress.XtraEditors.LabelControl();
            this.labelControlVersion = new DevExpress.XtraEditors.LabelControl();
            this.labelControlTrademark = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDevelopmentBuild = new DevExpress.XtraEditors.LabelControl();
            this._btnViewErrorLog = new DevExpress.XtraEditors.SimpleButton();
            this._btnViewLog = new DevExpress.XtraEditors.SimpleButton();
            this._btnOpenLogfileDirectory = new DevExpress.XtraEditors.SimpleButton();
            this._btnCollectLogInfoToZip = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // labelControlTitle
            // 
            this.labelControlTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlTitle.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelControlTitle, "labelControlTitle");
            this.labelControlTitle.Name = "labelControlTitle";
            // 
            // simpleButtonOK
            // 
            resources.ApplyResources(this.simpleButtonOK, "simpleButtonOK");
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOK.Name = "simpleButtonOK";
            // 
            // labelControlDescription
            // 
            resources.ApplyResources(this.labelControlDescription, "labelControlDescription");
            this.labelControlDescription.Name = "labelControlDescription";
            // 
            // labelControlCompany
            // 
            resources.ApplyResources(this.labelControlCompany, "labelControlCompany");
            this.labelControlCompany.Name = "labelControlCompany";
            // 
            // labelControlProduct
            // 
            resources.ApplyResources(this.labelControlProduct, "labelControlProduct");
            this.labelControlProduct.Name = "labelControlProduct";
            // 
            // labelControlCopyright
            // 
            resources.ApplyResources(this.labelControlCopyright, "labelControlCopyright");
            this.labelControlCopyright.Name = "labelControlCopyright";
            // 
            // labelControlVersion
            // 
            resources.ApplyResources(this.labelControlVersion, "labelControlVersion");
            this.labelControlVersion.Name = "labelControlVersion";
            // 
            // labelControlTrademark
            // 
            resources.ApplyResources(this.labelControlTrademark, "labelControlTrademark");
            this.labelControlTrademark.Name = "labelControlTrademark";
            // 
            // labelControlDevelopmentBuild
            // 
            this.labelControlDevelopmentBuild.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControlDevelopmentBuild.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControlDevelopmentBuild, "labelControlDevelopmentBuild");
            this.labelControlDevelopmentBuild.Name = "labelControlDevelopmentBuild";
            // 
            // _btnViewErrorLog
            // 
            resources.ApplyResources(this._btnViewErrorLog, "_btnViewErrorLog");
            this._btnViewErrorLog.Name = "_btnViewErrorLog";
            this._btnViewErrorLog.Click += new System.EventHandler(this._btnViewErrorLog_Click);
            // 
            // _btnViewLog
            // 
            resources.ApplyResources(this._btnViewLog, "_btnViewLog");
            this._btnViewLog.Name = "_btnViewLog";
            this._btnViewLog.Click += new System.EventHandler(this._btnViewLog_Click);
            // 
            // _btnOpenLogfileDirectory
            // 
            resources.ApplyResources(this._btnOpenLogfileDirectory, "_btnOpenLogfileDirectory");
            this._btnOpenLogfileDirectory.Name = "_btnOpenLogfileDirectory";
            this._btnOpenLogfileDirectory.Click += new System.EventHandler(this._btnOpenLogfileDirectory_Click);
            // 
            // _btnCollectLogInfoToZip
            // 
            resources.ApplyResources(this._btnCollectLogInfoToZip, "_btnCollectLogInfoToZip");
            this._btnCollectLogInfoToZip.Name = "_btnCollectLogInfoToZip";
            this._btnCollectLogInfoToZip.Click += new System.EventHandler(this._btnCollectLogInfoToZip_Click);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // AboutForm
            // 
            this.AcceptButton = this.simpleButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControlDevelopmentBuild);
            this.Controls.Add(this.labelControlVersion);
            this.Controls.Add(this.labelControlTrademark);
            this.Controls.Add(this.labelControlCopyright);
            this.Controls.Add(this.labelControlProduct);
            this.Controls.Add(this.labelControlCompany);
            this.Controls.Add(this.labelControlDescription);
            this.Controls.Add(this._btnViewLog);
            this.Controls.Add(this._btnCollectLogInfoToZip);
            this.Controls.Add(this._btnOpenLogfileDirectory);
            this.Controls.Add(this._btnViewErrorLog);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.labelControlTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControlTitle;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.LabelControl labelControlDescription;
        private DevExpress.XtraEditors.LabelControl labelControlCompany;
        private DevExpress.XtraEditors.LabelControl labelControlProduct;
        private DevExpress.XtraEditors.LabelControl labelControlCopyright;
        private DevExpress.XtraEditors.LabelControl labelControlVersion;
        private DevExpress.XtraEditors.LabelControl labelControlTrademark;
        private DevExpress.XtraEditors.LabelControl labelControlDevelopmentBuild;
        private DevExpress.XtraEditors.SimpleButton _btnViewErrorLog;
        private DevExpress.XtraEditors.SimpleButton _btnViewLog;
        private DevExpress.XtraEditors.SimpleButton _btnOpenLogfileDirectory;
        private DevExpress.XtraEditors.SimpleButton _btnCollectLogInfoToZip;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
