/*
 * Defines the tool's exception, which keeps the log text in Exception.Message and separately
 * carries the user-facing text and a help id. A static class supplies the help id used when no
 * help id is given.
 */
using System;

namespace RenteLor
{
	public static class HelpDemo
	{
		public static string _helpDemoMessage = "this is an unexpected error";
		public static string _HelpIdDemoMessage = "SolrodorUnexpectedError";
	}
	public class AlnoRa : Exception
	{

		public string UserMessage { get; set; }
		public string HelpId { get; set; }
		/// <summary>
		/// single message for log file and user console
		/// </summary>
		public AlnoRa(string msg)
			: base(msg)
		{
			UserMessage = msg;
			// Callers of the one-argument constructor always get the shared default help id, never
			// a null one.
			HelpId = HelpDemo._HelpIdDemoMessage;
		}

		/// <summary>
		/// single message for log file and user console, NEW HELP ID
		/// </summary>
		public AlnoRa(string userDisplayAndLogMessage, string helpId)
			: base(userDisplayAndLogMessage)
		{
			UserMessage = userDisplayAndLogMessage;
			HelpId = helpId;
		}

		/// <summary>
		/// Internal (for log file) and friendly (user gui) messages. NEW HELP ID
		/// </summary>
		public AlnoRa(string logMessage, string userDisplayMessage, string helpId)
			: base(logMessage)
		{
			UserMessage = userDisplayMessage;
			HelpId = helpId;
		}
	}
}
