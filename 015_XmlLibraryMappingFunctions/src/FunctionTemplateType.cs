/*
 * Represents a FunctionTemplate element as an editable object and exposes it as read-only template
 * data. Each constructor builds the attribute list and five child-element lists (Connection, Stub,
 * FunctionParameter, ParameterPresentationDef and FunctionCheck) and registers them in
 * _alElementList. The AddNew methods and the list properties pass straight through to those lists.
 * The interface properties read attribute values, resolve the group id through IdDictionary, and
 * copy child lists into arrays that are built on first read and then kept.
 */
using System.Collections.Generic;

using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class FunctionTemplateType : CustomElementBase, IFunctionTemplate, IIdRo, IToolTipInfo
	{
 		protected ConnectionTypeList _listConnectionType;
		protected Stub1TypeList _listStub1Type;
		protected FunctionParameterTypeList _listFunctionParameterType;
		protected ParameterPresentationDef1TypeList _listParameterPresentationDef1Type;
		protected   FunctionCheckTypeList _listFunctionCheckType;
		/// <summary>
		/// These three caches are filled lazily by Stubs, Connections and
		/// FunctionTemplateParameter, and null means the array is not built yet. Once set, each
		/// cache is returned unchanged, so children added to the lists after the first read do not
		/// appear in it.
		/// </summary>
		private IFunctionTemplateStub[] _functionTemplateStubs = null;
		private IFunctionTemplateConnection[] _connections = null;
		private ITemplateParameter[] _parameters = null;

 		public FunctionTemplateType()
			:
			base("", "FunctionTemplate", "", ClassNameEnumeration.FunctionTemplateType)
		{
			_attributeList = new FunctionTemplateTypeAttributeList(this);
			// Every child list passes 1 and 1 as its bounds. Only FunctionCheck is marked
			// Required; the other four are Optional.
			_listConnectionType = new ConnectionTypeList("", "Connection", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_listStub1Type = new Stub1TypeList("", "Stub", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_listFunctionParameterType = new FunctionParameterTypeList("", "FunctionParameter", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_listParameterPresentationDef1Type = new ParameterPresentationDef1TypeList("", "ParameterPresentationDef", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_listFunctionCheckType = new FunctionCheckTypeList("", "FunctionCheck", "", "", XmlLib.XmlElementUsage.xuRequired, this, 1, 1);

			_alElementList = new List<ListBase>(5);
			_alElementList.Add(_listConnectionType);
			_alElementList.Add(_listStub1Type);
			_alElementList.Add(_listFunctionParameterType);
			_alElementList.Add(_listParameterPresentationDef1Type);
			_alElementList.Add(_listFunctionCheckType);
  		}

        // Constructor
		public FunctionTemplateType(ListElementInfos elementInfos)
			:
			base(elementInfos, ClassNameEnumeration.FunctionTemplateType)
		{
			// This constructor is used when the element comes from a list's element info. Besides
			// the same attribute list and child lists, it creates the text value from the info's
			// default value and usage.
			_attributeList = new FunctionTemplateTypeAttributeList(this);
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
			_listConnectionType = new ConnectionTypeList("", "Connection", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_listStub1Type = new Stub1TypeList("", "Stub", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_listFunctionParameterType = new FunctionParameterTypeList("", "FunctionParameter", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_listParameterPresentationDef1Type = new ParameterPresentationDef1TypeList("", "ParameterPresentationDef", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_listFunctionCheckType = new FunctionCheckTypeList("", "FunctionCheck", "", "", XmlLib.XmlElementUsage.xuRequired, this, 1, 1);

			_alElementList = new List<ListBase>(5);
			_alElementList.Add(_listConnectionType);
			_alElementList.Add(_listStub1Type);
			_alElementList.Add(_listFunctionParameterType);
			_alElementList.Add(_listParameterPresentationDef1Type);
			_alElementList.Add(_listFunctionCheckType);
  		}

        // Method new AddNewXxx()

		public ConnectionType AddNewConnection()
		{
			// Each AddNew method delegates to its list, which creates the child and returns it
			// typed. These calls do not refresh the cached arrays built by Stubs, Connections or
			// FunctionTemplateParameter.
			return _listConnectionType.AddNewConnection();
		}

		public Stub1Type AddNewStub()
		{
			return _listStub1Type.AddNewStub();
		}

		public FunctionParameterType AddNewFunctionParameter()
		{
			return _listFunctionParameterType.AddNewFunctionParameter();
		}

		public ParameterPresentationDef1Type AddNewParameterPresentationDef()
		{
			return _listParameterPresentationDef1Type.AddNewParameterPresentationDef();
		}

		public FunctionCheckType AddNewFunctionCheck()
		{
			return _listFunctionCheckType.AddNewFunctionCheck();
		}

		#region properties for list of childelements (Connection, Stub, FunctionParameter, ParameterPresentationDef, FunctionCheck)
		public ConnectionTypeList Connection
		{
			get
			{
				return _listConnectionType;
			}
		}

		public Stub1TypeList Stub
		{
			get
			{
				return _listStub1Type;
			}
		}

		public FunctionParameterTypeList FunctionParameter
		{
			get
			{
				return _listFunctionParameterType;
			}
		}

		public ParameterPresentationDef1TypeList ParameterPresentationDef
		{
			get
			{
				return _listParameterPresentationDef1Type;
			}
		}

		public FunctionCheckTypeList FunctionCheck
		{
			get
			{
				return _listFunctionCheckType;
			}
		}
		#endregion

		#region properties for attribute or text
		public XmlAttribString Value
		{
			get
			{
				return (XmlAttribString)_value;
			}
		}

		public new FunctionTemplateTypeAttributeList Attributes
		{
			get
			{
				return (FunctionTemplateTypeAttributeList)_attributeList;
			}
			set
			{
				_attributeList = value;
			}
		}

		#endregion

		#region IIdRo Members

		public string Id
		{
			get
			{
				// The scalar properties from here on read the current attribute value on every
				// call, unlike the cached arrays further down.
				return Attributes.Id.Value;
			}
		}

		#endregion

		#region IIdNamedRo Members

		public string Name
		{
			get
			{
				return Attributes.Name.Value;
			}
		}

		#endregion

		#region IIdNameSortRo Members

		public string SortText
		{
			get
			{
				return Attributes.SortText.Value;
			}
		}

		#endregion

		#region IIdNameSortSymbolRo Members

		public string SymbolId
		{
			get
			{
				return Attributes.SymbolId.Value;
			}
		}

		#endregion

		#region IFunctionTemplateRo Members

		public string FunctionTemplateGroupId
		{
			get
			{
				return Attributes.FunctionTemplateGroupIdRef.Value;
			}
		}

		public string ParameterHelpId
		{
			get
			{
				return Attributes.ParameterHelpId.Value;
			}
		}

		public string FunctionHelpId
		{
			get
			{
				return Attributes.FunctionHelpId.Value;
			}
		}

		public IFunctionTemplateGroup FunctionTemplateGroup
		{
			get
			{
				// The group is looked up again on every read, with no caching, using the
				// FunctionTemplateGroupIdRef attribute as the key. The entry found must implement
				// IFunctionTemplateGroup, or the cast throws InvalidCastException.
				return (IFunctionTemplateGroup)IdDictionary[Attributes.FunctionTemplateGroupIdRef.Value];
			}
		}

		public IFunctionTemplateStub[] Stubs
		{
			get
			{
				if(_functionTemplateStubs!=null)
				{
					return _functionTemplateStubs;
				}
				// The array is sized from Stub.Count, so the count must match what ElementList
				// yields. For three Stub children the array gets length 3 and n runs from 0 to 2.
				// With no children, an empty array is cached rather than null.
				_functionTemplateStubs = new IFunctionTemplateStub[Stub.Count];
				int n = 0;
				// The foreach casts each element to IFunctionTemplateStub, so every entry must
				// implement that interface.
				foreach(IFunctionTemplateStub functionTemplateStub in Stub.ElementList)
				{
					_functionTemplateStubs[n++] = functionTemplateStub;
				}
				return _functionTemplateStubs;
			}
		}

		public IFunctionTemplateConnection[] Connections
		{
			get
			{
				if(_connections!=null)
				{
					return _connections;
				}
				// Same pattern as Stubs: the array is filled once from the Connection list and
				// reused on later reads.
				_connections = new IFunctionTemplateConnection[Connection.Count];
				int n = 0;
				foreach(IFunctionTemplateConnection functionTemplateConnection in Connection.ElementList)
				{
					_connections[n++] = functionTemplateConnection;
				}
				return _connections;
			}
		}

		public ITemplateParameter[] FunctionTemplateParameter
		{
			get
			{
				if(_parameters!=null)
				{
					return _parameters;
				}

				_parameters = new ITemplateParameter[FunctionParameter.Count];
				int n = 0;
				// Same pattern for FunctionParameter children. An element that does not implement
				// ITemplateParameter makes the foreach cast throw.
				foreach(ITemplateParameter ptp in FunctionParameter.ElementList)
				{
					_parameters[n++] = ptp;
				}
				return _parameters;
			}
		}

		public IParameterPresentationDef ParameterPresentationDefinition
		{
			get
			{
				// Only the first ParameterPresentationDef is used. With none, the property returns
				// null, so callers must handle a missing definition.
				if(ParameterPresentationDef.Count>0)
				{
					return ParameterPresentationDef.First;
				}
	
				return null;
			}
		}

		/// <summary>
		/// This is an explicit interface implementation. Callers holding a FunctionTemplateType see
		/// the FunctionCheckTypeList property, while callers going through IFunctionTemplate get
		/// the first check as an IClassReference, or null when the list is empty.
		/// </summary>
		IClassReference IFunctionTemplate.FunctionCheck
		{
			get
			{
				if(FunctionCheck.Count==0)
				{
					return null;
				}
				else
				{
					return FunctionCheck.First;
				}
			}
		}

		#endregion

		#region IToolTipInfo Members

		public string ToolTip
		{
			get
			{
				return Attributes.Tooltip.Value;
			}
		}

		public string ToolTipTitle
		{
			get
			{
				return Attributes.TooltipTitle.Value;
			}
		}

		#endregion

		#region IAddMenuInfo Members

		public bool VisibleInAddMenu
		{
			get
			{
				return Attributes.VisibleInAddMenu.Value;
			}
		}

		#endregion
	}
}
