/*
 * Models a SharableRoles element that has attributes and a value but no child elements, since
 * neither constructor builds _alElementList. The attributes come from
 * SharableRolesTypeAttributeList and are reached through Attributes. Only the element-info
 * constructor creates the value attribute, from the default and usage in elementInfos.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class SharableRolesType : CustomElementBase
	{
		/// <summary>
		/// Creates a new instance of the <see cref="SharableRolesType"/> class.
		/// </summary>
		public SharableRolesType() : base("", "SharableRoles", "", ClassNameEnumeration.SharableRolesType)
		{
			_attributeList = new SharableRolesTypeAttributeList(this);
		}
		
		/// <summary>
		/// Creates a <see cref="SharableRolesType"/> element.
		/// </summary>
		/// <param name="elementInfos">Contains information about this element like name or namespace. <see cref="ListElementInfos"/></param>
		public	SharableRolesType (ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.SharableRolesType)
		{
			_attributeList = new SharableRolesTypeAttributeList(this);
			_value		= new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");

		}

		/// <summary>Gets the <see cref="XmlAttribString"/></summary>
		/// <value>The value.</value>
		public XmlAttribString Value{
			get {return (XmlAttribString)_value;}
		}
		/// <summary>Gets or sets the <see cref="SharableRolesTypeAttributeList"/> instance of this <see cref="SharableRolesType"/> element.</summary>
		/// <value>Contains all attributes of this element.</value>
		public SharableRolesTypeAttributeList Attributes
		{
			get {return (SharableRolesTypeAttributeList)_attributeList;}
			// The setter only accepts a SharableRolesTypeAttributeList, which keeps the getter's
			// cast valid whenever _attributeList is assigned through here.
			set { _attributeList = value; }
		}
	}
}
