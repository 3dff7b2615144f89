/*
 * Holds application-wide settings in static fields and builds temp folder paths under the user's
 * temp directory. Each folder is created on demand when its path is read. DeviceReader reads the
 * hardware logging switch and the log folder when it connects to a driver.
 */
using System.IO;
using System;
using DaliControl.Core.Project;

namespace DaliControl.Core.Util {
    static public class Info {
        static Info() {
        }

        private static ProjectType _defaultProjectType;
        /// <summary>
        /// The default project definition that the application loads initially.
        /// </summary>
        public static ProjectType DefaultProjectType {
            get { return _defaultProjectType; }
            set { _defaultProjectType = value; }
        }

        /// <summary>
        /// Application temp path for project data.
        /// </summary>
        public static string AppTempPath {
            get {
                // Every read checks for the folder and creates it if needed, so callers can use
                // the path at once.
                string appTempPath = Path.Combine(Path.GetTempPath(), "ObviLin");
                DirectoryInfo appTempDir = new DirectoryInfo(appTempPath);
                if(!appTempDir.Exists) {
                    appTempDir.Create();
                }
                return appTempPath;
            }
        }

        /// <summary>
        /// Image temp path used for image data for downloading. This is structured to the temporary project
        /// folder.
        /// </summary>
        public static string ImageTempPath {
            get {
                // Reading this also creates the application temp folder through AppTempPath.
                string imageTempPath = Path.Combine(AppTempPath, "Images");
                DirectoryInfo imageTempDir = new DirectoryInfo(imageTempPath);
                if(!imageTempDir.Exists) {
                    imageTempDir.Create();
                }
                return imageTempPath;
            }
        }

        /// <summary>
        /// Directory used to logging.
        /// </summary>
        public static string LogFileDir {
            get {
                // The nested path lies inside the same folder as AppTempPath, and
                // DirectoryInfo.Create also creates any missing parent.
                string logFileDir = Path.Combine(Path.GetTempPath(), @"ObviLin\Logging");
                DirectoryInfo dir = new DirectoryInfo(logFileDir);
                if(!dir.Exists) {
                    dir.Create();
                }
                return logFileDir;
            }
        }
        /// <summary>
        /// DeviceReader reads this only when it connects, so a change takes effect on the next
        /// connection.
        /// </summary>
        private static bool _enableHardwareDllLogging = false;
        /// <summary>
        /// Enables logging of the dali hardware dll.
        /// </summary>
        public static bool EnableHardwareDllLogging {
            get { return _enableHardwareDllLogging; }
            set { _enableHardwareDllLogging = value; }
        }

        /// <summary>
        /// The four-digit year comes first and every field is zero-padded in 24-hour time, so the
        /// names sort in time order as plain text.
        /// </summary>
        private static string DateTimeToDateTimePrefix(DateTime date) {
            // Bug 23006: windows sort does not evaluate time on names not separated by blank
            return date.ToString("yyyy_MM_dd-HH_mm_ss");
        }
        /// <summary>
        /// Built from the local clock on every read, so two reads can differ.
        /// </summary>
        public static string DateTimePrefix {
            get {
                return DateTimeToDateTimePrefix(DateTime.Now);
            }
        }
    }
}
