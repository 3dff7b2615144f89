using System.Collections.Generic;
using System.Xml.Schema;
using XmlLib;
namespace XmlLibraryMappingFunctions
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("classGenerator","1.0.3585.0")]
	public class RoleMappingsType: CustomElementBase, IRoleMappingsTemplate
	{
		protected RoleMappingTypeList _listRoleMappingType;
		public RoleMappingsType():base("","RoleMappings","",ClassNameEnumeration.RoleMappingsType)
		{
			_listRoleMappingType = new RoleMappingTypeList("", "RoleMapping", "", "", XmlElementUsage.xuRequired, this, 1, 1);
			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listRoleMappingType);
		}
		public RoleMappingsType(ListElementInfos elementInfos):base(elementInfos, ClassNameEnumeration.RoleMappingsType)
		{
			_value= new XmlAttribString(this,"value",elementInfos.DefaultValue,elementInfos.XmlElementUsage,"");
			_listRoleMappingType = new RoleMappingTypeList("", "RoleMapping", "", "", XmlElementUsage.xuRequired, this, 1, 1);
			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listRoleMappingType);
		}
		public RoleMappingType AddNewRoleMapping()
		{
			return _listRoleMappingType.AddNewRoleMapping();
		}
		public RoleMappingTypeList RoleMapping
		{
			get { return _listRoleMappingType;}
		}
		public XmlAttribString Value // represents value
		{
			get {  return (XmlAttribString)_value; }
		}
		private IRoleMappingTemplate[] _listIRoleMappingTemplate=null;
		public IRoleMappingTemplate[] RoleMappings
		{
			get { 
				if(_listIRoleMappingTemplate!=null)
					return _listIRoleMappingTemplate;
				_listIRoleMappingTemplate= new IRoleMappingTemplate[_listRoleMappingType.Count];
				for(int i=0;i<_listRoleMappingType.Count;)
					_listIRoleMappingTemplate[i]=_listRoleMappingType[i++];
				return _listIRoleMappingTemplate;
			}
		}
	} 
} // endnamespace XmlLibraryMappingFunctions
