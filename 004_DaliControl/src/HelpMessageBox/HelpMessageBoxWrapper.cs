/*
 * Shows help message boxes as an error, as information, or as information with cancel. After Init
 * has supplied the main form, each call goes through MainForm.InvokeHelpMessageBoxForm. Before
 * that, a HelpMessageBoxForm is created and shown modally right away.
 */
using System.Windows.Forms;
using DaliControl.Forms;

namespace DaliControl.HelpMessageBox
{
	public static class HelpMessageBoxWrapper
	{
		private static MainForm _mainForm;

		/// <summary>
		/// Call this once the main form exists. Until then, every call takes the direct path and
		/// shows its own dialog.
		/// </summary>
		public static void Init(MainForm mainForm)
		{
			_mainForm = mainForm;
		}

		/// <summary>
		/// Shows an Error box without a cancel option and returns the box's dialog result.
		/// </summary>
		public static DialogResult Show(string caption, string message, string helpId = null)
		{ 
			if (_mainForm == null)
			{
				using (var helpMessageBoxForm = new HelpMessageBoxForm(caption, message, helpId, HelpMessageBoxForm.MessageBoxType.Error, false))
					return helpMessageBoxForm.ShowDialog();
			}
			return _mainForm.InvokeHelpMessageBoxForm(caption, message, helpId, HelpMessageBoxForm.MessageBoxType.Error, false);
		}
		public static DialogResult ShowInfo(string caption, string message, string helpId)
		{
			if (_mainForm == null)
			{
				using (var helpMessageBoxForm = new HelpMessageBoxForm(caption, message, helpId, HelpMessageBoxForm.MessageBoxType.Info, false))
					return helpMessageBoxForm.ShowDialog();
			}
			return _mainForm.InvokeHelpMessageBoxForm(caption, message, helpId, HelpMessageBoxForm.MessageBoxType.Info, false);
		}
		/// <summary>
		/// The only variant that passes true for bShowCancel.
		/// </summary>
		public static DialogResult ShowInfoWithCancel(string caption, string message, string helpId)
		{
			if (_mainForm == null)
			{
				using (var helpMessageBoxForm = new HelpMessageBoxForm(caption, message, helpId, HelpMessageBoxForm.MessageBoxType.Info, true))
					return helpMessageBoxForm.ShowDialog();
			}
			return _mainForm.InvokeHelpMessageBoxForm(caption, message, helpId, HelpMessageBoxForm.MessageBoxType.Info, true);
		}
	}
}
