/*
 * Archives the files of a log directory into its subdirectory OldFilesDirectory and then empties
 * the directory. ClearDirectory first makes sure both directories exist, then deletes whatever the
 * archive already holds, then copies each top-level file across and deletes the source. Every
 * failure is reported through Logger.SLogByLine rather than thrown, so a caller never sees an
 * exception and can be left with a partly cleared directory. Only files directly in the directory
 * are touched; subdirectories, including the archive itself, stay in place.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Log
{
    [DebuggerStepThrough]
    public class ClearLogfileDirectory
    {
        /// <summary>
        /// Name of the archive subdirectory, relative to the directory being cleared; it is static
        /// with no setter, so every instance uses the same name.
        /// </summary>
        private static string _oldFilesDirectory = "OldLogfiles";

        public static string OldFilesDirectory
        {
            get { return _oldFilesDirectory; }
        }

        public void ClearDirectory(string dirPath)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(dirPath);
                if (!dir.Exists)
                {
                    dir.Create();
                }

                DirectoryInfo oldDir = new DirectoryInfo(Path.Combine(dirPath,OldFilesDirectory));
                if (!oldDir.Exists) 
                {
                    oldDir.Create();
                }

                // The archive is emptied before copying, so after a call it holds only this run's
                // files, and files archived by an earlier call are gone.
                DeleteAllFiles(oldDir.FullName);
                CopyAndDeleteFiles(dirPath, oldDir.FullName);
            }
            catch (Exception ex)
            {
                Logger.SLogByLine(TraceLevel.Error, @"Log\ClearLogfileDirectory.cs", 44, "", ex, "Exception caught in ClearDirectory");
            }
        }

        private void CopyAndDeleteFiles(string sourcePath, string targetPath)
        {
            DirectoryInfo dir = new DirectoryInfo(sourcePath);
            foreach (FileInfo fileInfo in dir.GetFiles())
            {
                try
                {
                    // Overwrite is true, so a file of the same name in the archive is replaced
                    // instead of failing the copy.
                    File.Copy(fileInfo.FullName, Path.Combine(targetPath, fileInfo.Name), true);
                    try
                    {
                        // A read-only file would fail Delete, so the flag is cleared first; the
                        // copy already exists here, so a failed delete leaves the file in both
                        // places.
                        fileInfo.IsReadOnly = false;
                        fileInfo.Delete();
                    }
                    catch (IOException ex)
                    {
                        // An IOException, such as a file still open elsewhere, is logged only at
                        // Info level, while any other delete failure is logged as an Error.
                        Logger.SLogByLine(TraceLevel.Info, @"Log\ClearLogfileDirectory.cs", 64, "ClearLogfileDirectory", ex, "unable to delete file {0}", fileInfo.FullName);
                    }
                    catch (Exception ex)
                    {
                        Logger.SLogByLine(TraceLevel.Error, @"Log\ClearLogfileDirectory.cs", 68, "ClearLogfileDirectory", ex, "unable to delete file {0}", fileInfo.FullName);
                    }
                }
                catch (Exception ex)
                {
                    Logger.SLogByLine(TraceLevel.Error, @"Log\ClearLogfileDirectory.cs", 73, "ClearLogfileDirectory", ex, "unable to copy file {0}", fileInfo.FullName);
                }
            }
        }

        private void DeleteAllFiles(string path)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(path);
                // A single failing delete leaves the loop through the catch below, so the
                // remaining files in the archive stay where they are.
                foreach (FileInfo fileInfo in dir.GetFiles())
                {
                    fileInfo.Delete();
                }
            }
            catch (Exception ex)
            {
                Logger.SLogByLine(TraceLevel.Error, @"Log\ClearLogfileDirectory.cs", 90, "ClearLogfileDirectory", ex, "unable to delete file");
            }
        }
    }
}
