/*
 * Opens the module's XML files for writing (XmlWriter) and reading (XmlReader). XmlMode.Crypt
 * encrypts the file with AES under a key made from the given text, XmlMode.Compress zips it with
 * GZip, and XmlMode.DeleteExisting removes an old file first. Reading must use the same mode and
 * key as writing. Xml gives the writer or reader itself; closing it closes the file.
 */
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace Common
{
	internal static class XmlFileStream
	{
		private static readonly byte[] salt = Encoding.ASCII.GetBytes("DaliProfessional.XmlFile");

		/// <summary>
		/// Wraps the file stream in the layers the mode asks for: crypt outside, compress inside.
		/// </summary>
		public static Stream Wrap(Stream file, XmlMode mode, string key, bool write)
		{
			Stream stream = file;
			if ((mode & XmlMode.Crypt) != 0)
			{
				Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(key ?? "", salt, 1000);
				Aes aes = Aes.Create();
				aes.Key = derive.GetBytes(32);
				aes.IV = derive.GetBytes(16);
				stream = new CryptoStream(stream, write ? aes.CreateEncryptor() : aes.CreateDecryptor(),
					write ? CryptoStreamMode.Write : CryptoStreamMode.Read);
			}
			if ((mode & XmlMode.Compress) != 0)
			{
				stream = new GZipStream(stream, write ? CompressionMode.Compress : CompressionMode.Decompress);
			}
			return stream;
		}
	}

	public class XmlWriter
	{
		private XmlTextWriterEx xml;

		public XmlTextWriterEx Xml { get { return xml; } }

		public void Open(string fileName, XmlMode mode, string key)
		{
			if ((mode & XmlMode.DeleteExisting) != 0 && File.Exists(fileName))
			{
				File.Delete(fileName);
			}
			Open(XmlFileStream.Wrap(new FileStream(fileName, FileMode.Create, FileAccess.Write), mode, key, true));
		}

		public void Open(Stream stream)
		{
			xml = new XmlTextWriterEx(stream, new UTF8Encoding(false));
			xml.Formatting = System.Xml.Formatting.Indented;
		}
	}

	public class XmlReader
	{
		private XmlTextReaderEx xml;

		public XmlTextReaderEx Xml { get { return xml; } }

		public void Open(string fileName, XmlMode mode, string key)
		{
			Open(XmlFileStream.Wrap(new FileStream(fileName, FileMode.Open, FileAccess.Read), mode, key, false));
		}

		public void Open(Stream stream)
		{
			xml = new XmlTextReaderEx(stream);
		}
	}
}
