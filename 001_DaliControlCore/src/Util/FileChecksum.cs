/*
 * Verifies and writes a 32-bit checksum kept as a 20-character tag of the form
 * <!--H01(xxxxxxxx)--> at the very end of a file. CalculateChecksum runs a weighted multiplicative
 * hash in one of two modes. WriteChecksum hashes all bytes and then appends the tag.
 * FileWithChecksum hashes everything except the last 20 bytes. CheckFileChecksum reads the stored
 * tag through ReadChecksum, recomputes the hash and compares the two values.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Diagnostics;
using Log;

namespace DaliControl.Core.Util
{
    // options to be performed on the file
    public enum HashOptions
    {
        FileWithChecksum,    // we hash the file with the checksum (default)
        /// <summary>
        /// Opens the file read-write. The tag lands at the end because hashing leaves the stream
        /// position there.
        /// </summary>
        WriteChecksum, // calculates and writes checksum to file
    };

    public enum ErrorCode
    {
        NoError,
        FileNotFound,
        /// <summary>
        /// Returned when the last 20 bytes do not hold a well-formed lowercase tag.
        /// </summary>
        ChecksumNotFound,
        ChecksumError
    };
    public class Checksum
    {
        #region =============== class - GetChecksumHash ===============
        /// <summary>
        /// Check Checksum
        /// </summary>
        /// <param name="sFileName"></param>
        /// <returns></returns>
        public static ErrorCode CheckFileChecksum(string sFileName)
        {
            return CheckFileChecksumWithoutSkip(sFileName);
        }

        public static ErrorCode CheckFileChecksumWithoutSkip(string sFileName)        // check this file checksum bin-file 
        {
            if (!File.Exists(sFileName))
                return ErrorCode.FileNotFound;

            // stored checksum
            uint nStoredHash = 0;

            // The tag is read first, so a file without a tag is never hashed.
            if (!ReadChecksum(sFileName, out nStoredHash))
            {
                // checksum not found
                return ErrorCode.ChecksumNotFound;
            }

            uint nComputedHash = 0;
            // Leaves out the trailing 20 bytes, the tag itself, which matches the length the file
            // had when WriteChecksum hashed it.
            CalculateChecksum(sFileName, ref nComputedHash, HashOptions.FileWithChecksum);


            if (nStoredHash != nComputedHash)
                return ErrorCode.ChecksumError;

            return ErrorCode.NoError;

        }


        #endregion

        #region =============== class - ReadChecksum ===============
        // the checksum is located at the last 20 byte of the file
        public static bool ReadChecksum(string sFilePath, out uint nHash)
        {
            nHash = 0;

            try
            {
                using (FileStream finput = new FileStream(sFilePath, FileMode.Open, FileAccess.Read, FileShare.Read, 10000))
                {
                    // A file shorter than 20 bytes cannot hold a tag.
                    if (finput.Length < 20)
                        return false;
                    finput.Seek(-20, SeekOrigin.End);
                    StreamReader sr = new StreamReader(finput);

                    string str = sr.ReadToEnd();
                    string strChecksum = Regex.Match(str, @"<!--H01[(][01234567890abcdef]{8,8}[)]-->").Value;

                    // The pattern always matches exactly 20 characters, so this test only tells a
                    // match from an empty result. Only lowercase hex digits match, as written by
                    // CalculateChecksum.
                    if (strChecksum.Length == "<!--H01(012345af)-->".Length)
                    {
                        string strChecksumOnly = Regex.Match(strChecksum, @"[01234567890abcdef]{8,8}").Value;
                        // Convert.ToInt32 with base 16 reads the eight digits as a
                        // two's-complement value, and the cast back to uint restores the bit
                        // pattern; for example, 0000002a gives 42.
                        if (strChecksumOnly.Length == 8)
                        {
                            // convert the 8 hex digits to their numerical value
                            nHash = (UInt32)Convert.ToInt32(strChecksumOnly, 16);
                            return true;
                        }
                    }

                    sr.Close();
                    finput.Close();
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Util\FileChecksum.cs", 104, "FileChecksum", ex, "Unauthorized Access: {0}", ex.ToString());
                // Access errors and missing-file errors are logged and rethrown here.
                throw;
            }
            catch (FileNotFoundException ex)
            {

                Log.Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Util\FileChecksum.cs", 110, "FileChecksum", ex, "FileNotFound: {0}", ex.ToString());
                throw;
            }



            // Reached when the tail holds no valid tag.
            return false;
        }
        #endregion
        #region =============== class - CalculateChecksum  ===============

        // This function calculates checksum and optionally writes it to the end of file.
        public static void CalculateChecksum(string sFilePath, ref uint nHash, HashOptions eOption)
        {
            nHash = 0;     // initial checksum      

            FileAccess eMode = FileAccess.Read;
            if (eOption == HashOptions.WriteChecksum)
                eMode = FileAccess.ReadWrite;

            using (FileStream finput = new FileStream(sFilePath, FileMode.Open, eMode, FileShare.Read, 10000))
            {
                FileInfo fileinfo = new FileInfo(sFilePath);

                // we don't want to include the last 20 bytes if we already have a checksum in the file
                long lFileLength = fileinfo.Length;
                // With FileWithChecksum the trailing 20 bytes are excluded, and a file shorter
                // than that is rejected with an exception.
                if (eOption == HashOptions.FileWithChecksum)
                {
                    if (lFileLength < 20)
                        throw new Exception("invalid file size");
                    lFileLength -= 20;
                }

                BinaryReader br = new BinaryReader(finput);
                const int nBufferSize = 10000;
                Byte[] byBuffer = new Byte[nBufferSize];

                // Each byte is folded in as hash = hash * w + byte, and then w is multiplied by
                // 378551. The weight w starts at 63689, and all arithmetic wraps modulo 2^32. For
                // the bytes 1 and 2: the first gives hash = 1 and w = 63689 * 378551 mod 2^32, and
                // the second gives hash = 1 * w + 2.
                const UInt32 nBase = 63689;      // WS = weighting start
                const UInt32 nMultiplier = 378551;

                UInt32 uiChecksumHash = 0;       // Always Use 32 bit hash
                UInt32 uiWeightingStart = nBase;
                long ulTotalLength = 0;


                int iReadBuffer;

                // Read may return fewer bytes than requested, so the loop runs until lFileLength
                // bytes are counted. The inner condition stops mid-buffer, so the excluded tail is
                // never hashed.
                while (ulTotalLength < lFileLength)
                {
                    // read binary file with 10K buffer
                    iReadBuffer = br.Read(byBuffer, 0, nBufferSize);

                    // for all valid byte in read buffer
                    for (UInt32 nReadCount = 0; nReadCount < iReadBuffer && ulTotalLength < lFileLength; nReadCount++, ulTotalLength++)
                    {
                        uiChecksumHash = ((uiChecksumHash * uiWeightingStart) + byBuffer[nReadCount]);
                        uiWeightingStart *= nMultiplier;
                    }
                }

                // return hash
                nHash = uiChecksumHash &= 0x7fffffff;

                // optional writing to file
                if (eOption == HashOptions.WriteChecksum)
                {
                    // The hash has already been masked to 31 bits, so a stored value never exceeds
                    // 7fffffff. The x8 format pads it to eight lowercase hex digits, which makes
                    // the tag exactly 20 characters.
                    string strChecksum = string.Format(@"<!--H01({0:x8})-->", uiChecksumHash);

                    // A StreamWriter built on a stream uses UTF-8 without a byte order mark, so
                    // the ASCII tag adds exactly 20 bytes. Closing the writer also closes the file
                    // stream.
                    StreamWriter sw = new StreamWriter(finput);
                    sw.Write(strChecksum);
                    sw.Flush();
                    sw.Close();
                }
                br.Close();
                finput.Close();
            }
        }
        #endregion
    }
}
