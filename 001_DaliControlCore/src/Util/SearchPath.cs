/*
 * The folder the program's data files (mappings, schemas, symbols) are looked up in. The program sets
 * it from its settings at start; until then it is the Data folder beside the running assembly.
 */
using System;
using System.IO;

namespace DaliControl.Core.Util
{
    public static class SearchPath
    {
        private static string _dataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");

        public static string DataDir
        {
            get { return _dataDir; }
            set { _dataDir = value; }
        }

        /// <summary>
        /// The path of a data file or folder given relative to DataDir.
        /// </summary>
        public static string Resolve(string relPath)
        {
            return Path.GetFullPath(Path.Combine(DataDir, relPath));
        }
    }
}
