using System.Xml.Schema;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("classGenerator","1.0.3585.0")]
	public class RoleMappingTypeList : CustomListBase
	{
		/// <summary>
		/// the list element infos
		/// </summary>  
		private readonly CustomListElementInfos _listElementInfo;
		/// <summary>
		/// constructor
		/// </summary>    
		public RoleMappingTypeList(string sPrefix,string sElementName,string sNamespaceURI, string sDefaultValue
		,XmlElementUsage elementUsage,ElementBase parent
		,int minOccurs, int maxOccurs)
			: base(parent,minOccurs,maxOccurs)
		{
			_listElementInfo = new CustomListElementInfos( ClassNameEnumeration.RoleMappingType, sPrefix,sElementName,sNamespaceURI, typeof(RoleMappingType),sDefaultValue,elementUsage,1,int.MaxValue);
			AddElementInfo(_listElementInfo);
		}

		public RoleMappingType First
		{
			get {return (RoleMappingType)_list[0];}
		} 

		public RoleMappingType this[int i]
		{
			get {  return (RoleMappingType)_list[i]; } 
		}

		public RoleMappingType AddNewRoleMapping()
		{
			return (RoleMappingType)AddNewObject(_listElementInfo.ElementName);
		}

		public RoleMappingType NewRoleMapping()
		{
			return( RoleMappingType)  NewObject(_listElementInfo.ElementName);
		}

	}
}
