/*
 * Small static helpers: an id lookup that tolerates null for two id interfaces, string-to-enum
 * parsing, a shared run of tab characters and a buffered stream copy.
 */
using System;
using System.IO;
using DaliControl.Core.Interfaces;

namespace DaliControl.Core.Util
{
    /// <summary>
    /// Collection of useful functions.
    /// </summary>
    public class Tools
    {
        /// <summary>
        /// Returns Id or empty string, in case entity is null.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static String GetId(IId entity)
        {
            // Maps a null entity to the empty string, so the result cannot tell a null entity from
            // one whose Id is empty.
            return entity != null ? entity.Id : String.Empty;
        }

        /// <summary>
        /// Returns Id or empty string, in case entity is null.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static string GetId(XmlLibraryMappingFunctions.IIdRo entity)
        {
            return entity != null ? entity.Id : String.Empty;
        }

        /// <summary>
        /// Returns an Enum value from its string representation.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="s"></param>
        /// <returns></returns>
        public static T GetEnum<T>(String s)
        {
            // Enum.Parse is case-sensitive here and throws ArgumentException for an unknown name
            // or a T that is not an enum. It also accepts numeric strings and comma-separated flag
            // names.
            return (T)Enum.Parse(typeof(T), s);
        }

        /// <summary>
        /// A string of 49 tab characters. As a public static field without readonly, any code can
        /// replace it.
        /// </summary>
        public static string Prefix =
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t" +
            "\t";

        public static void CopyStream(Stream source, Stream target)
        {
            // Copies from the source's current position until Read returns 0, in chunks of at most
            // 4096 bytes. A 10000-byte source takes at least three reads: 4096, 4096 and 1808
            // bytes. Neither stream is flushed, rewound or closed.
            byte[] buffer = new byte[4096];
            int bytesRead = 0;
            while ((bytesRead = source.Read(buffer, 0, 4096)) > 0)
            {
                target.Write(buffer, 0, bytesRead);
            }
        }
    }
}
