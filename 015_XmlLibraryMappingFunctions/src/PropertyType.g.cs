using System.Xml.Schema;
using XmlLib;
using XmlLibraryMappingFunctions.interfaces;
namespace XmlLibraryMappingFunctions
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("classGenerator","1.0.3585.0")]
	public class PropertyType: CustomElementBase, XmlLibraryMappingFunctions.interfaces.IParameterItemProperty
	{
		public PropertyType():base("","Property","",ClassNameEnumeration.PropertyType)
		{
			_attributeList= new PropertyTypeAttributeList(this);

		}
		public PropertyType(ListElementInfos elementInfos):base(elementInfos, ClassNameEnumeration.PropertyType)
		{
			_attributeList= new PropertyTypeAttributeList(this);
			_value= new XmlAttribString(this,"value",elementInfos.DefaultValue,elementInfos.XmlElementUsage,"ParameterItemProperty_t");
		}
		public XmlAttribString Value // represents value
		{
			get {  return (XmlAttribString)_value; }
		}
		public new PropertyTypeAttributeList Attributes
		{
			get { return (PropertyTypeAttributeList)_attributeList; }
			set { _attributeList= value; }
		}
		string IParameterItemProperty.Key
		{
			get { return Attributes.Key.Value; }
		}
		string IParameterItemProperty.Value
		{
			get { return Attributes.Value.Value; }
		}
	} 
} // endnamespace XmlLibraryMappingFunctions
