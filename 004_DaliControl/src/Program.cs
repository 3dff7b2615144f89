/*
 * Runs the whole application lifetime from Main: it points the settings at a custom provider, sets
 * up logging, prepares skins and localizers, and reads the command line into static flags. It then
 * takes the single-instance mutex, loads the device DLL and runs the main window until it closes,
 * then shuts down. The order matters: settings are read from the first logging step on, so the
 * provider goes in first, and the command line must be handled before the mutex because
 * AllowMultipleInstances decides how the mutex helper behaves. Static fields carry the log paths
 * and command-line flags between the helper methods and Main.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using Log;
using System.Threading;
using System.Windows.Forms;
using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.TemplateManager;
using DaliControl.Core.Util;
using DaliControl.Forms;
using DaliControl.HelpMessageBox;
using DaliControl.Properties;
using DaliControl.Util;
using DaliControl.Util.DXExtras;
using System.Configuration;

namespace DaliControl
{
    public static class Program
    {
        /// <summary>
        /// Starting path for the main log; InitializeLogging hands it to FileLogListener and then
        /// stores the listener's LogFilePath back, so after startup it holds the path actually in
        /// use.
        /// </summary>
        static string _logFilePath = Path.Combine(Info.LogFileDir, "DaliControlLog.txt");
        /// <summary>
        /// Starting path for the error log, overwritten in the same way by the
        /// ErrorFileLogListener's LogFilePath.
        /// </summary>
        static string _errorLogFilePath = Path.Combine(Info.LogFileDir, "DaliControlErrorLog.txt");
        /// <summary>
        /// Filled only when the CommandLogging option is given on the command line.
        /// </summary>
        static string _commandLoggingPathFraomCommandLine = "";

        /// <summary>
        /// Refers to the main form only while Application.Run is running; it is set back to null
        /// when the loop returns.
        /// </summary>
        private static Form mainForm;
        /// <summary>
        /// False unless the AllowMultipleInstances option sets it; Main passes it to the
        /// single-instance mutex helper.
        /// </summary>
        private static bool _allowMultipleInstances;
        private static bool _noSplash;

        /// <summary>
        /// Exception Handling
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The full exception text, with its stack, is logged on a new line, shown to the user,
            // and then Application.Exit closes the message loop.
            Logger.SLogByLine(TraceLevel.Error, "CurrentDomain_UnhandledException {0}{1}", Environment.NewLine, e.ExceptionObject.ToString());
            XtraMessageBox.Show(e.ExceptionObject.ToString(), String.Empty);
            Application.Exit();
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // This must be the first call, because the using statement below already reads
            // Settings.Default.CreateTraceLogfile, and those reads have to go through the custom
            // provider.
            InstallCustomSettingsProvider();
            // The trace log scope wraps the rest of Main and is disposed before Logger.Close at
            // the end.
            using (new InitTraceLogging(Path.Combine(Info.LogFileDir, "DaliControlTraceLog.txt"), Settings.Default.CreateTraceLogfile))
            {
                // The last run's logs are archived before the log files are opened: under Mono an
                // open log file is not kept from being deleted, and the run's log would be lost.
                ClearLogfileDirectory clearLogDir = new ClearLogfileDirectory();
                clearLogDir.ClearDirectory(Info.LogFileDir);

                Program.InitializeLogging();

                Trace.WriteLine("Start logging " + DateTime.Now.ToString("yyyy.MM.dd hh:mm:ss"));
                Trace.Flush();

                // The copy passes overwrite true, so a schema file left from an earlier run is
                // replaced rather than raising an IOException.
                // copy the xsd to the log file directory
                File.Copy(Path.Combine(Application.StartupPath, "Data\\Schemas\\SolrodorConfig01.xsd"),
                        Path.Combine(Info.LogFileDir, "SolrodorConfig01.xsd"), true);

                // From here on, exceptions that no code catches are logged and shown by
                // CurrentDomain_UnhandledException.
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

                // Visual styles and the text rendering default have to be set before any window is
                // created; SetCompatibleTextRenderingDefault throws once a window exists.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                SkinManager.EnableFormSkins();
                UserLookAndFeel.Default.SkinName = Globals.SkinName;

                // The DevExpress localizers are replaced before any form is built, so editors,
                // grids and bars take their strings from the custom classes.
                DevExpress.XtraEditors.Controls.Localizer.Active = new CustomDevExpressLocalizer();
                DevExpress.XtraGrid.Localization.GridLocalizer.Active = new CustomGridLocalizer();
                DevExpress.XtraBars.Localization.BarLocalizer.Active = new CustomBarLocalizer();
                ItemRegistrationHelper.RegisterCustomItems();

                try
                {
                    // ParseCommandLine stores the parser in Globals, and HandleCommandLineOptions
                    // reads it from there, so the two calls must stay in this order. If either
                    // throws, the error is logged and startup goes on with the defaults: one
                    // instance only, splash shown, and culture as far as it was set.
                    ParseCommandLine();
                    HandleCommandLineOptions();
                }
                catch (Exception ex)
                {
                    Logger.SLogByLine(TraceLevel.Error, "exception during command line parsing" + ex.Message);
                }


                // Disposing the helper at the end of this block, after the main window has closed,
                // lets the next instance get the mutex.
                using (SingleInstanceMutexHelper mutex = new SingleInstanceMutexHelper(AllowMultipleInstances))
                {
                    try
                    {
                        // A second instance hides the splash, shows an error and returns; the
                        // using blocks still dispose the mutex helper and the trace scope.
                        if (!mutex.GotMutex)
                        {
                            // There is another instance alreay running, show a warning ...
                            SplashForm.HideSplash(true);
                            XtraMessageBox.Show(Resources.Program.OnlyOneInstanceAllowed_Caption, Resources.Program.OnlyOneInstanceAllowed_Caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        if (!NoSplash)
                            SplashForm.ShowSplash();

                        // The user setting picks the DLL name: true takes
                        // DeviceSourceHardwareDllName and false takes DeviceSourceSoftwareDllName.
                        // The name is joined to Application.StartupPath, so the DLL has to sit
                        // next to the executable.
                        bool useHardware = Settings.Default.DeviceSourceIsHardware;
                        string dllname = useHardware ? Settings.Default.DeviceSourceHardwareDllName : Settings.Default.DeviceSourceSoftwareDllName;
                        string devicedll = System.IO.Path.Combine(Application.StartupPath, dllname);
                        // The device DLL is connected before MainForm is constructed.
                        DeviceReader.ConnectDLL(devicedll);
                        mainForm = new MainForm();
                        // Application.Run blocks until the main form closes; everything after it
                        // is the shutdown sequence.
                        Application.Run(mainForm);
                        mainForm = null;

                        // Command logging is stopped only if it is running, and the device reader
                        // is disposed last.
                        if (CommandLogging.Instance.IsRunning)
                        {
                            CommandLogging.Instance.StopCommandLogging();
                        }
                        DeviceReader.Instance.Dispose();
                    }
                    catch (MappingFileChecksumErrorException mappingfilechecksumerr)
                    {
                        // Each help-box branch calls Init with a null owner before Show and hides
                        // the splash first, so the message is not covered by it. The more specific
                        // mapping-file exceptions have to stay above the general Exception catch.
                        HelpMessageBoxWrapper.Init(null);
                        Logger.SLogByLine(TraceLevel.Error, mappingfilechecksumerr, "MappingFileChecksumErrorException caught");
                        SplashForm.HideSplash();
                        HelpMessageBoxWrapper.Show(Resources.Program.MappingFileChecksumErrorCaption,
                                                    Resources.Program.MappingFileChecksumError, "MappingFileChecksumErrorHelpId");
                        DeviceReader.Instance.Dispose();
                    }
                    catch (MappingFileLoadErrorException mappingfileloaderr)
                    {
                        HelpMessageBoxWrapper.Init(null);
                        Logger.SLogByLine(TraceLevel.Error, mappingfileloaderr, "MappingFileLoadErrorException caught");
                        SplashForm.HideSplash();
                        HelpMessageBoxWrapper.Show(Resources.Program.MappingFileLoadErrorCaption,
                                                    Resources.Program.MappingFileLoadError, "MappingFileLoadErrorHelpId");
                        DeviceReader.Instance.Dispose();
                    }
                    catch (System.ComponentModel.Win32Exception win32exc)
                    {
                        Logger.SLogByLine(TraceLevel.Error, win32exc, "Win32Exception caught");
                        SplashForm.HideSplash();
                        // The Win32 branch uses a plain MessageBox without the help wrapper; the
                        // exception text is placed on a new line inside the formatted message.
                        MessageBox.Show(null,
                            String.Format(Resources.Program.Win32ExceptionCaught_Text, Environment.NewLine + win32exc),
                            Resources.Program.Win32ExceptionCaught_Caption);
                    }
                    catch (Exception ex)
                    {
                        HelpMessageBoxWrapper.Init(null);
                        Logger.SLogByLine(TraceLevel.Error, ex, "Exception caught");
                        SplashForm.HideSplash();
                        HelpMessageBoxWrapper.Show(Resources.Program.InitializeOrRuntimeErrorCaption, Resources.Program.InitializeOrRuntimeError,
                                                   "InitializeOrRuntimeErrorCaptionHelpId");
                        DeviceReader.Instance.Dispose();
                    }
                }
            }
            // Reached after a normal shutdown and after any exception caught above, once the trace
            // log scope has been disposed.
            Logger.Close();
        }


        /// <summary>
        /// Rebuilds Logger's listener list from the settings: it is cleared first, then the trace,
        /// file and error-file listeners are added only where their settings allow. The trace
        /// listener is also added whenever a debugger is attached. Any exception is shown in a
        /// plain MessageBox and startup goes on, so logging may be only partly set up.
        /// </summary>
        static void InitializeLogging()
        {
            try
            {

                Info.EnableHardwareDllLogging = Settings.Default.EnableHardwareDllLogging;

                Logger.TraceLevelToLog = Settings.Default.TraceLevel;

                Logger.Listeners.Clear();
                if (Settings.Default.CreateTraceOutput || Debugger.IsAttached)
                {
                    Logger.Listeners.Add(new TraceLogListener());
                }

                if (Settings.Default.CreateLogfile)
                {
                    ILogListener fileListener = new FileLogListener(LogfilePath, false);
                    Logger.Listeners.Add(fileListener);
                    LogfilePath = fileListener.LogFilePath;
                }

                if (Settings.Default.CreateErrorLogfile)
                {
                    ILogListener errorFileListener = new ErrorFileLogListener(ErrorLogfilePath, 1000u);
                    Logger.Listeners.Add(errorFileListener);
                    ErrorLogfilePath = errorFileListener.LogFilePath;
                }

                Logger.SLogByLine(TraceLevel.Info, "DaliControl is started {0}",
                                               DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Sets the UI culture to the neutral language and the formatting culture to a specific
        /// region, on both the thread and the Application. For example, "de" gives a UI culture of
        /// de and de-DE for formatting. For any other name, bSetDefault true switches to af and
        /// af-ZA, while false leaves the cultures unchanged.
        /// </summary>
        private static void SetCurrentCulture(String culture, Boolean bSetDefault)
        {
            // In case of setting a culture, we should set all relevant CurrentCultures
            switch (culture)
            {
                case "de":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(culture + "-DE");
                    Application.CurrentCulture = new CultureInfo(culture + "-DE");
                    break;
                case "en":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(culture + "-US");
                    Application.CurrentCulture = new CultureInfo(culture + "-US");
                    break;
                default:
                    if (bSetDefault)
                    {
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("af");
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("af-ZA");
                        Application.CurrentCulture = new CultureInfo("af-ZA");
                    }
                    break;
            }
        }

        /// <summary>
        /// Registers the five options the program knows. A CommandLineParseError is logged instead
        /// of thrown, and the parser is stored in Globals either way, so later HasValue checks
        /// still run against it.
        /// </summary>
        static void ParseCommandLine()
        {
            CommandLineOptionParser parser = new CommandLineOptionParser();
            parser.AddOption(new CommandLineOption("lang", CommandLineOptionType.String));
            parser.AddOption(new CommandLineOption("nosplash", CommandLineOptionType.Bool));
            parser.AddOption(new CommandLineOption("CommandLogging", CommandLineOptionType.String));
            parser.AddOption(new CommandLineOption("ShowInvisibleItems", CommandLineOptionType.Bool));
            parser.AddOption(new CommandLineOption("AllowMultipleInstances", CommandLineOptionType.Bool));

            try
            {
                parser.Parse();
            }
            catch (CommandLineParseError ex)
            {
                Logger.SLogByLine(TraceLevel.Error, ex, ex.Message);
            }

            Globals.CommandLineOptionParser = parser;
        }

        public static String CommandLoggingPathFraomCommandLine { get { return _commandLoggingPathFraomCommandLine; } }

        public static bool AllowMultipleInstances { get { return _allowMultipleInstances; } }

        public static bool NoSplash { get { return _noSplash; } }

        /// <summary>
        /// Turns the parsed options into program state. ShowInvisibleItems only has to be present;
        /// its value is not read. A lang value starting with "xx" in any case leaves the culture
        /// alone, and any other value goes to SetCurrentCulture with bSetDefault true, so "fr" ends
        /// up as af and af-ZA. With no lang option, a German system culture stays German; otherwise
        /// FallbackLanguage is applied with bSetDefault false. With the default "en", that gives
        /// en-US formatting. A missing nosplash option counts as false.
        /// </summary>
        private static bool HandleCommandLineOptions()
        {
            bool noSplash;
            if (Globals.CommandLineOptionParser["ShowInvisibleItems"].HasValue)
            {
                CoreGlobals.ShowInvisibleItems = true;
            }

            if (Globals.CommandLineOptionParser["lang"].HasValue)
            {
                string lang = (string)Globals.CommandLineOptionParser["lang"].Value;
                if (!lang.StartsWith("xx", StringComparison.InvariantCultureIgnoreCase))
                {
                    try
                    {
                        SetCurrentCulture((string)Globals.CommandLineOptionParser["lang"].Value, true);
                    }
                    catch (ArgumentException ex)
                    {
                        Logger.SLogByLine(TraceLevel.Error, ex, "unexpected culture {0}", lang);
                    }
                }
            }
            else
            {
                if (Thread.CurrentThread.CurrentCulture.Name.StartsWith("de"))
                    SetCurrentCulture("de", false);
                else
                    SetCurrentCulture(Settings.Default.FallbackLanguage, false);
            }

            if (Globals.CommandLineOptionParser["CommandLogging"].HasValue)
            {
                _commandLoggingPathFraomCommandLine = (string)Globals.CommandLineOptionParser["CommandLogging"].Value;
            }

            if (Globals.CommandLineOptionParser["AllowMultipleInstances"].HasValue)
            {
                _allowMultipleInstances = (bool)Globals.CommandLineOptionParser["AllowMultipleInstances"].Value;
            }
            noSplash = Globals.CommandLineOptionParser["nosplash"].HasValue ? (bool)Globals.CommandLineOptionParser["nosplash"].Value : false;
            _noSplash = noSplash;
            return noSplash;
        }

        /// <summary>
        /// Registers the provider and then assigns it to every settings property. Reload throws
        /// away any values already cached, so the next read of Settings.Default goes through the
        /// new provider.
        /// </summary>
        private static void InstallCustomSettingsProvider()
        {
            ObviLinSettingsProvider customsettings = new ObviLinSettingsProvider();
            Settings.Default.Providers.Add(customsettings);
            foreach (SettingsProperty prop in Settings.Default.Properties)
            {
                prop.Provider = customsettings;
            }
            Settings.Default.Reload();
        }

        /// <summary>
        /// Assigned by InitializeLogging with the path the file listener reports.
        /// </summary>
        public static String LogfilePath
        {
            set { _logFilePath = value; }
            get { return _logFilePath; }
        }

        public static String ErrorLogfilePath
        {
            set { _errorLogFilePath = value; }
            get { return _errorLogFilePath; }
        }
    }
}
