using System.Xml.Schema;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("classGenerator","1.0.3585.0")]
	public class PropertyTypeList : CustomListBase
	{
		/// <summary>
		/// the list element infos
		/// </summary>  
		private readonly CustomListElementInfos _listElementInfo;
		/// <summary>
		/// constructor
		/// </summary>    
		public PropertyTypeList(string sPrefix,string sElementName,string sNamespaceURI, string sDefaultValue
		,XmlElementUsage elementUsage,ElementBase parent
		,int minOccurs, int maxOccurs)
			: base(parent,minOccurs,maxOccurs)
		{
			_listElementInfo = new CustomListElementInfos( ClassNameEnumeration.PropertyType, sPrefix,sElementName,sNamespaceURI, typeof(PropertyType),sDefaultValue,elementUsage,0,int.MaxValue);
			AddElementInfo(_listElementInfo);
		}

		public PropertyType First
		{
			get {return (PropertyType)_list[0];}
		} 

		public PropertyType this[int i]
		{
			get {  return (PropertyType)_list[i]; } 
		}

		public PropertyType AddNewProperty()
		{
			return (PropertyType)AddNewObject(_listElementInfo.ElementName);
		}

		public PropertyType NewProperty()
		{
			return( PropertyType)  NewObject(_listElementInfo.ElementName);
		}

	}
}
