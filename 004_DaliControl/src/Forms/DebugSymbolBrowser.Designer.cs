namespace DaliControl.Forms
{
    partial class DebugSymbolBrowser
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DebugSymbolBrowser));
            this.checkEditTwoPageMode = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.memoEditUnderlyingXamlFiles = new DevExpress.XtraEditors.MemoEdit();
            this.labelControlUnderlyingXamlFiles = new DevExpress.XtraEditors.LabelControl();
            this.listBoxControlSymbols = new DevExpress.XtraEditors.ListBoxControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditShowBackgroundPattern = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlZoomFactor = new DevExpress.XtraEditors.LabelControl();
            this.zoomTrackBarControl1 = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.checkEditShowAtSmallTargetSize = new DevExpress.XtraEditors.CheckEdit();
            this.xtraScrollableControlShowSymbolsContainer = new DevExpress.XtraEditors.XtraScrollableControl();
            this.checkEditShowLayers = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonReload = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonBatchExport = new DevExpress.XtraEditors.SimpleButton();
            this.groupControlInputAttributes = new DevExpress.XtraEditors.GroupControl();
            this.propertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.groupControlTextStyle = new DevExpress.XtraEditors.GroupControl();
            this.labelControlTextRenderingStylePreview = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonExportCurrent = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTwoPageMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditUnderlyingXamlFiles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControlSymbols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowBackgroundPattern.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomTrackBarControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomTrackBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowAtSmallTargetSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowLayers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlInputAttributes)).BeginInit();
            this.groupControlInputAttributes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTextStyle)).BeginInit();
            this.groupControlTextStyle.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkEditTwoPageMode
            // 
            resources.ApplyResources(this.checkEditTwoPageMode, "checkEditTwoPageMode");
            this.checkEditTwoPageMode.Name = "checkEditTwoPageMode";
            this.checkEditTwoPageMode.Properties.Caption = resources.GetString("checkEditTwoPageMode.Properties.Caption");
            this.checkEditTwoPageMode.CheckedChanged += new System.EventHandler(this.checkEditTwoPageMode_CheckedChanged);
            // 
            // simpleButtonClose
            // 
            resources.ApplyResources(this.simpleButtonClose, "simpleButtonClose");
            this.simpleButtonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonClose.Name = "simpleButtonClose";
            // 
            // groupControl1
            // 
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Controls.Add(this.memoEditUnderlyingXamlFiles);
            this.groupControl1.Controls.Add(this.labelControlUnderlyingXamlFiles);
            this.groupControl1.Controls.Add(this.listBoxControlSymbols);
            this.groupControl1.Name = "groupControl1";
            // 
            // memoEditUnderlyingXamlFiles
            // 
            resources.ApplyResources(this.memoEditUnderlyingXamlFiles, "memoEditUnderlyingXamlFiles");
            this.memoEditUnderlyingXamlFiles.Name = "memoEditUnderlyingXamlFiles";
            this.memoEditUnderlyingXamlFiles.Properties.ReadOnly = true;
            this.memoEditUnderlyingXamlFiles.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.memoEditUnderlyingXamlFiles.Properties.WordWrap = false;
            // 
            // labelControlUnderlyingXamlFiles
            // 
            resources.ApplyResources(this.labelControlUnderlyingXamlFiles, "labelControlUnderlyingXamlFiles");
            this.labelControlUnderlyingXamlFiles.Name = "labelControlUnderlyingXamlFiles";
            // 
            // listBoxControlSymbols
            // 
            resources.ApplyResources(this.listBoxControlSymbols, "listBoxControlSymbols");
            this.listBoxControlSymbols.Name = "listBoxControlSymbols";
            this.listBoxControlSymbols.SelectedIndexChanged += new System.EventHandler(this.listBoxControlSymbols_SelectedIndexChanged);
            // 
            // groupControl2
            // 
            resources.ApplyResources(this.groupControl2, "groupControl2");
            this.groupControl2.Controls.Add(this.checkEditShowBackgroundPattern);
            this.groupControl2.Controls.Add(this.labelControlZoomFactor);
            this.groupControl2.Controls.Add(this.zoomTrackBarControl1);
            this.groupControl2.Controls.Add(this.checkEditShowAtSmallTargetSize);
            this.groupControl2.Controls.Add(this.xtraScrollableControlShowSymbolsContainer);
            this.groupControl2.Controls.Add(this.checkEditShowLayers);
            this.groupControl2.Controls.Add(this.checkEditTwoPageMode);
            this.groupControl2.Name = "groupControl2";
            // 
            // checkEditShowBackgroundPattern
            // 
            resources.ApplyResources(this.checkEditShowBackgroundPattern, "checkEditShowBackgroundPattern");
            this.checkEditShowBackgroundPattern.Name = "checkEditShowBackgroundPattern";
            this.checkEditShowBackgroundPattern.Properties.Caption = resources.GetString("checkEditShowBackgroundPattern.Properties.Caption");
            this.checkEditShowBackgroundPattern.CheckedChanged += new System.EventHandler(this.checkEditShowBackgroundPattern_CheckedChanged);
            // 
            // labelControlZoomFactor
            // 
            resources.ApplyResources(this.labelControlZoomFactor, "labelControlZoomFactor");
            this.labelControlZoomFactor.Name = "labelControlZoomFactor";
            // 
            // zoomTrackBarControl1
            // 
            resources.ApplyResources(this.zoomTrackBarControl1, "zoomTrackBarControl1");
            this.zoomTrackBarControl1.Name = "zoomTrackBarControl1";
            this.zoomTrackBarControl1.Properties.Maximum = 100;
            this.zoomTrackBarControl1.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zoomTrackBarControl1.Value = 50;
            this.zoomTrackBarControl1.ValueChanged += new System.EventHandler(this.zoomTrackBarControl1_ValueChanged);
            // 
            // checkEditShowAtSmallTargetSize
            // 
            resources.ApplyResources(this.checkEditShowAtSmallTargetSize, "checkEditShowAtSmallTargetSize");
            this.checkEditShowAtSmallTargetSize.Name = "checkEditShowAtSmallTargetSize";
            this.checkEditShowAtSmallTargetSize.Properties.Caption = resources.GetString("checkEditShowAtSmallTargetSize.Properties.Caption");
            this.checkEditShowAtSmallTargetSize.CheckedChanged += new System.EventHandler(this.checkEditShowAtSmallTargetSize_CheckedChanged);
            // 
            // xtraScrollableControlShowSymbolsContainer
            // 
            resources.ApplyResources(this.xtraScrollableControlShowSymbolsContainer, "xtraScrollableControlShowSymbolsContainer");
            this.xtraScrollableControlShowSymbolsContainer.Name = "xtraScrollableControlShowSymbolsContainer";
            // 
            // checkEditShowLayers
            // 
            resources.ApplyResources(this.checkEditShowLayers, "checkEditShowLayers");
            this.checkEditShowLayers.Name = "checkEditShowLayers";
            this.checkEditShowLayers.Properties.Caption = resources.GetString("checkEditShowLayers.Properties.Caption");
            this.checkEditShowLayers.CheckedChanged += new System.EventHandler(this.checkEditShowLayers_CheckedChanged);
            // 
            // simpleButtonReload
            // 
            resources.ApplyResources(this.simpleButtonReload, "simpleButtonReload");
            this.simpleButtonReload.Name = "simpleButtonReload";
            this.simpleButtonReload.Click += new System.EventHandler(this.simpleButtonReload_Click);
            // 
            // simpleButtonBatchExport
            // 
            resources.ApplyResources(this.simpleButtonBatchExport, "simpleButtonBatchExport");
            this.simpleButtonBatchExport.Name = "simpleButtonBatchExport";
            // 
            // groupControlInputAttributes
            // 
            resources.ApplyResources(this.groupControlInputAttributes, "groupControlInputAttributes");
            this.groupControlInputAttributes.Controls.Add(this.propertyGridControl);
            this.groupControlInputAttributes.Name = "groupControlInputAttributes";
            // 
            // propertyGridControl
            // 
            resources.ApplyResources(this.propertyGridControl, "propertyGridControl");
            this.propertyGridControl.MenuManager = this.barManager;
            this.propertyGridControl.Name = "propertyGridControl";
            this.propertyGridControl.OptionsBehavior.ResizeRowHeaders = false;
            this.propertyGridControl.OptionsBehavior.ResizeRowValues = false;
            this.propertyGridControl.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.propertyGridControl_CellValueChanged);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.MaxItemId = 0;
            // 
            // groupControlTextStyle
            // 
            resources.ApplyResources(this.groupControlTextStyle, "groupControlTextStyle");
            this.groupControlTextStyle.Controls.Add(this.labelControlTextRenderingStylePreview);
            this.groupControlTextStyle.Name = "groupControlTextStyle";
            // 
            // labelControlTextRenderingStylePreview
            // 
            resources.ApplyResources(this.labelControlTextRenderingStylePreview, "labelControlTextRenderingStylePreview");
            this.labelControlTextRenderingStylePreview.Name = "labelControlTextRenderingStylePreview";
            // 
            // simpleButtonExportCurrent
            // 
            resources.ApplyResources(this.simpleButtonExportCurrent, "simpleButtonExportCurrent");
            this.simpleButtonExportCurrent.Name = "simpleButtonExportCurrent";
            this.simpleButtonExportCurrent.Click += new System.EventHandler(this.simpleButtonExportCurrent_Click);
            // 
            // DebugSymbolBrowser
            // 
            this.AcceptButton = this.simpleButtonClose;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.simpleButtonExportCurrent);
            this.Controls.Add(this.groupControlTextStyle);
            this.Controls.Add(this.groupControlInputAttributes);
            this.Controls.Add(this.simpleButtonBatchExport);
            this.Controls.Add(this.simpleButtonReload);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.simpleButtonClose);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimizeBox = false;
            this.Name = "DebugSymbolBrowser";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTwoPageMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditUnderlyingXamlFiles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControlSymbols)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowBackgroundPattern.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomTrackBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomTrackBarControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowAtSmallTargetSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowLayers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlInputAttributes)).EndInit();
            this.groupControlInputAttributes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTextStyle)).EndInit();
            this.groupControlTextStyle.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.CheckEdit checkEditTwoPageMode;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.ListBoxControl listBoxControlSymbols;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonReload;
        private DevExpress.XtraEditors.CheckEdit checkEditShowLayers;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControlShowSymbolsContainer;
        private DevExpress.XtraEditors.CheckEdit checkEditShowAtSmallTargetSize;
        private DevExpress.XtraEditors.SimpleButton simpleButtonBatchExport;
        private DevExpress.XtraEditors.ZoomTrackBarControl zoomTrackBarControl1;
        private DevExpress.XtraEditors.GroupControl groupControlInputAttributes;
        private DevExpress.XtraEditors.LabelControl labelControlZoomFactor;
        private DevExpress.XtraVerticalGrid.PropertyGridControl propertyGridControl;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.CheckEdit checkEditShowBackgroundPattern;
        private DevExpress.XtraEditors.GroupControl groupControlTextStyle;
        private DevExpress.XtraEditors.LabelControl labelControlTextRenderingStylePreview;
        private DevExpress.XtraEditors.MemoEdit memoEditUnderlyingXamlFiles;
        private DevExpress.XtraEditors.LabelControl labelControlUnderlyingXamlFiles;
        private DevExpress.XtraEditors.SimpleButton simpleButtonExportCurrent;
    }
}
