using System.Collections.Generic;
using System.Xml.Schema;
using XmlLib;
namespace XmlLibraryMappingFunctions
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("classGenerator","1.0.3585.0")]
	public class Role1Type: CustomElementBase, IFunctionTemplateRole, IIdRo
	{
		protected SharableRolesTypeList _listSharableRolesType;
		protected ConnectionPoint5TypeList _listConnectionPoint5Type;
		protected Parameter5TypeList _listParameter5Type;
		public Role1Type():base("","Role","",ClassNameEnumeration.Role1Type)
		{
			_attributeList= new Role1TypeAttributeList(this);

			_listSharableRolesType = new SharableRolesTypeList("", "SharableRoles", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_listConnectionPoint5Type = new ConnectionPoint5TypeList("", "ConnectionPoint", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_listParameter5Type = new Parameter5TypeList("", "Parameter", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<ListBase>(3);
			_alElementList.Add(_listSharableRolesType);
			_alElementList.Add(_listConnectionPoint5Type);
			_alElementList.Add(_listParameter5Type);
		}
		public Role1Type(ListElementInfos elementInfos):base(elementInfos, ClassNameEnumeration.Role1Type)
		{
			_attributeList= new Role1TypeAttributeList(this);
			_value= new XmlAttribString(this,"value",elementInfos.DefaultValue,elementInfos.XmlElementUsage,"");
			_listSharableRolesType = new SharableRolesTypeList("", "SharableRoles", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_listConnectionPoint5Type = new ConnectionPoint5TypeList("", "ConnectionPoint", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_listParameter5Type = new Parameter5TypeList("", "Parameter", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<ListBase>(3);
			_alElementList.Add(_listSharableRolesType);
			_alElementList.Add(_listConnectionPoint5Type);
			_alElementList.Add(_listParameter5Type);
		}
		public SharableRolesType AddNewSharableRoles()
		{
			return _listSharableRolesType.AddNewSharableRoles();
		}
		public ConnectionPoint5Type AddNewConnectionPoint()
		{
			return _listConnectionPoint5Type.AddNewConnectionPoint();
		}
		public Parameter5Type AddNewParameter()
		{
			return _listParameter5Type.AddNewParameter();
		}
		public SharableRolesTypeList SharableRoles
		{
			get { return _listSharableRolesType;}
		}
		public ConnectionPoint5TypeList ConnectionPoint
		{
			get { return _listConnectionPoint5Type;}
		}
		public Parameter5TypeList Parameter
		{
			get { return _listParameter5Type;}
		}
		public XmlAttribString Value // represents value
		{
			get {  return (XmlAttribString)_value; }
		}
		public new Role1TypeAttributeList Attributes
		{
			get { return (Role1TypeAttributeList)_attributeList; }
			set { _attributeList= value; }
		}
		public string Id
		{
			get { return Attributes.Id.Value; }
		}
		public bool MultipleStubUse
		{
			get { return Attributes.MultipleStubUse.Value; }
		}
		public string Name
		{
			get { return Attributes.Name.Value; }
		}
		public IRoleTemplate Role
		{
			get { return (IRoleTemplate) IdDictionary[Attributes.RoleIdRef.Value]; }
		}
		private IFunctionTemplateRoleConnectionPoint[] connectionPoints=null;
		IFunctionTemplateRoleConnectionPoint[] IFunctionTemplateRole.ConnectionPoints
		{
			get { 
				if (connectionPoints!=null)
					return connectionPoints;
				connectionPoints = new IFunctionTemplateRoleConnectionPoint[ConnectionPoint.Count];
				int i=0;
				foreach(IFunctionTemplateRoleConnectionPoint c in ConnectionPoint.ElementList)
					connectionPoints[i++]=c;
				return connectionPoints;
			}
		}
		private IFunctionTemplateRoleParameter[] parameters=null;
		IFunctionTemplateRoleParameter[] IFunctionTemplateRole.Parameter
		{
			get { 
				if (parameters!=null)
					return parameters;
				parameters = new IFunctionTemplateRoleParameter[Parameter.Count];
				int i=0;
				foreach(IFunctionTemplateRoleParameter p in Parameter.ElementList)
					parameters[i++]=p;
				return parameters;
			}
		}
	} 
} // endnamespace XmlLibraryMappingFunctions
