/*
 * Timing helper with shared static state. CheckTime sets a mark, and each LocTime logs the
 * milliseconds since the previous mark under its label.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Common
{
	/// <summary>
	/// Summary description for TimeTest.
	/// </summary>
	public class TimeTest
	{
		private static List<string> daten;
		private static int actualTime;

		/// <summary>
		/// Funktion zur schnellen Überprüfung des aktuellen Zeitpunktes
		/// </summary>
		public static void CheckTime(string s)
		{
			// The label isn't used.
			int t1 = System.Environment.TickCount;

			actualTime = t1;
		}

		public static void LocTime(string s)
		{
			if (daten == null)
			{
				daten = new List<string>();
			}
			int t = System.Environment.TickCount;
			int del = t - actualTime;
			actualTime = t;
			daten.Add("Delay (" + s + "): " + del.ToString());
		}

		public static void LocTimeOut()
		{
			if (daten != null)
			{
				foreach (string s in daten)
				{
				}

			}
		}
		
		public static void LocTimeClear()
		{
			if (daten != null)
			{
				// Empties the log but keeps the last mark.
				daten.Clear();
			}
		}
	}
}
