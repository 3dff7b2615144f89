/*
 * Lets the user pick a driver library file, lists the members it offers for binding, and connects
 * the chosen one through Core.Util.DeviceReader. When the form is shown, and after every connect
 * attempt, the read-only boxes are refreshed from DeviceReader.Instance, so they show the binding
 * actually held there rather than the tree selection. Loading a file replaces the tree's data
 * source and disables the take button until a node gets focus. A successful connect sets
 * DialogResult to OK, which closes the dialog. A failed one keeps it open for another choice.
 */
namespace DaliControl.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using Resources = DaliControl.Resources.Forms.FormDeviceReader;

    public class FormDeviceReader
        : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraTreeList.TreeList treeList1;
        /// <summary>
        /// Column bound by field name to the DisplayName value of each record returned by
        /// GetBindableTypes; the MemberDescription and IsPrimaryBinding columns are bound the same
        /// way.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn treetistColumnData;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnIsPrimary;
        private DevExpress.XtraEditors.SimpleButton bttLoadAssembly;
        private DevExpress.XtraEditors.LabelControl lblFirmwareDate;
        private DevExpress.XtraEditors.LabelControl lblFirmwareVersion;
        private DevExpress.XtraEditors.LabelControl lblClassName;
        private DevExpress.XtraEditors.TextEdit txtAssemblyFilename;
        private DevExpress.XtraEditors.TextEdit txtCurrentMember;
        private DevExpress.XtraEditors.TextEdit txtCurrentClass;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnMemberDescription;
        private DevExpress.XtraEditors.SimpleButton bttTakeMember;
        private DevExpress.XtraEditors.SimpleButton bttCancel;

        #region Constructor

        public FormDeviceReader()
        {
            InitializeComponent();
        }

        #endregion

        #region Treelist Events

        private void treeList1_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // Runs on every focus change, so the button follows whether any record is focused.
            this.bttTakeMember.Enabled = (treeList1.FocusedNode != null);
        }

        #endregion

        #region Button Events

        private void bttTakeMember_Click(object sender, EventArgs e)
        {
            // The 'as' cast yields null when the focused record is not a DeviceBindingInformation;
            // ConnectDLL decides the outcome, and its bool picks the branch below.
            if (Core.Util.DeviceReader.ConnectDLL(treeList1.GetDataRecordByNode(treeList1.FocusedNode) as Core.Util.DeviceReader.DeviceBindingInformation))
            {
                // Refreshed before the message box, so the new binding is already visible while
                // the message is open.
                ShowCurrentDeviceBinding();
                DevExpress.XtraEditors.XtraMessageBox.Show(Resources.DeviceDLLLoaded, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Setting DialogResult on a modal form closes it and returns OK to the caller.
                DialogResult = DialogResult.OK;
            }
            else
            {
                // The boxes are refreshed on failure too, because they always show whatever
                // binding the reader holds after the attempt; the dialog stays open.
                ShowCurrentDeviceBinding();
                DevExpress.XtraEditors.XtraMessageBox.Show(Resources.DeviceDLLLoadError, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void bttLoadAssembly_Click(object sender, EventArgs e)
        {
            LoadAssemblyDialog();
        }

        #endregion

        #region Form Events

        private void FormDeviceReader_Shown(object sender, EventArgs e)
        {
            ShowCurrentDeviceBinding();
        }

        #endregion

        #region Methods


        /// <summary>
        /// opens the file dialog and loads the selected assembly
        /// </summary>
        private void LoadAssemblyDialog()
        {
            Core.CommandInfrastructure.ICommandEnvironment env = Core.CommandInfrastructure.CommandManager.Instance.Environment;

            string lastUsedFilename;
            string defaultExt = "DLL | *.dll";
            string filterIndex = string.Empty;
            // result is true only if RequestFilename reports true, and the name must also be
            // non-empty, so a cancelled file dialog leaves the current list untouched.
            bool result = env.RequestFilename(true, string.Empty, out lastUsedFilename, defaultExt, filterIndex) == true;

            if (result == true
                && !string.IsNullOrEmpty(lastUsedFilename))
            {
                // open DLL
                OpenDLL(lastUsedFilename);
            }
        }


        /// <summary>
        /// Rebinds the tree to the members found in the given file, discarding the previous list
        /// and its focus first.
        /// </summary>
        private void OpenDLL(string _Filename)
        {
            // always start with a clean list
            treeList1.Nodes.Clear();

            // disable the load button, until unique device is selected
            bttTakeMember.Enabled = false;

            // get binding information for selected file
            treeList1.DataSource = Core.Util.DeviceReader.GetBindableTypes(_Filename);
        }
        /// <summary>
        /// Fills the three read-only boxes from DeviceReader.Instance, or clears all of them when
        /// there is no instance. The member box combines the name with the member kind: a member
        /// named Level whose MemberType prints as Property shows as "Level (Property)".
        /// </summary>
        private void ShowCurrentDeviceBinding()
        {
            var inst = Core.Util.DeviceReader.Instance;

            // show dll name
            txtAssemblyFilename.Text = inst != null ? inst.Binding._AssemblyFileName : string.Empty;

            // show current class name
            txtCurrentClass.Text = inst != null ? inst.Binding._Class.Name : string.Empty;

            // show current member name (and type)
            txtCurrentMember.Text = (inst != null ? string.Format("{0} ({1})", inst.Binding._Member.Name, inst.Binding._Member.MemberType.ToString()) : string.Empty);
        }




        #endregion

        #region Windows Form Designer generated code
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDeviceReader));
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.treetistColumnData = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnMemberDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnIsPrimary = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.bttLoadAssembly = new DevExpress.XtraEditors.SimpleButton();
            this.lblFirmwareDate = new DevExpress.XtraEditors.LabelControl();
            this.lblFirmwareVersion = new DevExpress.XtraEditors.LabelControl();
            this.lblClassName = new DevExpress.XtraEditors.LabelControl();
            this.txtAssemblyFilename = new DevExpress.XtraEditors.TextEdit();
            this.txtCurrentMember = new DevExpress.XtraEditors.TextEdit();
            this.txtCurrentClass = new DevExpress.XtraEditors.TextEdit();
            this.bttTakeMember = new DevExpress.XtraEditors.SimpleButton();
            this.bttCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAssemblyFilename.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrentMember.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrentClass.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // treeList1
            // 
            resources.ApplyResources(this.treeList1, "treeList1");
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treetistColumnData,
            this.treeListColumnMemberDescription,
            this.treeListColumnIsPrimary});
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList1.OptionsView.ShowFocusedFrame = false;
            this.treeList1.OptionsView.ShowIndicator = false;
            this.treeList1.OptionsView.ShowRoot = false;
            this.treeList1.OptionsView.ShowVertLines = false;
            this.treeList1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList1_FocusedNodeChanged);
            // 
            // treetistColumnData
            // 
            resources.ApplyResources(this.treetistColumnData, "treetistColumnData");
            this.treetistColumnData.FieldName = "DisplayName";
            this.treetistColumnData.Name = "treetistColumnData";
            // 
            // treeListColumnMemberDescription
            // 
            resources.ApplyResources(this.treeListColumnMemberDescription, "treeListColumnMemberDescription");
            this.treeListColumnMemberDescription.FieldName = "MemberDescription";
            this.treeListColumnMemberDescription.Name = "treeListColumnMemberDescription";
            // 
            // treeListColumnIsPrimary
            // 
            resources.ApplyResources(this.treeListColumnIsPrimary, "treeListColumnIsPrimary");
            this.treeListColumnIsPrimary.FieldName = "IsPrimaryBinding";
            this.treeListColumnIsPrimary.Name = "treeListColumnIsPrimary";
            // 
            // bttLoadAssembly
            // 
            resources.ApplyResources(this.bttLoadAssembly, "bttLoadAssembly");
            this.bttLoadAssembly.Name = "bttLoadAssembly";
            this.bttLoadAssembly.Click += new System.EventHandler(this.bttLoadAssembly_Click);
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
            // lblClassName
            // 
            resources.ApplyResources(this.lblClassName, "lblClassName");
            this.lblClassName.Name = "lblClassName";
            // 
            // txtAssemblyFilename
            // 
            resources.ApplyResources(this.txtAssemblyFilename, "txtAssemblyFilename");
            this.txtAssemblyFilename.Name = "txtAssemblyFilename";
            this.txtAssemblyFilename.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtAssemblyFilename.Properties.ReadOnly = true;
            // 
            // txtCurrentMember
            // 
            resources.ApplyResources(this.txtCurrentMember, "txtCurrentMember");
            this.txtCurrentMember.Name = "txtCurrentMember";
            this.txtCurrentMember.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtCurrentMember.Properties.ReadOnly = true;
            // 
            // txtCurrentClass
            // 
            resources.ApplyResources(this.txtCurrentClass, "txtCurrentClass");
            this.txtCurrentClass.Name = "txtCurrentClass";
            this.txtCurrentClass.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtCurrentClass.Properties.ReadOnly = true;
            // 
            // bttTakeMember
            // 
            resources.ApplyResources(this.bttTakeMember, "bttTakeMember");
            this.bttTakeMember.Name = "bttTakeMember";
            this.bttTakeMember.Click += new System.EventHandler(this.bttTakeMember_Click);
            // 
            // bttCancel
            // 
            resources.ApplyResources(this.bttCancel, "bttCancel");
            this.bttCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttCancel.Name = "bttCancel";
            // 
            // FormDeviceReader
            // 
            this.AcceptButton = this.bttTakeMember;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttCancel;
            this.Controls.Add(this.bttCancel);
            this.Controls.Add(this.bttTakeMember);
            this.Controls.Add(this.lblFirmwareDate);
            this.Controls.Add(this.lblFirmwareVersion);
            this.Controls.Add(this.lblClassName);
            this.Controls.Add(this.txtAssemblyFilename);
            this.Controls.Add(this.txtCurrentMember);
            this.Controls.Add(this.txtCurrentClass);
            this.Controls.Add(this.bttLoadAssembly);
            this.Controls.Add(this.treeList1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDeviceReader";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.FormDeviceReader_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAssemblyFilename.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrentMember.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrentClass.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
