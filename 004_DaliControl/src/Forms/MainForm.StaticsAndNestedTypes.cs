/*
 * Holds part of the main form's static state: a map from user level to a fixed index, the single
 * form instance, and the file dialog filter for command files.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DaliControl.Core.CommandInfrastructure;

namespace DaliControl.Forms
{
	public partial class MainForm : XtraForm
	{
		/// <summary>
		/// Gives each CommandUserLevel a fixed index, from Standard at 0 up to Developer at 3.
		/// A level not listed here has no entry.
		/// </summary>
		private static Dictionary<CommandUserLevel, int> commandUserLevelToImageCollectionUserLevelImagesIndex = new Dictionary<CommandUserLevel, int> { { CommandUserLevel.Standard, 0 }, { CommandUserLevel.FacilityManager, 1 }, { CommandUserLevel.Service, 2 }, { CommandUserLevel.Developer, 3 } };

		private static MainForm instance = null;

		private static readonly string CommandFileDefaultExtention = "DaliControlCmdFile";
		/// <summary>
		/// Two description|pattern pairs separated by bars, which is the format a file dialog
		/// Filter takes: first the command file extension, then all files.
		/// </summary>
		private static readonly string CommandFileFilter = "command Files (*." + CommandFileDefaultExtention + ")|*." + CommandFileDefaultExtention + "|All files (*.*)|*.* ";

		private class ContentControlMemento
		{
			public readonly Stack<Control> contentControlStack = new Stack<Control>();
			public Control contentControl;
		}

		/// <summary>
		/// The parameters match the ones HelpMessageBoxWrapper passes to InvokeHelpMessageBoxForm.
		/// </summary>
		private delegate DialogResult ShowHelpMessageBoxDelegate(string caption, string message, string helpId, HelpMessageBoxForm.MessageBoxType type, bool bShowCancel);
	}
}
