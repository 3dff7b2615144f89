/*
 * A string attribute with a prefix and namespace, such as the xmlns:xsi declaration or
 * xsi:noNamespaceSchemaLocation on a document root. Load matches it by prefix:Name.
 */
namespace XmlLib
{
    public class XmlAttribNamespaceString : XmlAttribString
	{	
		/// <summary>
		/// The XML Schema instance namespace, the value of an xmlns:xsi declaration.
		/// </summary>
		public string Xmlns_Xsi
		{
			get { return "http://www.w3.org/2001/XMLSchema-instance"; }
		}

		public XmlAttribNamespaceString(ElementBase parent, string sPrefix, string sNamespaceUri, string sName, string sDefaultValue, XmlElementUsage eUsage, string sSchemaTypeString) : base(parent, sPrefix, sNamespaceUri, sName, sDefaultValue, eUsage, sSchemaTypeString)
		{	
		}
	}
}
