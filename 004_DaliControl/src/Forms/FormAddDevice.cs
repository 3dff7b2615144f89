/*
 * Dialog that collects a device name and a count, bounded between 1 and the maximum passed to the
 * constructor, which a read-only box also displays. The OK button follows the name check: it is
 * enabled only when Common is set and its CheckName accepts the current text. The check runs on
 * every edit of the name, so the caller should assign Common before the user types.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DaliControl.Core.Common;

namespace DaliControl.Forms
{
	public class FormAddDevice : XtraForm
	{
		#region Fields

		private ICommon common;
		#endregion

		#region Constructors

		/// <summary>
		/// Kept so the Load handler can show the limit.
		/// </summary>
		private readonly int _maxDeviceCount;
		public FormAddDevice(int maxDeviceCount)
		{
			InitializeComponent();
			_maxDeviceCount = maxDeviceCount;
			// Replaces the maximum of 200 set in the designer; the minimum of 1 stays.
			spinEditCount.Properties.MaxValue = maxDeviceCount;
		}

		#endregion

		#region Event Handler
		private void textEditName_EditValueChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}
		private void FormAddDevice_Load(object sender, EventArgs e)
		{
			_textEditMaxDevices.Text = _maxDeviceCount.ToString();
			UpdateButtons();
		}
		#endregion

		#region Private Methods

		private void UpdateButtons()
		{
			// Reevaluated when the dialog loads and when the name text changes.
			simpleButtonOk.Enabled = ( CheckValidName( NewName ) );
		}

		private bool CheckValidName( string name )
		{
			// Without Common every name is rejected, which keeps OK disabled.
			if ( common == null )
				return ( false );
			return ( common.CheckName( name ) );
		}

		#endregion

		#region Properties

		public ICommon Common
		{
			get { return ( common ); }
			set { common = value; }
		}

		public string NewName
		{
			get { return ( textEditName.Text ); }
			set { textEditName.Text = value; }
		}

		public string Title
		{
			get { return ( Text ); }
			set { Text = value; }
		}

		public int Count
		{
			get { return ((int) spinEditCount.Value); }
			set { spinEditCount.Value = value; }
		}

		#endregion

		#region Designer

		private IContainer components;
		private SimpleButton simpleButtonOk;
		private SimpleButton simpleButtonCancel;
		private LabelControl labelControlName;
		private TextEdit textEditName;
		private LabelControl labelControlCount;
		private SpinEdit spinEditCount;
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private TextEdit _textEditMaxDevices;
		private LabelControl _labelControlMaxDevices;

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
				components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// OK and Cancel close the dialog through their DialogResult, and the maximum-devices box
		/// is read-only, so only the name and the count can be edited.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager( typeof( FormAddDevice ) );
			simpleButtonOk = new SimpleButton();
			simpleButtonCancel = new SimpleButton();
			labelControlName = new LabelControl();
			textEditName = new TextEdit();
			barManager = new DevExpress.XtraBars.BarManager( components );
			barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			labelControlCount = new LabelControl();
			spinEditCount = new SpinEdit();
			_labelControlMaxDevices = new LabelControl();
			_textEditMaxDevices = new TextEdit();
			( (ISupportInitialize)( textEditName.Properties ) ).BeginInit();
			( (ISupportInitialize)( barManager ) ).BeginInit();
			( (ISupportInitialize)( spinEditCount.Properties ) ).BeginInit();
			( (ISupportInitialize)( _textEditMaxDevices.Properties ) ).BeginInit();
			SuspendLayout();
			// 
			// simpleButtonOk
			// 
			resources.ApplyResources( simpleButtonOk, "simpleButtonOk" );
			simpleButtonOk.DialogResult = DialogResult.OK;
			simpleButtonOk.Name = "simpleButtonOk";
			// 
			// simpleButtonCancel
			// 
			resources.ApplyResources( simpleButtonCancel, "simpleButtonCancel" );
			simpleButtonCancel.DialogResult = DialogResult.Cancel;
			simpleButtonCancel.Name = "simpleButtonCancel";
			// 
			// labelControlName
			// 
			resources.ApplyResources( labelControlName, "labelControlName" );
			labelControlName.Name = "labelControlName";
			// 
			// textEditName
			// 
			resources.ApplyResources( textEditName, "textEditName" );
			textEditName.MenuManager = barManager;
			textEditName.Name = "textEditName";
			textEditName.EditValueChanged += new EventHandler( textEditName_EditValueChanged );
			// 
			// barManager
			// 
			barManager.DockControls.Add( barDockControlTop );
			barManager.DockControls.Add( barDockControlBottom );
			barManager.DockControls.Add( barDockControlLeft );
			barManager.DockControls.Add( barDockControlRight );
			barManager.Form = this;
			barManager.MaxItemId = 0;
			// 
			// labelControlCount
			// 
			resources.ApplyResources( labelControlCount, "labelControlCount" );
			labelControlCount.Name = "labelControlCount";
			// 
			// spinEditCount
			// 
			resources.ApplyResources( spinEditCount, "spinEditCount" );
			spinEditCount.MenuManager = barManager;
			spinEditCount.Name = "spinEditCount";
			spinEditCount.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton() } );
			spinEditCount.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
			spinEditCount.Properties.IsFloatValue = false;
			spinEditCount.Properties.Mask.EditMask = resources.GetString( "spinEditCount.Properties.Mask.EditMask" );
			spinEditCount.Properties.MaxValue = new decimal( new int[] { 200, 0, 0, 0 } );
			spinEditCount.Properties.MinValue = new decimal( new int[] { 1, 0, 0, 0 } );
			// 
			// _labelControlMaxDevices
			// 
			resources.ApplyResources( _labelControlMaxDevices, "_labelControlMaxDevices" );
			_labelControlMaxDevices.Name = "_labelControlMaxDevices";
			// 
			// _textEditMaxDevices
			// 
			resources.ApplyResources( _textEditMaxDevices, "_textEditMaxDevices" );
			_textEditMaxDevices.Name = "_textEditMaxDevices";
			_textEditMaxDevices.Properties.ReadOnly = true;
			// 
			// FormAddDevice
			// 
			AcceptButton = simpleButtonOk;
			resources.ApplyResources( this, "$this" );
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = simpleButtonCancel;
			Controls.Add( _textEditMaxDevices );
			Controls.Add( _labelControlMaxDevices );
			Controls.Add( spinEditCount );
			Controls.Add( labelControlCount );
			Controls.Add( textEditName );
			Controls.Add( labelControlName );
			Controls.Add( simpleButtonCancel );
			Controls.Add( simpleButtonOk );
			Controls.Add( barDockControlLeft );
			Controls.Add( barDockControlRight );
			Controls.Add( barDockControlBottom );
			Controls.Add( barDockControlTop );
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormAddDevice";
			ShowInTaskbar = false;
			Load += new EventHandler( FormAddDevice_Load );
			( (ISupportInitialize)( textEditName.Properties ) ).EndInit();
			( (ISupportInitialize)( barManager ) ).EndInit();
			( (ISupportInitialize)( spinEditCount.Properties ) ).EndInit();
			( (ISupportInitialize)( _textEditMaxDevices.Properties ) ).EndInit();
			ResumeLayout( false );
			PerformLayout();
		}

		#endregion
	}
}
