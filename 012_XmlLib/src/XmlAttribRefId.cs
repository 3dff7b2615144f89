/*
 * A string attribute that adds nothing to XmlAttribString except tagging itself with the type
 * xtRefId.
 */
namespace XmlLib
{
    public class XmlAttribRefId : XmlAttribString
	{	
		public XmlAttribRefId(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage eUsage, string sSchemaTypeString) : base(parent, sName, sDefaultValue, XmlType.xtRefId, eUsage, sSchemaTypeString)
		{	
		}
	}
}
