/*
 * Asks for a new name for one project item and accepts it only when the item's own rules allow it
 * and no other item uses it. The caller assigns Common, which seeds the text box with the current
 * name, then shows the dialog and reads NewName after an OK result. Every edit of the text box
 * reruns the check through UpdateButtons. The OK button's DialogResult closes the dialog with OK.
 */
namespace DaliControl.Forms
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using DaliControl.Core.Names;

    public class FormRenameCommon : DevExpress.XtraEditors.XtraForm
    {
        #region Variables

        /// <summary>
        /// Item being renamed; null means there is nothing to rename, which keeps the text box
        /// disabled and makes every name invalid.
        /// </summary>
        private Core.Common.ICommon common;

        private IContainer components;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.LabelControl labelControlName;
        private DevExpress.XtraEditors.TextEdit textEditName;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        #endregion

        #region Constructors

        public FormRenameCommon()
        {
            InitializeComponent();
        }

        #endregion

        #region Private

        #region Event handling
        private void textEditName_EditValueChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        #endregion

        private void UpdateButtons()
        {
            simpleButtonOk.Enabled = CheckValidName(NewName);
        }

        /// <summary>
        /// Returns false when there is no item. Otherwise the name must pass the item's own
        /// CheckName and then either equal its current name, so keeping the name is not reported as
        /// taken by the item itself, or be free according to NamingService. For an item named
        /// Lamp1, typing Lamp1 skips the availability check, while lamp1 differs under == and must
        /// be available.
        /// </summary>
        private bool CheckValidName(string name)
        {
            if (this.common == null)
            {
                return false;
            }

            // && short-circuits, so IsNameAvailable is never asked about a name that CheckName
            // rejected.
            return this.common.CheckName(name) && (name == this.common.Name || NamingService.IsNameAvailable(name, this.common));
        }

        #endregion

        #region Properties

        public Core.Common.ICommon Common
        {
            get { return this.common; }

            set
            {
                // Reference comparison: assigning the same item again does nothing, including no
                // refresh of the text.
                if (this.common != value)
                {
                    // The field is stored before the text is set, because setting Text can raise
                    // EditValueChanged, and that check must already see the new item.
                    this.common = value;

                    if (this.common != null)
                    {
                        textEditName.Text = this.common.Name;
                        textEditName.Enabled = true;
                    }
                    else
                    {
                        textEditName.Text = string.Empty;
                        textEditName.Enabled = false;
                    }
                }
            }
        }

        public string NewName
        {
            get
            {
                // Raw, untrimmed text; this is exactly what CheckValidName tests.
                return textEditName.Text;
            }

            set
            {
                textEditName.Text = value;
            }
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRenameCommon));
            simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            labelControlName = new DevExpress.XtraEditors.LabelControl();
            textEditName = new DevExpress.XtraEditors.TextEdit();
            barManager = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((ISupportInitialize)(textEditName.Properties)).BeginInit();            ((ISupportInitialize)(barManager)).BeginInit();            SuspendLayout();
            // 
            // simpleButtonOk
            // 
            resources.ApplyResources(simpleButtonOk, "simpleButtonOk");
            simpleButtonOk.DialogResult = DialogResult.OK;
            simpleButtonOk.Name = "simpleButtonOk";
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(simpleButtonCancel, "simpleButtonCancel");
            simpleButtonCancel.DialogResult = DialogResult.Cancel;
            simpleButtonCancel.Name = "simpleButtonCancel";
            // 
            // labelControlName
            // 
            resources.ApplyResources(labelControlName, "labelControlName");
            labelControlName.Name = "labelControlName";
            // 
            // textEditName
            // 
            resources.ApplyResources(textEditName, "textEditName");
            textEditName.MenuManager = barManager;
            textEditName.Name = "textEditName";
            textEditName.EditValueChanged += new EventHandler(textEditName_EditValueChanged);
            // 
            // barManager
            // 
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.MaxItemId = 0;
            // 
            // FormRenameCommon
            // 
            AcceptButton = simpleButtonOk;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = simpleButtonCancel;
            Controls.Add(textEditName);
            Controls.Add(labelControlName);
            Controls.Add(simpleButtonCancel);
            Controls.Add(simpleButtonOk);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormRenameCommon";
            ShowInTaskbar = false;
            ((ISupportInitialize)(textEditName.Properties)).EndInit();            ((ISupportInitialize)(barManager)).EndInit();            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
