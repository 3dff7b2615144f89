/*
 * A list attribute built on XmlAttribListNCNameBased that tags itself xtRefIdList unless a derived
 * class supplies another type.
 */
namespace XmlLib
{
    public class XmlAttribRefIds : XmlAttribListNCNameBased
	{	
		public XmlAttribRefIds(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage eUsage, string sSchemaTypeString) : base(parent, sName, sDefaultValue, XmlType.xtRefIdList, eUsage, sSchemaTypeString)
		{	
		}

		/// <summary>
		/// This protected constructor lets subclasses pass their own XmlType while keeping the same
		/// base list behaviour.
		/// </summary>
		protected XmlAttribRefIds(ElementBase parent, string sName, string sDefaultValue, XmlType eType, XmlElementUsage eUsage, string sSchemaTypeString) : base(parent, sName, sDefaultValue, eType, eUsage, sSchemaTypeString)
		{	
		}

	}
}
