/*
 * XML text writer with the attribute helpers the module writes its files with.
 */
using System.IO;
using System.Text;
using System.Xml;

namespace Common
{
	public class XmlTextWriterEx : XmlTextWriter
	{
		public XmlTextWriterEx(Stream s, Encoding encoding) : base(s, encoding)
		{
		}

		public XmlTextWriterEx(TextWriter w) : base(w)
		{
		}

		/// <summary>
		/// Writes "true" or "false", which XmlTextReaderEx.ReadAttrBool reads back.
		/// </summary>
		public void WriteAttrBool(string localName, bool value)
		{
			WriteAttributeString(localName, value ? "true" : "false");
		}
	}
}
