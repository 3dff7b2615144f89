/*
 * Lets the user pick the primary controller. When shown, it binds the devices from DeviceReader to
 * the tree and focuses the current primary device. The Use button passes the focused record to
 * SetPrimaryDevice and closes with OK only if that returns true. The DLL button is hidden at
 * construction; its handler opens FormDeviceReader and then rebuilds the tree.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DaliControl.Core.Util;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using RenteLor;

namespace DaliControl.Forms
{
	public class FormSelectDevice : XtraForm
	{
		public FormSelectDevice()
		{
			InitializeComponent();
			bttSelectDLL.Visible = false; 
		}

		private void bttUseDevice_Click(object sender, EventArgs e)
		{
			if (treeList1.FocusedNode != null)
			{
				// A record that is not an ISyrovioControllerDevice reaches SetPrimaryDevice as
				// null. When the call returns false, the dialog stays open with no message.
				if (DeviceReader.Instance.SetPrimaryDevice(treeList1.GetDataRecordByNode(treeList1.FocusedNode) as ISyrovioControllerDevice))
				{
					XtraMessageBox.Show((Resources.Forms.FormSelectDevice.ControllerSelected), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
					DialogResult = DialogResult.OK;
				}
			}
		}

		private void bttSelectDLL_Click(object sender, EventArgs e)
		{
			using (Form frm = new FormDeviceReader())
			{
				frm.ShowDialog();
				// Rebinds the tree after the reader dialog closes, so it shows the device list as
				// it is then.
				InitDeviceTree();

			}
		}

		private void FormSelectDevice_Shown(object sender, EventArgs e)
		{
			this.InitDeviceTree();	
		}

		private void InitDeviceTree()
		{
			// Rebinding replaces the tree's rows. Focus is then moved to the node whose Id column
			// equals the primary device's Id. If there is no primary device or no matching node,
			// the focus is not changed.
			treeList1.DataSource = DeviceReader.Instance.GetDevices();
			ISyrovioControllerDevice device = DeviceReader.Instance.GetPrimaryDevice();
			TreeListNode treeListNodeToBeFocused = null;
			if (device != null)
				treeListNodeToBeFocused = treeList1.FindNodeByFieldValue(this.treeListColumnDeviceID.FieldName, device.Id);
			if (treeListNodeToBeFocused != null)
				treeList1.FocusedNode = treeListNodeToBeFocused;
		}

		#region Windows Form Designer generated code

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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectDevice));
			this.treeList1 = new DevExpress.XtraTreeList.TreeList();
			this.treetistColumnDeviceName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnDeviceID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.bttUseDevice = new DevExpress.XtraEditors.SimpleButton();
			this.bttCancel = new DevExpress.XtraEditors.SimpleButton();
			this.bttSelectDLL = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
			this.SuspendLayout();
			// 
			// treeList1
			// 
			resources.ApplyResources(this.treeList1, "treeList1");
			this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
				this.treetistColumnDeviceName,
				this.treeListColumnDeviceID});
			this.treeList1.Name = "treeList1";
			this.treeList1.OptionsBehavior.Editable = false;
			this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeList1.OptionsView.ShowFocusedFrame = false;
			this.treeList1.OptionsView.ShowIndicator = false;
			this.treeList1.OptionsView.ShowRoot = false;
			this.treeList1.OptionsView.ShowVertLines = false;
			// 
			// treetistColumnDeviceName
			// 
			resources.ApplyResources(this.treetistColumnDeviceName, "treetistColumnDeviceName");
			this.treetistColumnDeviceName.FieldName = "Name";
			this.treetistColumnDeviceName.Name = "treetistColumnDeviceName";
			// 
			// treeListColumnDeviceID
			// 
			resources.ApplyResources(this.treeListColumnDeviceID, "treeListColumnDeviceID");
			this.treeListColumnDeviceID.FieldName = "Id";
			this.treeListColumnDeviceID.Name = "treeListColumnDeviceID";
			// 
			// bttUseDevice
			// 
			resources.ApplyResources(this.bttUseDevice, "bttUseDevice");
			this.bttUseDevice.Name = "bttUseDevice";
			this.bttUseDevice.Click += new System.EventHandler(this.bttUseDevice_Click);
			// 
			// bttCancel
			// 
			resources.ApplyResources(this.bttCancel, "bttCancel");
			this.bttCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bttCancel.Name = "bttCancel";
			// 
			// bttSelectDLL
			// 
			resources.ApplyResources(this.bttSelectDLL, "bttSelectDLL");
			this.bttSelectDLL.Name = "bttSelectDLL";
			this.bttSelectDLL.Click += new System.EventHandler(this.bttSelectDLL_Click);
			// 
			// FormSelectDevice
			// 
			this.AcceptButton = this.bttUseDevice;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bttCancel;
			this.Controls.Add(this.bttSelectDLL);
			this.Controls.Add(this.bttUseDevice);
			this.Controls.Add(this.bttCancel);
			this.Controls.Add(this.treeList1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSelectDevice";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Shown += new System.EventHandler(this.FormSelectDevice_Shown);
			((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
			this.ResumeLayout(false);

		}
		private IContainer components;
		private TreeList treeList1;
		private TreeListColumn treetistColumnDeviceName;
		private TreeListColumn treeListColumnDeviceID;
		private SimpleButton bttUseDevice;
		private SimpleButton bttCancel;
		private SimpleButton bttSelectDLL;
		#endregion
	}
}
