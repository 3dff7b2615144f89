using System.Xml.Schema;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("classGenerator","1.0.3585.0")]
	public class Role1TypeList : CustomListBase
	{
		/// <summary>
		/// the list element infos
		/// </summary>  
		private readonly CustomListElementInfos _listElementInfo;
		/// <summary>
		/// constructor
		/// </summary>    
		public Role1TypeList(string sPrefix,string sElementName,string sNamespaceURI, string sDefaultValue
		,XmlElementUsage elementUsage,ElementBase parent
		,int minOccurs, int maxOccurs)
			: base(parent,minOccurs,maxOccurs)
		{
			_listElementInfo = new CustomListElementInfos( ClassNameEnumeration.Role1Type, sPrefix,sElementName,sNamespaceURI, typeof(Role1Type),sDefaultValue,elementUsage,0,int.MaxValue);
			AddElementInfo(_listElementInfo);
		}

		public Role1Type First
		{
			get {return (Role1Type)_list[0];}
		} 

		public Role1Type this[int i]
		{
			get {  return (Role1Type)_list[i]; } 
		}

		public Role1Type AddNewRole()
		{
			return (Role1Type)AddNewObject(_listElementInfo.ElementName);
		}

		public Role1Type NewRole()
		{
			return( Role1Type)  NewObject(_listElementInfo.ElementName);
		}

	}
}
