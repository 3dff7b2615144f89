using System.Collections.Generic;
using System.Xml.Schema;
using XmlLib;
namespace XmlLibraryMappingFunctions
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("classGenerator","1.0.3585.0")]
	public class RoleMappingType: CustomElementBase, IRoleMappingTemplate
	{
		protected ConnectionPoint4TypeList _listConnectionPoint4Type;
		protected Parameter4TypeList _listParameter4Type;
		protected ParameterDefines1TypeList _listParameterDefines1Type;
		public RoleMappingType():base("","RoleMapping","",ClassNameEnumeration.RoleMappingType)
		{
			_attributeList= new RoleMappingTypeAttributeList(this);

			_listConnectionPoint4Type = new ConnectionPoint4TypeList("", "ConnectionPoint", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_listParameter4Type = new Parameter4TypeList("", "Parameter", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_listParameterDefines1Type = new ParameterDefines1TypeList("", "ParameterDefines", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<ListBase>(3);
			_alElementList.Add(_listConnectionPoint4Type);
			_alElementList.Add(_listParameter4Type);
			_alElementList.Add(_listParameterDefines1Type);
		}
		public RoleMappingType(ListElementInfos elementInfos):base(elementInfos, ClassNameEnumeration.RoleMappingType)
		{
			_attributeList= new RoleMappingTypeAttributeList(this);
			_value= new XmlAttribString(this,"value",elementInfos.DefaultValue,elementInfos.XmlElementUsage,"");
			_listConnectionPoint4Type = new ConnectionPoint4TypeList("", "ConnectionPoint", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_listParameter4Type = new Parameter4TypeList("", "Parameter", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_listParameterDefines1Type = new ParameterDefines1TypeList("", "ParameterDefines", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<ListBase>(3);
			_alElementList.Add(_listConnectionPoint4Type);
			_alElementList.Add(_listParameter4Type);
			_alElementList.Add(_listParameterDefines1Type);
		}
		public ConnectionPoint4Type AddNewConnectionPoint()
		{
			return _listConnectionPoint4Type.AddNewConnectionPoint();
		}
		public Parameter4Type AddNewParameter()
		{
			return _listParameter4Type.AddNewParameter();
		}
		public ParameterDefines1Type AddNewParameterDefines()
		{
			return _listParameterDefines1Type.AddNewParameterDefines();
		}
		public ConnectionPoint4TypeList ConnectionPoint
		{
			get { return _listConnectionPoint4Type;}
		}
		public Parameter4TypeList Parameter
		{
			get { return _listParameter4Type;}
		}
		public ParameterDefines1TypeList ParameterDefines
		{
			get { return _listParameterDefines1Type;}
		}
		public XmlAttribString Value // represents value
		{
			get {  return (XmlAttribString)_value; }
		}
		public new RoleMappingTypeAttributeList Attributes
		{
			get { return (RoleMappingTypeAttributeList)_attributeList; }
			set { _attributeList= value; }
		}
		public string Id
		{
			get { return Attributes.Id.Value; }
		}
		public string Name
		{
			get { return Attributes.Name.Value; }
		}
		private IRoleMappingConnectionPoint[] connectionPoints=null;
		public IRoleMappingConnectionPoint[] ConnectionPoints
		{
			get { 
				if (connectionPoints!=null)
					return connectionPoints;
				connectionPoints = new IRoleMappingConnectionPoint[ConnectionPoint.Count];
				int i=0;
				foreach(IRoleMappingConnectionPoint c in ConnectionPoint.ElementList)
					connectionPoints[i++]=c;
				return connectionPoints;
			}
		}
		public string ConnectionPointSetId
		{
			get { return Attributes.ConnectionPointSetIdRef.Value; }
		}
		public IRoleTemplate Role
		{
			get { return (IRoleTemplate) IdDictionary[Attributes.RoleIdRef.Value]; }
		}
		public IConnectionPointSetTemplate ConnectionPointSet
		{
			get { return (IConnectionPointSetTemplate) IdDictionary[Attributes.ConnectionPointSetIdRef.Value]; }
		}
	} 
} // endnamespace XmlLibraryMappingFunctions
