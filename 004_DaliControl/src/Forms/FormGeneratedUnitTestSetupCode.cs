/*
 * Turns a namespace and class name typed by the user into unit-test setup code for the open
 * project. The code is shown in a read-only, monospaced, non-wrapping box and can be copied to the
 * clipboard. Project.Instance.GenerateUnitTestSetupCode does the actual generation; this form only
 * gathers the input and manages its two buttons. The generated flag records whether text has been
 * produced since the last edit. UpdateButtons maps that flag and the input lengths onto the
 * buttons' enabled states.
 */
namespace DaliControl.Forms
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using DaliControl.Core.CommandInfrastructure;
    using DaliControl.Core.Project;

    public class FormGeneratedUnitTestSetupCode : DevExpress.XtraEditors.XtraForm
    {
        #region Variables

        /// <summary>
        /// Set by Generate and cleared by edits to either input box; only UpdateButtons reads it,
        /// to enable the copy button.
        /// </summary>
        private bool generated;

        private IContainer components;
        private DevExpress.XtraEditors.MemoEdit memoEditText;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl panelControlControls;
        private DevExpress.XtraEditors.LabelControl labelControlNamespace;
        private DevExpress.XtraEditors.TextEdit textEditNamespace;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCopyToClipboard;
        private DevExpress.XtraEditors.SimpleButton simpleButtonGenerate;
        private DevExpress.XtraEditors.TextEdit textEditClassName;
        private DevExpress.XtraEditors.LabelControl labelControlClassName;

        #endregion

        #region Constructors

        public FormGeneratedUnitTestSetupCode()
        {
            InitializeComponent();

            // Both boxes start empty and the flag starts false, so this leaves Generate and Copy
            // disabled until input arrives.
            UpdateButtons();
        }

        #endregion

        #region Private

        #region Event handling

        private void simpleButtonGenerate_Click(object sender, EventArgs e)
        {
            // The result replaces the whole memo text; earlier output is not kept.
            memoEditText.Text = Project.Instance.GenerateUnitTestSetupCode(textEditNamespace.Text, textEditClassName.Text);
            this.generated = true;

            UpdateButtons();
        }

        private void simpleButtonCopyToClipboard_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(memoEditText.Text, TextDataFormat.Text);
        }

        /// <summary>
        /// Any change to the namespace can empty or fill the box and makes earlier output stale, so
        /// the button states are recomputed.
        /// </summary>
        private void textEditNamespace_EditValueChanged(object sender, EventArgs e)
        {
            this.UpdateButtons();

            this.generated = false;
        }

        private void textEditClassName_EditValueChanged(object sender, EventArgs e)
        {
            this.UpdateButtons();

            this.generated = false;
        }

        #endregion

        private void UpdateButtons()
        {
            // Generate needs both boxes non-empty; whitespace counts as content, so a single space
            // in each box already enables it.
            this.simpleButtonGenerate.Enabled = (this.textEditNamespace.Text.Length > 0 && this.textEditClassName.Text.Length > 0);
            this.simpleButtonCopyToClipboard.Enabled = this.generated;
        }

        #endregion

        #region Designer Generated

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            memoEditText = new DevExpress.XtraEditors.MemoEdit();
            barManager = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            panelControlControls = new DevExpress.XtraEditors.PanelControl();
            textEditClassName = new DevExpress.XtraEditors.TextEdit();
            labelControlClassName = new DevExpress.XtraEditors.LabelControl();
            labelControlNamespace = new DevExpress.XtraEditors.LabelControl();
            textEditNamespace = new DevExpress.XtraEditors.TextEdit();
            simpleButtonCopyToClipboard = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonGenerate = new DevExpress.XtraEditors.SimpleButton();
            ((ISupportInitialize)(memoEditText.Properties)).BeginInit();            ((ISupportInitialize)(barManager)).BeginInit();            ((ISupportInitialize)(panelControlControls)).BeginInit();
            panelControlControls.SuspendLayout();
            ((ISupportInitialize)(textEditClassName.Properties)).BeginInit();            ((ISupportInitialize)(textEditNamespace.Properties)).BeginInit();            SuspendLayout();
            // 
            // memoEditText
            // 
            memoEditText.Dock = DockStyle.Fill;
            memoEditText.Location = new System.Drawing.Point(0, 80);
            memoEditText.Name = "memoEditText";
            memoEditText.Properties.Appearance.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            memoEditText.Properties.Appearance.Options.UseFont = true;
            memoEditText.Properties.ReadOnly = true;
            memoEditText.Properties.ScrollBars = ScrollBars.Both;
            memoEditText.Properties.WordWrap = false;
            memoEditText.Size = new System.Drawing.Size(1192, 693);
            memoEditText.TabIndex = 1;
            // 
            // barManager
            // 
            barManager.AllowCustomization = false;
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.MaxItemId = 1;
            // 
            // panelControlControls
            // 
            panelControlControls.Controls.Add(textEditClassName);
            panelControlControls.Controls.Add(labelControlClassName);
            panelControlControls.Controls.Add(labelControlNamespace);
            panelControlControls.Controls.Add(textEditNamespace);
            panelControlControls.Controls.Add(simpleButtonCopyToClipboard);
            panelControlControls.Controls.Add(simpleButtonGenerate);
            panelControlControls.Dock = DockStyle.Top;
            panelControlControls.Location = new System.Drawing.Point(0, 0);
            panelControlControls.Name = "panelControlControls";
            panelControlControls.Size = new System.Drawing.Size(1192, 80);
            panelControlControls.TabIndex = 0;
            // 
            // textEditClassName
            // 
            textEditClassName.Location = new System.Drawing.Point(311, 24);
            textEditClassName.Name = "textEditClassName";
            textEditClassName.Size = new System.Drawing.Size(300, 20);
            textEditClassName.TabIndex = 3;
            textEditClassName.EditValueChanged += new EventHandler(textEditClassName_EditValueChanged);
            // 
            // labelControlClassName
            // 
            labelControlClassName.Location = new System.Drawing.Point(311, 5);
            labelControlClassName.Name = "labelControlClassName";
            labelControlClassName.Size = new System.Drawing.Size(54, 13);
            labelControlClassName.TabIndex = 2;
            labelControlClassName.Text = "Class name";
            // 
            // labelControlNamespace
            // 
            labelControlNamespace.Location = new System.Drawing.Point(5, 5);
            labelControlNamespace.Name = "labelControlNamespace";
            labelControlNamespace.Size = new System.Drawing.Size(55, 13);
            labelControlNamespace.TabIndex = 0;
            labelControlNamespace.Text = "Namespace";
            // 
            // textEditNamespace
            // 
            textEditNamespace.Location = new System.Drawing.Point(5, 24);
            textEditNamespace.Name = "textEditNamespace";
            textEditNamespace.Size = new System.Drawing.Size(300, 20);
            textEditNamespace.TabIndex = 1;
            textEditNamespace.EditValueChanged += new EventHandler(textEditNamespace_EditValueChanged);
            // 
            // simpleButtonCopyToClipboard
            // 
            simpleButtonCopyToClipboard.Location = new System.Drawing.Point(136, 50);
            simpleButtonCopyToClipboard.Name = "simpleButtonCopyToClipboard";
            simpleButtonCopyToClipboard.Size = new System.Drawing.Size(125, 23);
            simpleButtonCopyToClipboard.TabIndex = 5;
            simpleButtonCopyToClipboard.Text = "Copy to clipboard";
            simpleButtonCopyToClipboard.Click += new EventHandler(simpleButtonCopyToClipboard_Click);
            // 
            // simpleButtonGenerate
            // 
            simpleButtonGenerate.Location = new System.Drawing.Point(5, 50);
            simpleButtonGenerate.Name = "simpleButtonGenerate";
            simpleButtonGenerate.Size = new System.Drawing.Size(125, 23);
            simpleButtonGenerate.TabIndex = 4;
            simpleButtonGenerate.Text = "Generate";
            simpleButtonGenerate.Click += new EventHandler(simpleButtonGenerate_Click);
            // 
            // FormGeneratedUnitTestSetupCode
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1192, 773);
            Controls.Add(memoEditText);
            Controls.Add(panelControlControls);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormGeneratedUnitTestSetupCode";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FormGeneratedUnitTestSetupCode";
            ((ISupportInitialize)(memoEditText.Properties)).EndInit();            ((ISupportInitialize)(barManager)).EndInit();            ((ISupportInitialize)(panelControlControls)).EndInit();
            panelControlControls.ResumeLayout(false);
            panelControlControls.PerformLayout();
            ((ISupportInitialize)(textEditClassName.Properties)).EndInit();            ((ISupportInitialize)(textEditNamespace.Properties)).EndInit();            ResumeLayout(false);

        }

        #endregion
    }
}
