/*
 * Builds the root template element, which owns one child list for each section of a template file,
 * plus its own attribute list. The sections are parameter type definitions, device template
 * mappings, virtual device groups and templates, connection point sets, groupables, groups, roles,
 * role mappings, function templates and their groups, and languages. Both constructors create the
 * same thirteen lists with this element as parent and register them in _alElementList. The typed
 * properties return those same list objects, and each AddNew method forwards to the matching list,
 * so callers can add through a property's list or through the root with the same result.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Resources;
using XmlLib;


namespace XmlLibraryMappingFunctions
{
   public class DaliControlTemplates : CustomElementBase 
   { 
     /// <summary>
     /// Parameterless form, with the element name fixed here and an empty prefix and namespace;
     /// this body does not assign _value, unlike the constructor below.
     /// </summary>
     public DaliControlTemplates() : base("","DaliControlTemplates","",(ClassNameEnumeration) ClassNameEnumeration.DaliControlTemplates)
     { 
        // The attribute list is built first and given this element as its parent, so each
        // attribute it creates is bound to this root.
        this._attributeList = 	new DaliControlTemplatesAttributeList(this);    
        // Each section list gets this element as parent, usage 0, an empty default, prefix and
        // namespace, and bounds 1 and 1 as the list's own minOccurs and maxOccurs.
        this._listParameterTypeDefinitionsType = new ParameterTypeDefinitionsTypeList("","ParameterTypeDefinitions","","",0,this,1,1);
        this._listDeviceTemplateMappingsType = new DeviceTemplateMappingsTypeList("","DeviceTemplateMappings","","",0,this,1,1);
        this._listVirtualDeviceGroupsType = new VirtualDeviceGroupsTypeList("","VirtualDeviceGroups","","",0,this,1,1);
        this._listVirtualDeviceTemplatesType = new VirtualDeviceTemplatesTypeList("","VirtualDeviceTemplates","","",0,this,1,1);
        this._listConnectionPointSetsType = new ConnectionPointSetsTypeList("","ConnectionPointSets","","",0,this,1,1);
        this._listGroupablesType = new GroupablesTypeList("","Groupables","","",0,this,1,1);
        this._listGroupGroupsType = new GroupGroupsTypeList("","GroupGroups","","",0,this,1,1);
        this._listGroupsType = new GroupsTypeList("","Groups","","",0,this,1,1);
        this._listRolesType = new RolesTypeList("","Roles","","",0,this,1,1);
        this._listRoleMappingsType = new RoleMappingsTypeList("","RoleMappings","","",0,this,1,1);
        this._listFunctionTemplateGroupsType = new FunctionTemplateGroupsTypeList("","FunctionTemplateGroups","","",0,this,1,1);
        this._listFunctionTemplatesType = new FunctionTemplatesTypeList("","FunctionTemplates","","",0,this,1,1);
        this._listLanguagesType = new LanguagesTypeList("","Languages","","",0,this,1,1);
        // Capacity 13 matches the number of lists added below. A new section needs a field, a list
        // created here and an Add call, and the change must be repeated in the same position in
        // both constructors so the two keep the same order.
        _alElementList = new System.Collections.Generic.List<ListBase>(13);
        _alElementList.Add(this._listParameterTypeDefinitionsType);
        _alElementList.Add(this._listDeviceTemplateMappingsType);
        _alElementList.Add(this._listVirtualDeviceGroupsType);
        _alElementList.Add(this._listVirtualDeviceTemplatesType);
        _alElementList.Add(this._listConnectionPointSetsType);
        _alElementList.Add(this._listGroupablesType);
        _alElementList.Add(this._listGroupGroupsType);
        _alElementList.Add(this._listGroupsType);
        _alElementList.Add(this._listRolesType);
        _alElementList.Add(this._listRoleMappingsType);
        _alElementList.Add(this._listFunctionTemplateGroupsType);
        _alElementList.Add(this._listFunctionTemplatesType);
        _alElementList.Add(this._listLanguagesType);
     }

      /// <summary>
      /// Builds the root from a ListElementInfos, which is passed to the base constructor instead
      /// of the fixed element name used above.
      /// </summary>
      public DaliControlTemplates(ListElementInfos elementInfos):
      base(elementInfos, ClassNameEnumeration.DaliControlTemplates)
      {       
        this._attributeList = 	new DaliControlTemplatesAttributeList(this);
        // The value attribute is named "value" and takes its default and usage from elementInfos,
        // with an empty schema type string; the Value property casts _value back to
        // XmlAttribString.
        this._value = new XmlAttribString(this,"value",elementInfos.DefaultValue,elementInfos.XmlElementUsage,"");        
        // From here on the section lists match the parameterless constructor one for one, so an
        // edit to either body has to be copied to the other.
        this._listParameterTypeDefinitionsType = new ParameterTypeDefinitionsTypeList("","ParameterTypeDefinitions","","",0,this,1,1);
        this._listDeviceTemplateMappingsType = new DeviceTemplateMappingsTypeList("","DeviceTemplateMappings","","",0,this,1,1);
        this._listVirtualDeviceGroupsType = new VirtualDeviceGroupsTypeList("","VirtualDeviceGroups","","",0,this,1,1);
        this._listVirtualDeviceTemplatesType = new VirtualDeviceTemplatesTypeList("","VirtualDeviceTemplates","","",0,this,1,1);
        this._listConnectionPointSetsType = new ConnectionPointSetsTypeList("","ConnectionPointSets","","",0,this,1,1);
        this._listGroupablesType = new GroupablesTypeList("","Groupables","","",0,this,1,1);
        this._listGroupGroupsType = new GroupGroupsTypeList("","GroupGroups","","",0,this,1,1);
        this._listGroupsType = new GroupsTypeList("","Groups","","",0,this,1,1);
        this._listRolesType = new RolesTypeList("","Roles","","",0,this,1,1);
        this._listRoleMappingsType = new RoleMappingsTypeList("","RoleMappings","","",0,this,1,1);
        this._listFunctionTemplateGroupsType = new FunctionTemplateGroupsTypeList("","FunctionTemplateGroups","","",0,this,1,1);
        this._listFunctionTemplatesType = new FunctionTemplatesTypeList("","FunctionTemplates","","",0,this,1,1);
        this._listLanguagesType = new LanguagesTypeList("","Languages","","",0,this,1,1);
        _alElementList = new System.Collections.Generic.List<ListBase>(13);
        _alElementList.Add(this._listParameterTypeDefinitionsType);
        _alElementList.Add(this._listDeviceTemplateMappingsType);
        _alElementList.Add(this._listVirtualDeviceGroupsType);
        _alElementList.Add(this._listVirtualDeviceTemplatesType);
        _alElementList.Add(this._listConnectionPointSetsType);
        _alElementList.Add(this._listGroupablesType);
        _alElementList.Add(this._listGroupGroupsType);
        _alElementList.Add(this._listGroupsType);
        _alElementList.Add(this._listRolesType);
        _alElementList.Add(this._listRoleMappingsType);
        _alElementList.Add(this._listFunctionTemplateGroupsType);
        _alElementList.Add(this._listFunctionTemplatesType);
        _alElementList.Add(this._listLanguagesType);      
      }

      /// <summary>
      /// Each AddNew method only forwards to its section list and returns the element that list
      /// creates, with no checks of its own on the root.
      /// </summary>
      public ParameterTypeDefinitionsType AddNewParameterTypeDefinitions()
      {
         return	this._listParameterTypeDefinitionsType.AddNewParameterTypeDefinitions();
      }
      public DeviceTemplateMappingsType AddNewDeviceTemplateMappings()
      {
         return	this._listDeviceTemplateMappingsType.AddNewDeviceTemplateMappings();
      }
      public VirtualDeviceGroupsType AddNewVirtualDeviceGroups()
      {
         return	this._listVirtualDeviceGroupsType.AddNewVirtualDeviceGroups();
      }
      public VirtualDeviceTemplatesType AddNewVirtualDeviceTemplates()
      {
         return	this._listVirtualDeviceTemplatesType.AddNewVirtualDeviceTemplates();
      }
      public ConnectionPointSetsType AddNewConnectionPointSets()
      {
         return	this._listConnectionPointSetsType.AddNewConnectionPointSets();
      }
      public GroupablesType AddNewGroupables()
      {
         return	this._listGroupablesType.AddNewGroupables();
      }
      public GroupGroupsType AddNewGroupGroups()
      {
         return	this._listGroupGroupsType.AddNewGroupGroups();
      }
      public GroupsType AddNewGroups()
      {
         return	this._listGroupsType.AddNewGroups();
      }
      public RolesType AddNewRoles()
      {
         return	this._listRolesType.AddNewRoles();
      }
      public RoleMappingsType AddNewRoleMappings()
      {
         return	this._listRoleMappingsType.AddNewRoleMappings();
      }
      public FunctionTemplateGroupsType AddNewFunctionTemplateGroups()
      {
         return	this._listFunctionTemplateGroupsType.AddNewFunctionTemplateGroups();
      }
      public FunctionTemplatesType AddNewFunctionTemplates()
      {
         return	this._listFunctionTemplatesType.AddNewFunctionTemplates();
      }
      public LanguagesType AddNewLanguages()
      {
         return	this._listLanguagesType.AddNewLanguages();
      }

     /// <summary>
     /// The section lists are protected, and this class assigns them only in its constructors, so
     /// the properties below keep returning the same objects.
     /// </summary>
     protected ParameterTypeDefinitionsTypeList _listParameterTypeDefinitionsType;
     protected DeviceTemplateMappingsTypeList _listDeviceTemplateMappingsType;
     protected VirtualDeviceGroupsTypeList _listVirtualDeviceGroupsType;
     protected VirtualDeviceTemplatesTypeList _listVirtualDeviceTemplatesType;
     protected ConnectionPointSetsTypeList _listConnectionPointSetsType;
     protected GroupablesTypeList _listGroupablesType;
     protected GroupGroupsTypeList _listGroupGroupsType;
     protected GroupsTypeList _listGroupsType;
     protected RolesTypeList _listRolesType;
     protected RoleMappingsTypeList _listRoleMappingsType;
     protected FunctionTemplateGroupsTypeList _listFunctionTemplateGroupsType;
     protected FunctionTemplatesTypeList _listFunctionTemplatesType;
     protected LanguagesTypeList _listLanguagesType;

      /// <summary>
      /// Casts _value, which this class assigns only in the ListElementInfos constructor.
      /// </summary>
      public XmlLib.XmlAttribString Value
      {
         get 
         {
            return (XmlLib.XmlAttribString) this._value;
         }
      }


      /// <summary>
      /// The section properties are read-only and return the live list objects, so whatever is
      /// added to a list is visible through its property at once.
      /// </summary>
      public ParameterTypeDefinitionsTypeList ParameterTypeDefinitions
      {
         get 
         {
           return this._listParameterTypeDefinitionsType;
         }
      }
      public DeviceTemplateMappingsTypeList DeviceTemplateMappings
      {
         get 
         {
           return this._listDeviceTemplateMappingsType;
         }
      }
      public VirtualDeviceGroupsTypeList VirtualDeviceGroups
      {
         get 
         {
           return this._listVirtualDeviceGroupsType;
         }
      }
      public VirtualDeviceTemplatesTypeList VirtualDeviceTemplates
      {
         get 
         {
           return this._listVirtualDeviceTemplatesType;
         }
      }
      public ConnectionPointSetsTypeList ConnectionPointSets
      {
         get 
         {
           return this._listConnectionPointSetsType;
         }
      }
      public GroupablesTypeList Groupables
      {
         get 
         {
           return this._listGroupablesType;
         }
      }
      public GroupGroupsTypeList GroupGroups
      {
         get 
         {
           return this._listGroupGroupsType;
         }
      }
      public GroupsTypeList Groups
      {
         get 
         {
           return this._listGroupsType;
         }
      }
      public RolesTypeList Roles
      {
         get 
         {
           return this._listRolesType;
         }
      }
      public RoleMappingsTypeList RoleMappings
      {
         get 
         {
           return this._listRoleMappingsType;
         }
      }
      public FunctionTemplateGroupsTypeList FunctionTemplateGroups
      {
         get 
         {
           return this._listFunctionTemplateGroupsType;
         }
      }
      public FunctionTemplatesTypeList FunctionTemplates
      {
         get 
         {
           return this._listFunctionTemplatesType;
         }
      }
      public LanguagesTypeList Languages
      {
         get 
         {
           return this._listLanguagesType;
         }
      }
                        

      /// <summary>
      /// Hides the base Attributes with the typed list. The getter casts _attributeList, so a
      /// different AttributeList kind stored there would make it throw InvalidCastException. The
      /// setter replaces the whole list object.
      /// </summary>
      public new DaliControlTemplatesAttributeList Attributes
      {
        get 
        {
          return (DaliControlTemplatesAttributeList) this._attributeList;
        }
        set { this._attributeList = value ; }
      }
   }
}
