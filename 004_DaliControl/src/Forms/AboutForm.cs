/*
 * Shows the version of the started program and offers buttons to open the error log, the main log
 * or the log folder, and to gather support data into one zip. The collect action first deletes any
 * earlier zip in the application temp path. It then writes a repository dump, a
 * machine-information text and a copy of the current project into the log folder, and flushes the
 * loggers. Finally it packs every file of the log folder and its old-files subfolder into a
 * package, adding a text part that lists each packed path and each copy error. One shared form is
 * created lazily through Instance.
 */
#pragma warning disable 1591

using System;
using System.Windows.Forms;
using System.Reflection;
using Log;
using System.Diagnostics;
using System.IO;
using DaliControl.Core.Util;
using DaliControl.Core.Project;
using System.IO.Packaging;
using System.Text;
using DaliControl.Resources.Forms;

namespace DaliControl.Forms
{
    public partial class AboutForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Backing field for Instance; null until the first read, then the one form that every
        /// later read returns.
        /// </summary>
        private static AboutForm instance;

        public AboutForm()
        {
            InitializeComponent();
            this.labelControlVersion.Text = string.Empty;
            labelControlDevelopmentBuild.Visible = false;

            // The entry assembly is the started executable, so its four-part version is shown, for
            // example 2.3.0.14.
            Assembly ass = Assembly.GetEntryAssembly();
            this.labelControlVersion.Text = ass.GetName().Version.ToString();
            labelControlDevelopmentBuild.Visible = false;
        }

