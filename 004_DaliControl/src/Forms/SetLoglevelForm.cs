/*
 * A dialog that lets the user pick Info or Verbose logging. The caller sets OldLevel before
 * showing it and reads NewLevel after it closes with OK.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace DaliControl.Forms
{
	public partial class SetLoglevelForm : DevExpress.XtraEditors.XtraForm
	{
		public SetLoglevelForm()
		{
			InitializeComponent();
		}

		public TraceLevel OldLevel { get; set; }
		public TraceLevel NewLevel { get; set; }

		private void SetLoglevelForm_Load(object sender, EventArgs e)
		{
			_cbxLogLevel.Properties.Items.Clear();
			int indexInfo = _cbxLogLevel.Properties.Items.Add("Info");
			int indexVerbose = _cbxLogLevel.Properties.Items.Add("Verbose");
			_cbxLogLevel.SelectedIndex = indexInfo;
			// Any OldLevel other than Verbose, for example Warning, is shown as Info.
			if(OldLevel == TraceLevel.Verbose)
			{
				_cbxLogLevel.SelectedIndex = indexVerbose;
			}
		}

		/// <summary>
		/// This button's DialogResult is OK, so the dialog closes with OK once this handler has set
		/// NewLevel.
		/// </summary>
		private void simpleButton1_Click(object sender, EventArgs e)
		{
			NewLevel = TraceLevel.Info;
			if((string)_cbxLogLevel.SelectedItem == "Verbose")
			{
				NewLevel = TraceLevel.Verbose;
			}
		}
	}
}
