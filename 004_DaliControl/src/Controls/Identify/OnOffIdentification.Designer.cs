namespace DaliControl.Controls.Identify
{
    partial class OnOffIdentification
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private IdentificationSelectedDeviceUserControl OnOffSelectedDevice;
        private IdentificationSummaryUserControl OnOffSummary;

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
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnOffIdentification));
          this._labelUserHintDragToPlanOnOff = new DevExpress.XtraEditors.LabelControl();
          this._btnSwitchOnOnOff = new DevExpress.XtraEditors.SimpleButton();
          this._btnSwitchOffOnOff = new DevExpress.XtraEditors.SimpleButton();
          this._btnDeviceFoundOnOff = new DevExpress.XtraEditors.SimpleButton();
          this.spinEditBlinkInterval = new DevExpress.XtraEditors.SpinEdit();
          this.labelControlBlinkInterval = new DevExpress.XtraEditors.LabelControl();
          this.OnOffSelectedDevice = new DaliControl.Controls.IdentificationSelectedDeviceUserControl();
          this.OnOffSummary = new DaliControl.Controls.IdentificationSummaryUserControl();
          this.groupControlBlinkSettings = new DevExpress.XtraEditors.GroupControl();
          this._btnStartBlinkOnOff = new DevExpress.XtraEditors.CheckButton();
          this._btnStart = new DevExpress.XtraEditors.SimpleButton();
          this._btnStop = new DevExpress.XtraEditors.SimpleButton();
          this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
          this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
          this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
          ((System.ComponentModel.ISupportInitialize)(this.spinEditBlinkInterval.Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.groupControlBlinkSettings)).BeginInit();
          this.groupControlBlinkSettings.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
          this.groupControl1.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
          this.groupControl2.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
          this.groupControl3.SuspendLayout();
          this.SuspendLayout();
          // 
          // _labelUserHintDragToPlanOnOff
          // 
          this._labelUserHintDragToPlanOnOff.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
          this._labelUserHintDragToPlanOnOff.Appearance.ForeColor = System.Drawing.Color.Firebrick;
          this._labelUserHintDragToPlanOnOff.Appearance.Options.UseFont = true;
          this._labelUserHintDragToPlanOnOff.Appearance.Options.UseForeColor = true;
          this._labelUserHintDragToPlanOnOff.Appearance.Options.UseTextOptions = true;
          this._labelUserHintDragToPlanOnOff.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
          this._labelUserHintDragToPlanOnOff.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
          this._labelUserHintDragToPlanOnOff.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
          resources.ApplyResources(this._labelUserHintDragToPlanOnOff, "_labelUserHintDragToPlanOnOff");
          this._labelUserHintDragToPlanOnOff.Name = "_labelUserHintDragToPlanOnOff";
          // 
          // _btnSwitchOnOnOff
          // 
          resources.ApplyResources(this._btnSwitchOnOnOff, "_btnSwitchOnOnOff");
          this._btnSwitchOnOnOff.Name = "_btnSwitchOnOnOff";
          this._btnSwitchOnOnOff.Click += new System.EventHandler(this._btnSwitchOnOnOff_Click);
          // 
          // _btnSwitchOffOnOff
          // 
          resources.ApplyResources(this._btnSwitchOffOnOff, "_btnSwitchOffOnOff");
          this._btnSwitchOffOnOff.Name = "_btnSwitchOffOnOff";
          this._btnSwitchOffOnOff.Click += new System.EventHandler(this._btnSwitchOffOnOff_Click);
          // 
          // _btnDeviceFoundOnOff
          // 
          resources.ApplyResources(this._btnDeviceFoundOnOff, "_btnDeviceFoundOnOff");
          this._btnDeviceFoundOnOff.Name = "_btnDeviceFoundOnOff";
          this._btnDeviceFoundOnOff.Click += new System.EventHandler(this._btnDeviceFoundOnOff_Click);
          // 
          // spinEditBlinkInterval
          // 
          resources.ApplyResources(this.spinEditBlinkInterval, "spinEditBlinkInterval");
          this.spinEditBlinkInterval.Name = "spinEditBlinkInterval";
          this.spinEditBlinkInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
          this.spinEditBlinkInterval.Properties.IsFloatValue = false;
          this.spinEditBlinkInterval.Properties.Mask.EditMask = resources.GetString("spinEditBlinkInterval.Properties.Mask.EditMask");
          this.spinEditBlinkInterval.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
          this.spinEditBlinkInterval.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
          this.spinEditBlinkInterval.EditValueChanged += new System.EventHandler(this.spinEditBlinkInterval_EditValueChanged);
          // 
          // labelControlBlinkInterval
          // 
          resources.ApplyResources(this.labelControlBlinkInterval, "labelControlBlinkInterval");
          this.labelControlBlinkInterval.Name = "labelControlBlinkInterval";
          // 
          // OnOffSelectedDevice
          // 
          resources.ApplyResources(this.OnOffSelectedDevice, "OnOffSelectedDevice");
          this.OnOffSelectedDevice.Name = "OnOffSelectedDevice";
          // 
          // OnOffSummary
          // 
          resources.ApplyResources(this.OnOffSummary, "OnOffSummary");
          this.OnOffSummary.Name = "OnOffSummary";
          // 
          // groupControlBlinkSettings
          // 
          this.groupControlBlinkSettings.Controls.Add(this.labelControlBlinkInterval);
          this.groupControlBlinkSettings.Controls.Add(this.spinEditBlinkInterval);
          resources.ApplyResources(this.groupControlBlinkSettings, "groupControlBlinkSettings");
          this.groupControlBlinkSettings.Name = "groupControlBlinkSettings";
          // 
          // _btnStartBlinkOnOff
          // 
          resources.ApplyResources(this._btnStartBlinkOnOff, "_btnStartBlinkOnOff");
          this._btnStartBlinkOnOff.Name = "_btnStartBlinkOnOff";
          this._btnStartBlinkOnOff.CheckedChanged += new System.EventHandler(this._btnStartBlinkOnOff_CheckedChanged);
          // 
          // _btnStart
          // 
          resources.ApplyResources(this._btnStart, "_btnStart");
          this._btnStart.Name = "_btnStart";
          this._btnStart.Click += new System.EventHandler(this._btnStart_Click);
          // 
          // _btnStop
          // 
          resources.ApplyResources(this._btnStop, "_btnStop");
          this._btnStop.Name = "_btnStop";
          this._btnStop.Click += new System.EventHandler(this._btnStop_Click);
          // 
          // groupControl1
          // 
          this.groupControl1.Controls.Add(this._btnDeviceFoundOnOff);
          this.groupControl1.Controls.Add(this._labelUserHintDragToPlanOnOff);
          resources.ApplyResources(this.groupControl1, "groupControl1");
          this.groupControl1.Name = "groupControl1";
          // 
          // groupControl2
          // 
          this.groupControl2.Controls.Add(this._btnSwitchOnOnOff);
          this.groupControl2.Controls.Add(this._btnStartBlinkOnOff);
          this.groupControl2.Controls.Add(this._btnSwitchOffOnOff);
          resources.ApplyResources(this.groupControl2, "groupControl2");
          this.groupControl2.Name = "groupControl2";
          // 
          // groupControl3
          // 
          this.groupControl3.Controls.Add(this._btnStart);
          this.groupControl3.Controls.Add(this._btnStop);
          resources.ApplyResources(this.groupControl3, "groupControl3");
          this.groupControl3.Name = "groupControl3";
          // 
          // OnOffIdentification
          // 
          resources.ApplyResources(this, "$this");
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add(this.groupControl3);
          this.Controls.Add(this.groupControl2);
          this.Controls.Add(this.groupControl1);
          this.Controls.Add(this.groupControlBlinkSettings);
          this.Controls.Add(this.OnOffSelectedDevice);
          this.Controls.Add(this.OnOffSummary);
          this.Name = "OnOffIdentification";
          ((System.ComponentModel.ISupportInitialize)(this.spinEditBlinkInterval.Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.groupControlBlinkSettings)).EndInit();
          this.groupControlBlinkSettings.ResumeLayout(false);
          this.groupControlBlinkSettings.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
          this.groupControl1.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
          this.groupControl2.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
          this.groupControl3.ResumeLayout(false);
          this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl _labelUserHintDragToPlanOnOff;
        private DevExpress.XtraEditors.SimpleButton _btnSwitchOnOnOff;
        private DevExpress.XtraEditors.SimpleButton _btnSwitchOffOnOff;
        private DevExpress.XtraEditors.SimpleButton _btnDeviceFoundOnOff;
        private DevExpress.XtraEditors.SpinEdit spinEditBlinkInterval;
        private DevExpress.XtraEditors.LabelControl labelControlBlinkInterval;
        private DevExpress.XtraEditors.GroupControl groupControlBlinkSettings;
        private DevExpress.XtraEditors.CheckButton _btnStartBlinkOnOff;
        private DevExpress.XtraEditors.SimpleButton _btnStart;
        private DevExpress.XtraEditors.SimpleButton _btnStop;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.GroupControl groupControl3;

    }
}
