namespace DaliControl.Controls
{
    partial class IdentificationBlinkingChainUserControl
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdentificationBlinkingChainUserControl));
            this.panelControlIdentifiedBallast = new DevExpress.XtraEditors.PanelControl();
            this.spinEditLevelIdentifiedBallasts = new DevExpress.XtraEditors.SpinEdit();
            this.labelIdentifiedBallasts = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditIdentifiedBallasts = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelLevelIdentifiedBallasts = new DevExpress.XtraEditors.LabelControl();
            this.spinEditChangeIntervalSelectedBallast = new DevExpress.XtraEditors.SpinEdit();
            this.labelChangeIntervalSelectedBallast = new DevExpress.XtraEditors.LabelControl();
            this.panelControlSelectedBallast = new DevExpress.XtraEditors.PanelControl();
            this.spinEditBlinkIntervalSelectedBallast = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditLevelSelectedBallast = new DevExpress.XtraEditors.SpinEdit();
            this.labelControlSelectedBallast = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditSelectedBallast = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlLevelSelectedBallast = new DevExpress.XtraEditors.LabelControl();
            this.labelControlBlinkIntervallSelectedBallast = new DevExpress.XtraEditors.LabelControl();
            this.groupBoxBallastSettings = new DevExpress.XtraEditors.GroupControl();
            this.panelControlUnIdentifiedBallasts = new DevExpress.XtraEditors.PanelControl();
            this.spinEditLevelUnIdentifiedBallasts = new DevExpress.XtraEditors.SpinEdit();
            this.labelControlUnIdentifiedlBallasts = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditUnIdentifiedBallasts = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelLevelUnIdentifiedBallasts = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlIdentifiedBallast)).BeginInit();
            this.panelControlIdentifiedBallast.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLevelIdentifiedBallasts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditIdentifiedBallasts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditChangeIntervalSelectedBallast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlSelectedBallast)).BeginInit();
            this.panelControlSelectedBallast.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditBlinkIntervalSelectedBallast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLevelSelectedBallast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSelectedBallast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxBallastSettings)).BeginInit();
            this.groupBoxBallastSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlUnIdentifiedBallasts)).BeginInit();
            this.panelControlUnIdentifiedBallasts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLevelUnIdentifiedBallasts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditUnIdentifiedBallasts.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlIdentifiedBallast
            // 
            this.panelControlIdentifiedBallast.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlIdentifiedBallast.Controls.Add(this.spinEditLevelIdentifiedBallasts);
            this.panelControlIdentifiedBallast.Controls.Add(this.labelIdentifiedBallasts);
            this.panelControlIdentifiedBallast.Controls.Add(this.comboBoxEditIdentifiedBallasts);
            this.panelControlIdentifiedBallast.Controls.Add(this.labelLevelIdentifiedBallasts);
            resources.ApplyResources(this.panelControlIdentifiedBallast, "panelControlIdentifiedBallast");
            this.panelControlIdentifiedBallast.MaximumSize = new System.Drawing.Size(220, 0);
            this.panelControlIdentifiedBallast.MinimumSize = new System.Drawing.Size(220, 0);
            this.panelControlIdentifiedBallast.Name = "panelControlIdentifiedBallast";
            // 
            // spinEditLevelIdentifiedBallasts
            // 
            resources.ApplyResources(this.spinEditLevelIdentifiedBallasts, "spinEditLevelIdentifiedBallasts");
            this.spinEditLevelIdentifiedBallasts.Name = "spinEditLevelIdentifiedBallasts";
            this.spinEditLevelIdentifiedBallasts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditLevelIdentifiedBallasts.Properties.IsFloatValue = false;
            this.spinEditLevelIdentifiedBallasts.Properties.Mask.EditMask = resources.GetString("spinEditLevelIdentifiedBallasts.Properties.Mask.EditMask");
            this.spinEditLevelIdentifiedBallasts.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditLevelIdentifiedBallasts.ValueChanged += new System.EventHandler(this.spinEditLevelIdentifiedBallasts_ValueChanged);
            // 
            // labelIdentifiedBallasts
            // 
            resources.ApplyResources(this.labelIdentifiedBallasts, "labelIdentifiedBallasts");
            this.labelIdentifiedBallasts.Name = "labelIdentifiedBallasts";
            // 
            // comboBoxEditIdentifiedBallasts
            // 
            resources.ApplyResources(this.comboBoxEditIdentifiedBallasts, "comboBoxEditIdentifiedBallasts");
            this.comboBoxEditIdentifiedBallasts.EditValue = DaliControl.Resources.Util.CustomBarLocalizer.Bar_None;
            this.comboBoxEditIdentifiedBallasts.Name = "comboBoxEditIdentifiedBallasts";
            this.comboBoxEditIdentifiedBallasts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditIdentifiedBallasts.Properties.Buttons"))))});
            this.comboBoxEditIdentifiedBallasts.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditIdentifiedBallasts.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditIdentifiedBallasts_SelectedIndexChanged);
            // 
            // labelLevelIdentifiedBallasts
            // 
            resources.ApplyResources(this.labelLevelIdentifiedBallasts, "labelLevelIdentifiedBallasts");
            this.labelLevelIdentifiedBallasts.Name = "labelLevelIdentifiedBallasts";
            // 
            // spinEditChangeIntervalSelectedBallast
            // 
            resources.ApplyResources(this.spinEditChangeIntervalSelectedBallast, "spinEditChangeIntervalSelectedBallast");
            this.spinEditChangeIntervalSelectedBallast.Name = "spinEditChangeIntervalSelectedBallast";
            this.spinEditChangeIntervalSelectedBallast.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditChangeIntervalSelectedBallast.Properties.IsFloatValue = false;
            this.spinEditChangeIntervalSelectedBallast.Properties.Mask.EditMask = resources.GetString("spinEditChangeIntervalSelectedBallast.Properties.Mask.EditMask");
            this.spinEditChangeIntervalSelectedBallast.Properties.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spinEditChangeIntervalSelectedBallast.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditChangeIntervalSelectedBallast.EditValueChanged += new System.EventHandler(this.spinEditChangeIntervalSelectedBallast_EditValueChanged);
            // 
            // labelChangeIntervalSelectedBallast
            // 
            resources.ApplyResources(this.labelChangeIntervalSelectedBallast, "labelChangeIntervalSelectedBallast");
            this.labelChangeIntervalSelectedBallast.Name = "labelChangeIntervalSelectedBallast";
            // 
            // panelControlSelectedBallast
            // 
            this.panelControlSelectedBallast.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlSelectedBallast.Controls.Add(this.spinEditChangeIntervalSelectedBallast);
            this.panelControlSelectedBallast.Controls.Add(this.spinEditBlinkIntervalSelectedBallast);
            this.panelControlSelectedBallast.Controls.Add(this.spinEditLevelSelectedBallast);
            this.panelControlSelectedBallast.Controls.Add(this.labelControlSelectedBallast);
            this.panelControlSelectedBallast.Controls.Add(this.comboBoxEditSelectedBallast);
            this.panelControlSelectedBallast.Controls.Add(this.labelControlLevelSelectedBallast);
            this.panelControlSelectedBallast.Controls.Add(this.labelChangeIntervalSelectedBallast);
            this.panelControlSelectedBallast.Controls.Add(this.labelControlBlinkIntervallSelectedBallast);
            resources.ApplyResources(this.panelControlSelectedBallast, "panelControlSelectedBallast");
            this.panelControlSelectedBallast.MaximumSize = new System.Drawing.Size(200, 0);
            this.panelControlSelectedBallast.MinimumSize = new System.Drawing.Size(220, 0);
            this.panelControlSelectedBallast.Name = "panelControlSelectedBallast";
            // 
            // spinEditBlinkIntervalSelectedBallast
            // 
            resources.ApplyResources(this.spinEditBlinkIntervalSelectedBallast, "spinEditBlinkIntervalSelectedBallast");
            this.spinEditBlinkIntervalSelectedBallast.Name = "spinEditBlinkIntervalSelectedBallast";
            this.spinEditBlinkIntervalSelectedBallast.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditBlinkIntervalSelectedBallast.Properties.IsFloatValue = false;
            this.spinEditBlinkIntervalSelectedBallast.Properties.Mask.EditMask = resources.GetString("spinEditBlinkIntervalSelectedBallast.Properties.Mask.EditMask");
            this.spinEditBlinkIntervalSelectedBallast.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinEditBlinkIntervalSelectedBallast.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditBlinkIntervalSelectedBallast.EditValueChanged += new System.EventHandler(this.spinEditBlinkIntervalSelectedBallast_EditValueChanged);
            // 
            // spinEditLevelSelectedBallast
            // 
            resources.ApplyResources(this.spinEditLevelSelectedBallast, "spinEditLevelSelectedBallast");
            this.spinEditLevelSelectedBallast.Name = "spinEditLevelSelectedBallast";
            this.spinEditLevelSelectedBallast.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditLevelSelectedBallast.Properties.IsFloatValue = false;
            this.spinEditLevelSelectedBallast.Properties.Mask.EditMask = resources.GetString("spinEditLevelSelectedBallast.Properties.Mask.EditMask");
            this.spinEditLevelSelectedBallast.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditLevelSelectedBallast.ValueChanged += new System.EventHandler(this.spinEditLevelSelectedBallast_ValueChanged);
            // 
            // labelControlSelectedBallast
            // 
            resources.ApplyResources(this.labelControlSelectedBallast, "labelControlSelectedBallast");
            this.labelControlSelectedBallast.Name = "labelControlSelectedBallast";
            // 
            // comboBoxEditSelectedBallast
            // 
            resources.ApplyResources(this.comboBoxEditSelectedBallast, "comboBoxEditSelectedBallast");
            this.comboBoxEditSelectedBallast.EditValue = DaliControl.Resources.Util.CustomBarLocalizer.Bar_None;
            this.comboBoxEditSelectedBallast.Name = "comboBoxEditSelectedBallast";
            this.comboBoxEditSelectedBallast.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditSelectedBallast.Properties.Buttons"))))});
            this.comboBoxEditSelectedBallast.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditSelectedBallast.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditSelectedBallast_SelectedIndexChanged);
            // 
            // labelControlLevelSelectedBallast
            // 
            resources.ApplyResources(this.labelControlLevelSelectedBallast, "labelControlLevelSelectedBallast");
            this.labelControlLevelSelectedBallast.Name = "labelControlLevelSelectedBallast";
            // 
            // labelControlBlinkIntervallSelectedBallast
            // 
            resources.ApplyResources(this.labelControlBlinkIntervallSelectedBallast, "labelControlBlinkIntervallSelectedBallast");
            this.labelControlBlinkIntervallSelectedBallast.Name = "labelControlBlinkIntervallSelectedBallast";
            // 
            // groupBoxBallastSettings
            // 
            this.groupBoxBallastSettings.Controls.Add(this.panelControlSelectedBallast);
            this.groupBoxBallastSettings.Controls.Add(this.panelControlIdentifiedBallast);
            this.groupBoxBallastSettings.Controls.Add(this.panelControlUnIdentifiedBallasts);
            resources.ApplyResources(this.groupBoxBallastSettings, "groupBoxBallastSettings");
            this.groupBoxBallastSettings.Name = "groupBoxBallastSettings";
            // 
            // panelControlUnIdentifiedBallasts
            // 
            this.panelControlUnIdentifiedBallasts.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlUnIdentifiedBallasts.Controls.Add(this.spinEditLevelUnIdentifiedBallasts);
            this.panelControlUnIdentifiedBallasts.Controls.Add(this.labelControlUnIdentifiedlBallasts);
            this.panelControlUnIdentifiedBallasts.Controls.Add(this.comboBoxEditUnIdentifiedBallasts);
            this.panelControlUnIdentifiedBallasts.Controls.Add(this.labelLevelUnIdentifiedBallasts);
            resources.ApplyResources(this.panelControlUnIdentifiedBallasts, "panelControlUnIdentifiedBallasts");
            this.panelControlUnIdentifiedBallasts.MinimumSize = new System.Drawing.Size(220, 0);
            this.panelControlUnIdentifiedBallasts.Name = "panelControlUnIdentifiedBallasts";
            // 
            // spinEditLevelUnIdentifiedBallasts
            // 
            resources.ApplyResources(this.spinEditLevelUnIdentifiedBallasts, "spinEditLevelUnIdentifiedBallasts");
            this.spinEditLevelUnIdentifiedBallasts.Name = "spinEditLevelUnIdentifiedBallasts";
            this.spinEditLevelUnIdentifiedBallasts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditLevelUnIdentifiedBallasts.Properties.IsFloatValue = false;
            this.spinEditLevelUnIdentifiedBallasts.Properties.Mask.EditMask = resources.GetString("spinEditLevelUnIdentifiedBallasts.Properties.Mask.EditMask");
            this.spinEditLevelUnIdentifiedBallasts.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditLevelUnIdentifiedBallasts.ValueChanged += new System.EventHandler(this.spinEditLevelUnIdentifiedBallasts_ValueChanged);
            // 
            // labelControlUnIdentifiedlBallasts
            // 
            resources.ApplyResources(this.labelControlUnIdentifiedlBallasts, "labelControlUnIdentifiedlBallasts");
            this.labelControlUnIdentifiedlBallasts.Name = "labelControlUnIdentifiedlBallasts";
            // 
            // comboBoxEditUnIdentifiedBallasts
            // 
            resources.ApplyResources(this.comboBoxEditUnIdentifiedBallasts, "comboBoxEditUnIdentifiedBallasts");
            this.comboBoxEditUnIdentifiedBallasts.EditValue = DaliControl.Resources.Util.CustomBarLocalizer.Bar_None;
            this.comboBoxEditUnIdentifiedBallasts.Name = "comboBoxEditUnIdentifiedBallasts";
            this.comboBoxEditUnIdentifiedBallasts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditUnIdentifiedBallasts.Properties.Buttons"))))});
            this.comboBoxEditUnIdentifiedBallasts.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditUnIdentifiedBallasts.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditUnIdentifiedBallasts_SelectedIndexChanged);
            // 
            // labelLevelUnIdentifiedBallasts
            // 
            resources.ApplyResources(this.labelLevelUnIdentifiedBallasts, "labelLevelUnIdentifiedBallasts");
            this.labelLevelUnIdentifiedBallasts.Name = "labelLevelUnIdentifiedBallasts";
            // 
            // IdentificationBlinkingChainUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxBallastSettings);
            this.Name = "IdentificationBlinkingChainUserControl";
            ((System.ComponentModel.ISupportInitialize)(this.panelControlIdentifiedBallast)).EndInit();
            this.panelControlIdentifiedBallast.ResumeLayout(false);
            this.panelControlIdentifiedBallast.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLevelIdentifiedBallasts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditIdentifiedBallasts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditChangeIntervalSelectedBallast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlSelectedBallast)).EndInit();
            this.panelControlSelectedBallast.ResumeLayout(false);
            this.panelControlSelectedBallast.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditBlinkIntervalSelectedBallast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLevelSelectedBallast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSelectedBallast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxBallastSettings)).EndInit();
            this.groupBoxBallastSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlUnIdentifiedBallasts)).EndInit();
            this.panelControlUnIdentifiedBallasts.ResumeLayout(false);
            this.panelControlUnIdentifiedBallasts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLevelUnIdentifiedBallasts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditUnIdentifiedBallasts.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControlIdentifiedBallast;
        private DevExpress.XtraEditors.SpinEdit spinEditChangeIntervalSelectedBallast;
        private DevExpress.XtraEditors.SpinEdit spinEditLevelIdentifiedBallasts;
        private DevExpress.XtraEditors.LabelControl labelIdentifiedBallasts;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditIdentifiedBallasts;
        private DevExpress.XtraEditors.LabelControl labelLevelIdentifiedBallasts;
        private DevExpress.XtraEditors.LabelControl labelChangeIntervalSelectedBallast;
        private DevExpress.XtraEditors.PanelControl panelControlSelectedBallast;
        private DevExpress.XtraEditors.SpinEdit spinEditBlinkIntervalSelectedBallast;
        private DevExpress.XtraEditors.SpinEdit spinEditLevelSelectedBallast;
        private DevExpress.XtraEditors.LabelControl labelControlSelectedBallast;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditSelectedBallast;
        private DevExpress.XtraEditors.LabelControl labelControlLevelSelectedBallast;
        private DevExpress.XtraEditors.LabelControl labelControlBlinkIntervallSelectedBallast;
        private DevExpress.XtraEditors.GroupControl groupBoxBallastSettings;
        private DevExpress.XtraEditors.PanelControl panelControlUnIdentifiedBallasts;
        private DevExpress.XtraEditors.SpinEdit spinEditLevelUnIdentifiedBallasts;
        private DevExpress.XtraEditors.LabelControl labelControlUnIdentifiedlBallasts;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditUnIdentifiedBallasts;
        private DevExpress.XtraEditors.LabelControl labelLevelUnIdentifiedBallasts;
    }
}
