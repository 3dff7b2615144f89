/*
 * Packs and unpacks archives using System.IO.Packaging, with a temporary directory as the working
 * area. Extract writes every package part as a file in that directory and records its name in
 * Files. Compress does the reverse and reads each listed file from the directory into a new
 * package. AddFileName registers a file before Compress, GetUnzippedFileName maps a name from
 * Files to its path, and CleanUp deletes the listed files. All file paths are the temp directory
 * joined with the name, so every step depends on the same directory still existing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Packaging;
using Log;
using System.Diagnostics;

namespace DaliControl.Core.Util
{
    /// <summary>
    /// Handling of zip files
    /// </summary>
    public class ZipFile
    {
        /// <summary>
        /// Fixed at construction. Every path the class reads or writes lies under it.
        /// </summary>
        readonly string _tempDir;
        string _zipFile;
        /// <summary>
        /// Shared list of the relative file names. Extract replaces its contents, AddFileName
        /// appends to it, and Compress and CleanUp walk it.
        /// </summary>
        readonly List<string> _lFiles;

        /// <summary>
        /// temporary directory for files handling
        /// </summary>
        public string TempDir
        {
            get { return _tempDir; }
        }

        /// <summary>
        /// list of files
        /// </summary>
        public List<string> Files
        {
            get { return _lFiles; }
        }


        /// <summary>
        /// constructor
        /// </summary>
        public ZipFile() : this(Info.AppTempPath)
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="tempDir">temporary directory for handling files</param>
        public ZipFile(string tempDir) : this(tempDir, true)
        {    
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="tempDir">temporary directory for handling files</param>
        /// <param name="bCreateTempDir">do create temporary directory if not existing, set false for checking via exception</param>

        public ZipFile(string tempDir, bool bCreateTempDir)
        {
            // If the directory is missing and bCreateTempDir is false, nothing is thrown here. The
            // DirectoryNotFoundException comes later from Extract, Compress or CleanUp.
            if (!Directory.Exists(tempDir))
            {
                if (bCreateTempDir)
                {
                    try
                    {
                        Directory.CreateDirectory(tempDir);
                    }
                    catch (Exception e)
                    {
                        // Logs the reason and rethrows the original exception, so the caller still
                        // sees the real cause of the failure.
                        Logger.SLogByLine(TraceLevel.Error, e, "Directory creation not allowed", tempDir);
                        throw;
                    }
                    Logger.SLogByLine(TraceLevel.Info, "Directory created", tempDir);
                }
            }
            _tempDir = tempDir;
            _lFiles = new List<string>();
        }

        /// <summary>
        /// Extract files from archive
        /// </summary>
        /// <param name="zipFile"></param>
        public void Extract(string zipFile)
        {
            // directory to open
            
            if (!Directory.Exists(_tempDir))
            {
                Logger.SLogByLine(TraceLevel.Error, "unable to open {0}", _tempDir);
                throw new DirectoryNotFoundException("Directory not found: " + _tempDir);
            }

            // zip file to open
            if (!File.Exists(zipFile))
            {
                Logger.SLogByLine(TraceLevel.Error, "unable to open {0}", zipFile);
                throw new FileNotFoundException("File not found", zipFile);
            }

            _zipFile = zipFile;
            // Names from an earlier Extract or from AddFileName are dropped, so Files lists only
            // the parts of this archive afterwards.
            _lFiles.Clear();

            // Open an existing zip file for reading
            using (Package package = Package.Open(_zipFile, FileMode.Open, FileAccess.Read))
            {
                
                // Take apart the package and store the parts stored in it.
                try
                {
                    foreach (PackagePart part in package.GetParts())
                    {
                        Uri uri = part.Uri;
                        // Part URIs start with a slash; removing the first character turns
                        // "/project.xml" into "project.xml", the relative name used with FullPath.
                        string source = uri.ToString().Remove(0, 1);
                        _lFiles.Add(source);

                        // FileMode.Create overwrites a file of the same name left in the temp
                        // directory.
                        Directory.CreateDirectory(Path.GetDirectoryName(FullPath(source)));
                        using ( var target = new FileStream(FullPath(source), FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                        {
                            Tools.CopyStream(part.GetStream(), target);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Logs the original error, deletes the extracted files and then tries a
                    // non-recursive delete of the temp directory, and throws a general exception
                    // that carries only the archive path.
                    Logger.SLogByLine(TraceLevel.Error, e, "Corrupt zip file {0}", zipFile);
                    try
                    {
                        CleanUp(true);
                    }
                    catch (Exception)
                    {
                    }
                    throw new Exception("Corrupt zip file: " + _zipFile);
                }
            }
        }

        /// <summary>
        /// Archive files into given zip archive
        /// </summary>
        /// <param name="zipFileName"></param>
        public void Compress(string zipFileName)
        {
            // directory to open
            
            if (!Directory.Exists(_tempDir))
            {
                Logger.SLogByLine(TraceLevel.Error, "unable to open {0}", _tempDir);
                throw new DirectoryNotFoundException("Directory not found: " + _tempDir);
            }

            // Open an new zip file for reading/writing
            Package package = Package.Open(zipFileName, FileMode.Create, FileAccess.ReadWrite);

            // Add one parts for each file
            try
            {
                foreach (string file in _lFiles)
                {
                    // Each relative name becomes a part URI, so "project.xml" is stored as
                    // "/project.xml", which Extract strips back to the same name. Every part gets the
                    // content type "text/plain".
                    Uri part = new Uri(file, UriKind.Relative);
                    PackagePart mypackagepart = package.CreatePart(PackUriHelper.CreatePartUri(part), "text/plain", CompressionOption.Normal);
                    using (FileStream myfile = new FileStream(FullPath(file), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        Tools.CopyStream(myfile, mypackagepart.GetStream());
                    }
                }
            }
            catch
            {
                package.Close();
                File.Delete(zipFileName);
                throw;
            }

            // Close the package
            package.Close();
        }

        /// <summary>
        ///  Add a new file to archive
        /// </summary>
        /// <param name="fileName"></param>
        public void AddFileName(string fileName)
        {
            // Duplicate names are ignored, so each file is written to the package only once. The
            // file must exist in the temp directory by the time Compress runs.
            if (!_lFiles.Contains(fileName))
            {
                _lFiles.Add(fileName);
            }

        }

        /// <summary>
        /// get full path of file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>full path</returns>
        public string GetUnzippedFileName(string fileName)
        {
            // Only names in Files resolve to a path. Any other name is logged and a
            // FileNotFoundException is thrown.
            if (_lFiles.Contains(fileName))
            {
                return FullPath(fileName);
            }
            Logger.SLogByLine(TraceLevel.Error, "file {0} non in archive", fileName);
            throw new FileNotFoundException();
        }
        
        /// <summary>
        /// clean up, do not delete directory
        /// </summary>
        public void CleanUp()
        {
            // Deletes the listed files but keeps the directory, so it can be used for the next
            // archive.
            CleanUp(false);
        }

        /// <summary>
        /// clean up, delete temporary directory only if flag is set
        /// </summary>
        /// <param name="bDeleteTempDir">delete temporary directory</param>
        public void CleanUp(bool bDeleteTempDir)
        {
            if (!Directory.Exists(_tempDir))
            {
                Logger.SLogByLine(TraceLevel.Error, "unable to open {0}", _tempDir);
                throw new DirectoryNotFoundException("Directory not found: " + _tempDir);
            }
            // Files is not cleared afterwards, so a later Compress would try to read the deleted
            // files. The first file that cannot be deleted stops the loop with an exception.
            foreach (string file in _lFiles)
            {
                try
                {
                    File.Delete(FullPath(file));
                    // Subfolders that Extract created are removed once they are empty.
                    for (string dir = Path.GetDirectoryName(file); !string.IsNullOrEmpty(dir) && !Directory.EnumerateFileSystemEntries(FullPath(dir)).Any(); dir = Path.GetDirectoryName(dir))
                        Directory.Delete(FullPath(dir));
                }
                catch (Exception e)
                {
                    Logger.SLogByLine(TraceLevel.Error, e, "unable to delete file {0}", FullPath(file));
                    throw new DirectoryNotFoundException("File cannot be deleted: " + FullPath(file));
                }
            }

            if (bDeleteTempDir)
            {
                
            // directory to delete
                try 
                {
                    // Runs only after every listed file is deleted. The delete is non-recursive,
                    // so it fails if the directory still holds other files.
                    Directory.Delete(_tempDir);
                }
                catch (Exception e)
                {
                    Logger.SLogByLine(TraceLevel.Error, e, "unable to delete directory {0}", _tempDir);
                    throw new DirectoryNotFoundException("Directory cannot be deleted: " + _tempDir);
                    
                }
            }
        }



        #region helper
        /// <summary>
        /// append unique number to name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        static string UniqueName(string name)
        {
            // Appends a new GUID straight after the name, with no separator.
            return name + Guid.NewGuid();
        }

        /// <summary>
        /// returns full path own path + file name
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        string FullPath(string fileName)
        {
            // Plain string join with the platform separator, so the name must be relative and must
            // not start with a separator.
            return _tempDir + Path.DirectorySeparatorChar + fileName;
        }
        #endregion
    }
}
