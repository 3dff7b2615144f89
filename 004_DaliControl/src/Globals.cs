/*
 * Holds application-wide settings in static fields: names and the project extension from
 * resources, a log folder under the roaming application data folder, file dialog filter strings,
 * the path of the localized help file, and the current user level. Setting CurrentUserLevel to a
 * different value raises CurrentUserLevelChanged with a null sender. Each read of a filter
 * property rebuilds its string through MakeFilesFilter, which always adds an all files entry.
 */
using System;
using System.Text;
using System.Linq;
using System.Windows;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Interop;
using DaliControl.Util;
using System.Drawing;
using DaliControl.Core.CommandInfrastructure;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using Point = System.Windows.Point;
using Path = System.IO.Path;

namespace DaliControl
{
	static class Globals
	{
		static string projectFileExtension = Resources.Globals.ProjectFileExtension;
		static string overridenDataDir = null;
		static string logFilesDir = String.Empty;
		static string companyName = Resources.Globals.CompanyName;
		static string productName = Resources.Globals.ProductName;
		static Color selectionColor = Color.FromArgb(49, 106, 197);
		static string singleInstanceMutexName = "DaliControlSingleInstanceMutex-1.0";
		static string skinName = "Black";
		static CommandUserLevel currentUserLevel = CommandUserLevel.Standard;

		static Globals()
		{
            // Builds ApplicationData\CompanyName\ProductName\LogFiles\ with a trailing separator.
            // The LogFilesDir setter can replace this later.
            logFilesDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), companyName + Path.DirectorySeparatorChar + productName + Path.DirectorySeparatorChar + "LogFiles" + Path.DirectorySeparatorChar);
		}

		public static string ProjectFileExtension
		{
			get
			{
				return projectFileExtension;
			}
		}
		public static string OverridenDataDir
		{
			get
			{
				return overridenDataDir;
			}
			set
			{
				overridenDataDir = value;
			}
		}
		public static string ProjectFilesFilter
		{
			get
			{
				return MakeFilesFilter("*." + ProjectFileExtension, Resources.Globals.ProjectFileFilter_Projects);
			}
		}
		public static string ImageFilesFilter
		{
			get
			{
				// One entry whose pattern lists several extensions separated by semicolons; a file
				// dialog treats these as a single filter.
				return MakeFilesFilter("*.bmp;*.emf;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff;*.wmf", Resources.Globals.ImageFileFilter_Images);
			}
		}
		public static string FirmwareFilesFilter
		{
			get
			{
                return MakeFilesFilter("*.ofw", Resources.Globals.FirmwareFilter_FirmwareFiles);
			}
		}
		public static string Excel2007FilesFilter
		{
			get
			{
				return MakeFilesFilter("*.xlsx", Resources.Globals.Excel2007Filter_Excel2007Files);
			}
		}

		public static string LogFilesDir
		{
			get
			{
				return logFilesDir;
			}
			set
			{
				logFilesDir = value;
			}
		}

		public static string CompanyName
		{
			get
			{
				return companyName;
			}
		}

		public static string ProductName
		{
			get
			{
				return productName;
			}
		}

		public static Color SelectionColor
		{
			get
			{
				return selectionColor;
			}
		}

		public static string SingleInstanceMutexName
		{
			get
			{
				return singleInstanceMutexName;
			}
		}

		public static string SkinName
		{
			get
			{
				return skinName;
			}
		}

		public static CommandLineOptionParser CommandLineOptionParser { get; set; }

		public static CommandUserLevel CurrentUserLevel
		{
			get { return currentUserLevel; }
			// Raises the event only when the value actually changes, so assigning the current
			// level again does nothing.
			set
			{
				if (currentUserLevel != value)
				{
					currentUserLevel = value;
					OnCurrentUserLevelChanged();
				}
			}
		}

		public static event EventHandler CurrentUserLevelChanged;

		private static bool _showDeveloperToolsTips = false;
		public static bool ShowDeveloperToolTips
		{
			get
			{
				return _showDeveloperToolsTips;
			}
			set
			{
				_showDeveloperToolsTips = value;
			}
		}

		/// <summary>
		/// Takes pattern and description pairs, for example ("*.xlsx", description). Each pair
		/// becomes description (pattern)|pattern, "*.*" is added with the all files text, and the
		/// entries are joined with bars.
		/// </summary>
		private static string MakeFilesFilter(params string[] filters)
		{
			Dictionary<string, string> filterMap = new Dictionary<string, string>();

			// An odd count would leave a pattern without a description, so it is rejected before
			// any string is built.
			if ((filters.Length % 2) != 0)
			{
				throw new ArgumentException("MakeFilesFilter() must be called with an even number of arguments");
			}

			for (int i = 0; i < filters.Length; i += 2)
			{
				// The map is keyed by pattern, so a repeated pattern keeps its last description,
				// and a caller's "*.*" is overwritten by the all files text.
				filterMap[filters[i]] = filters[i + 1];
			}
			filterMap["*.*"] = Resources.Globals.FileFilter_AllFiles;

			StringBuilder filterString = new StringBuilder();
			foreach (KeyValuePair<string, string> pair in filterMap)
			{
				if (filterString.Length > 0)
				{
					filterString.Append("|");
				}

				filterString.Append(pair.Value + " (" + pair.Key + ")|" + pair.Key);
			}

			return filterString.ToString();
		}

		public static string HelpFile
		{
			get
			{
				// With a HelpFilename setting of Help.chm and a German culture, this looks for
				// Help_de.chm in the startup folder.
				string helpFilenameLocalized = Path.Combine(System.Windows.Forms.Application.StartupPath,
					Path.GetFileNameWithoutExtension(Properties.Settings.Default.HelpFilename) +
					"_" + System.Windows.Forms.Application.CurrentCulture.TwoLetterISOLanguageName +
					Path.GetExtension(Properties.Settings.Default.HelpFilename));
				// Falls back to the unlocalized name when no localized file exists. The fallback
				// path is returned without checking that it exists.
				if (File.Exists(helpFilenameLocalized) == false)
				{
					helpFilenameLocalized = Path.Combine(System.Windows.Forms.Application.StartupPath, Properties.Settings.Default.HelpFilename);
				}
				return helpFilenameLocalized;
			}
		}
		static void OnCurrentUserLevelChanged()
		{
			// The check is needed because the event is null while nothing is subscribed.
			if (CurrentUserLevelChanged != null)
			{
				CurrentUserLevelChanged(null, EventArgs.Empty);
			}
		}
	}
}