        /// <summary>
        /// Creates the form on the first read only; no lock is taken, so it is read from the UI
        /// thread.
        /// </summary>
        public static AboutForm Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AboutForm();
                }
                return instance;
            }
        }


        /// <summary>
        /// Each log button is visible only if its file exists at the moment Load fires.
        /// </summary>
        private void AboutForm_Load(object sender, EventArgs e)
        {
            var fi = new FileInfo(Program.ErrorLogfilePath);
            this._btnViewErrorLog.Visible = fi.Exists;

            var fi2 = new FileInfo(Program.LogfilePath);
            this._btnViewLog.Visible = fi2.Exists;
        }

        private void _btnViewErrorLog_Click(object sender, EventArgs e)
        {
            // Starting a file path opens the file with the program the shell associates with its
            // extension.
            Process.Start(Program.ErrorLogfilePath);
        }

        private void _btnViewLog_Click(object sender, EventArgs e)
        {
            // Buffered log output is written out first so the opened file holds the latest
            // entries.
            Logger.Flush();
            Process.Start(Program.LogfilePath);
        }

        private void _btnOpenLogfileDirectory_Click(object sender, EventArgs e)
        {
            // Starting a directory path opens it in the shell's file browser.
            Process.Start(Info.LogFileDir);
        }

        private void _btnCollectLogInfoToZip_Click(object sender, EventArgs e)
        {
            try
            {
                var outputZipFullyQualifiedPath = Path.Combine(Info.AppTempPath, "ObviLinLogInfo.zip");
                // If the old zip can't be deleted, for example because another program holds it
                // open, the error is logged, a help box is shown and the method returns before any
                // file is written.
                try
                {
                    var fi = new FileInfo(outputZipFullyQualifiedPath);
                    if (fi.Exists)
                    {
                        fi.Delete();
                    }
                }
                catch (Exception)
                { 
                    Logger.SLogByLine(TraceLevel.Error, "unable to delete {0}", outputZipFullyQualifiedPath);
                    // The ?? supplies a format string when the resource yields null; {0} receives
                    // the zip path.
                    var s = string.Format(DaliControl.Resources.Forms.AboutForm.UnableToDeleteZipFile ?? "no text", outputZipFullyQualifiedPath);
                    HelpMessageBox.HelpMessageBoxWrapper.Show(DaliControl.Resources.Forms.AboutForm.UnableToDeleteZipFile_Caption, s, "UnableToDeleteLogZipFile");
                    return;
                }

                // The dump goes into the log folder so the later folder sweep packs it with the
                // logs; CreateText truncates, so each run overwrites it.
                var fileRepDump = Path.Combine(Info.LogFileDir, "ReposotoryDump.txt");
                using (var writerRepDump = File.CreateText(fileRepDump))
                {
                    writerRepDump.Write(Project.Instance.DumpRepositories());
                }

                var fileMachineInfo = Path.Combine(Info.LogFileDir, "MachineInfo.txt");
                using (var writerInfo = File.CreateText(fileMachineInfo))
                {
                    writerInfo.WriteLine(String.Format("SystemDirectory {0}", Environment.SystemDirectory));
                    writerInfo.WriteLine(String.Format("UserInteractive {0}", Environment.UserInteractive));
                    writerInfo.WriteLine(String.Format("UserName {0}", Environment.UserName));
                    writerInfo.WriteLine(String.Format("CommandLine {0}", Environment.CommandLine));
                    writerInfo.WriteLine(String.Format("CurrentDirectory {0}", Environment.CurrentDirectory));
                    writerInfo.WriteLine(String.Format("WorkingSet {0}", Environment.WorkingSet));
                    writerInfo.WriteLine(String.Format("MachineName {0}", Environment.MachineName));
                    writerInfo.WriteLine(String.Format("OSVersion {0}", Environment.OSVersion));
                    writerInfo.WriteLine(String.Format("ProcessorCount {0}", Environment.ProcessorCount));
                    writerInfo.WriteLine(String.Format("CLR Version {0}", Environment.Version));
                    writerInfo.WriteLine(String.Format("CurrentCulture {0}", System.Threading.Thread.CurrentThread.CurrentCulture));
                    writerInfo.WriteLine(String.Format("CurrentUICulture {0}", System.Threading.Thread.CurrentThread.CurrentUICulture));
                    // Expects this assembly to declare a file-version attribute; without one,
                    // index 0 throws and the outer handler logs and rethrows.
                    var fileVersionAttr = (AssemblyFileVersionAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), true)[0];
                    writerInfo.WriteLine("FileVersion: " + fileVersionAttr.Version);
                }

                // The project is saved beside the logs under the name Project with the project
                // extension, so the sweep packs it too.
                var projectFullyQualified = Path.Combine(Info.LogFileDir, string.Format("Project.{0}", Globals.ProjectFileExtension));
                Project.Instance.Save(projectFullyQualified, false);
                
                // Both logging paths are flushed and the method then waits one second before the
                // files are read.
                Logger.Flush();
                Trace.Flush();
                System.Threading.Thread.Sleep(1000);

                // FileMode.Create starts a new package; every packed file becomes one part.
                using (var package = Package.Open(outputZipFullyQualifiedPath, FileMode.Create, FileAccess.ReadWrite))
                {
                    StringBuilder sb = new StringBuilder();

                    // GetFiles is not recursive, so files of the old-files subfolder are packed
                    // only by the second call, under a prefix of the same name, which keeps their
                    // part names apart from the top-level ones.
                    ZipLogfilesOfDirectory(sb, package, Info.LogFileDir, "");
                    ZipLogfilesOfDirectory(sb, package, Path.Combine(Info.LogFileDir, Log.ClearLogfileDirectory.OldFilesDirectory), Log.ClearLogfileDirectory.OldFilesDirectory);

                    // This part is written last so it lists every file that was attempted,
                    // failures included.
                    var partLog = package.CreatePart(PackUriHelper.CreatePartUri(new Uri("ZippingLog.txt", UriKind.Relative)), "text/plain", CompressionOption.Normal);
                    var bytesLog = System.Text.Encoding.UTF8.GetBytes(sb.ToString());
                    partLog.GetStream().Write(bytesLog, 0, bytesLog.Length);
                }

                LogFileMessageForm lfmf = new LogFileMessageForm(outputZipFullyQualifiedPath);
                lfmf.ShowDialog();
            }
            catch (Exception ex)
            {
                // Any failure is logged and then rethrown to the caller.
                Logger.SLogByLine(TraceLevel.Error, ex, "exception in _btnCollectLogInfoToZip_Click");
                throw;
            }
        }

        /// <summary>
        /// Adds each top-level file of dirPath as a plain-text part named from subDirForZip and the
        /// file name; an empty prefix places the part at the package root. Each full path is
        /// appended to sb, and a missing folder adds nothing.
        /// </summary>
        private void ZipLogfilesOfDirectory(StringBuilder sb, Package package, string dirPath, string subDirForZip)
        {
            DirectoryInfo di = new DirectoryInfo(dirPath);
            if (di.Exists)
            {
                var files = di.GetFiles();
                foreach (var fileInfo in files)
                {
                    sb.AppendLine(fileInfo.FullName);
                    var uri = new Uri(Path.Combine(subDirForZip, fileInfo.Name), UriKind.Relative);
                    // The part exists before the copy, so a failed copy still leaves the part in
                    // the package; the error text goes to sb and the loop moves on to the next
                    // file.
                    var part = package.CreatePart(PackUriHelper.CreatePartUri(uri), "text/plain", CompressionOption.Normal);
                    try
                    {
                        // FileShare.ReadWrite lets a file be read while a logger still holds it
                        // open for writing.
                        using (var source = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            Tools.CopyStream(source, part.GetStream());
                        }
                    }
                    catch (Exception ex)
                    {
                        sb.AppendLine("error zipping file " + fileInfo.FullName + Environment.NewLine + ex.ToString());
                        Logger.SLogByLine(TraceLevel.Error, ex, "exception in _btnCollectLogInfoToZip_Click CopyStream");
                    }
                }
            }
        }
    }
}
