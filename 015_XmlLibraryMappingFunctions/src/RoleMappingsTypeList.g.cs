using System.Xml.Schema;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("classGenerator","1.0.3585.0")]
	public class RoleMappingsTypeList : CustomListBase
	{
		/// <summary>
		/// the list element infos
		/// </summary>  
		private readonly CustomListElementInfos _listElementInfo;
		/// <summary>
		/// constructor
		/// </summary>    
		public RoleMappingsTypeList(string sPrefix,string sElementName,string sNamespaceURI, string sDefaultValue
		,XmlElementUsage elementUsage,ElementBase parent
		,int minOccurs, int maxOccurs)
			: base(parent,minOccurs,maxOccurs)
		{
			_listElementInfo = new CustomListElementInfos( ClassNameEnumeration.RoleMappingsType, sPrefix,sElementName,sNamespaceURI, typeof(RoleMappingsType),sDefaultValue,elementUsage,0,1);
			AddElementInfo(_listElementInfo);
		}

		public RoleMappingsType First
		{
			get {return (RoleMappingsType)_list[0];}
		} 

		public RoleMappingsType this[int i]
		{
			get {  return (RoleMappingsType)_list[i]; } 
		}

		public RoleMappingsType AddNewRoleMappings()
		{
			return (RoleMappingsType)AddNewObject(_listElementInfo.ElementName);
		}

		public RoleMappingsType NewRoleMappings()
		{
			return( RoleMappingsType)  NewObject(_listElementInfo.ElementName);
		}

	}
}
