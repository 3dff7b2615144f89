/*
 * Represents a single mapping between a virtual device template and a device template. It owns an
 * attribute list plus three child lists for parameters, connection points and stubs, and each
 * AddNew method forwards to one of those lists. Its Id, Name and Description come from the string
 * values in the attribute list. The two template properties turn the reference attributes into
 * objects by looking the referenced Id up in IdDictionary.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Resources;
using XmlLib;
using XmlLibraryMappingFunctions.interfaces;

namespace XmlLibraryMappingFunctions
{
   public class DeviceTemplateMappingType : CustomElementBase, IDeviceTemplateMapping, IIdRo 
   { 
     public DeviceTemplateMappingType() : base("","DeviceTemplateMapping","",(ClassNameEnumeration) ClassNameEnumeration.DeviceTemplateMappingType)
     { 
        this._attributeList = 	new DeviceTemplateMappingTypeAttributeList(this);    
        // The three child lists have this element as parent, usage 0 and bounds 1 and 1, and are
        // registered in _alElementList in the order parameters, connection points, stubs.
        this._listParameterType = new ParameterTypeList("","Parameter","","",0,this,1,1);
        this._listConnectionPointType = new ConnectionPointTypeList("","ConnectionPoint","","",0,this,1,1);
        this._listStubType = new StubTypeList("","Stub","","",0,this,1,1);
        _alElementList = new System.Collections.Generic.List<ListBase>(3);
        _alElementList.Add(this._listParameterType);
        _alElementList.Add(this._listConnectionPointType);
        _alElementList.Add(this._listStubType);
     }

      public DeviceTemplateMappingType(ListElementInfos elementInfos):
      base(elementInfos, (ClassNameEnumeration) ClassNameEnumeration.DeviceTemplateMappingType)
      {       
        this._attributeList = 	new DeviceTemplateMappingTypeAttributeList(this);
        // Only this constructor assigns _value here, taking its default and usage from
        // elementInfos.
        this._value = new XmlAttribString(this,"value",elementInfos.DefaultValue,elementInfos.XmlElementUsage,"");        
        this._listParameterType = new ParameterTypeList("","Parameter","","",0,this,1,1);
        this._listConnectionPointType = new ConnectionPointTypeList("","ConnectionPoint","","",0,this,1,1);
        this._listStubType = new StubTypeList("","Stub","","",0,this,1,1);
        _alElementList = new System.Collections.Generic.List<ListBase>(3);
        _alElementList.Add(this._listParameterType);
        _alElementList.Add(this._listConnectionPointType);
        _alElementList.Add(this._listStubType);      
      }

      public ParameterType AddNewParameter()
      {
         return	this._listParameterType.AddNewParameter();
      }
      public ConnectionPointType AddNewConnectionPoint()
      {
         return	this._listConnectionPointType.AddNewConnectionPoint();
      }
      public StubType AddNewStub()
      {
         return	this._listStubType.AddNewStub();
      }

     protected ParameterTypeList _listParameterType;
     protected ConnectionPointTypeList _listConnectionPointType;
     protected StubTypeList _listStubType;

      public ParameterTypeList Parameter
      {
         get 
         {
           return this._listParameterType;
         }
      }
      public ConnectionPointTypeList ConnectionPoint
      {
         get 
         {
           return this._listConnectionPointType;
         }
      }
      public StubTypeList Stub
      {
         get 
         {
           return this._listStubType;
         }
      }

      public XmlLib.XmlAttribString Value
      {
         get 
         {
            return (XmlLib.XmlAttribString) this._value;
         }
      }
                        

      /// <summary>
      /// Hides the base Attributes with the typed list. Id, Name, Description and both template
      /// properties read through it, so replacing the list changes what they return.
      /// </summary>
      public new DeviceTemplateMappingTypeAttributeList Attributes
      {
        get 
        {
          return (DeviceTemplateMappingTypeAttributeList) this._attributeList;
        }
        set { this._attributeList = value ; }
      }
      /// <summary>
      /// Returns the StringValue of the Id attribute; Name and Description below do the same with
      /// their own attributes.
      /// </summary>
      public string Id
      {
         get
         {
            return this.Attributes.Id.StringValue;
         }
      }
      public string Name
      {
         get
         {
            return this.Attributes.Name.StringValue;
         }
      }
      public string Description
      {
         get
         {
            return this.Attributes.Description.StringValue;
         }
      }
      /// <summary>
      /// Returns null when the reference is null or empty. Otherwise the referenced Id is looked up
      /// directly in IdDictionary and the result is cast, so the element with that Id must be
      /// registered there and must implement IVirtualDeviceTemplate. For example, a
      /// VirtualDeviceTemplateRef of "vt1" returns the entry stored under "vt1".
      /// </summary>
      public IVirtualDeviceTemplate VirtualDeviceTemplate
      {
         get
         {
            if (!string.IsNullOrEmpty(this.Attributes.VirtualDeviceTemplateRef.Value))
            {
               return (IVirtualDeviceTemplate) this.IdDictionary[this.Attributes.VirtualDeviceTemplateRef.Value];
            }
            return null;
         }
      }
      /// <summary>
      /// Uses the same lookup for DeviceTemplateRef, casting the result to IDeviceTemplate from the
      /// interfaces namespace; an empty or null reference gives null.
      /// </summary>
      public interfaces.IDeviceTemplate DeviceTemplate
      {
         get
         {
            if (!string.IsNullOrEmpty(this.Attributes.DeviceTemplateRef.Value))
            {
               return (interfaces.IDeviceTemplate) this.IdDictionary[this.Attributes.DeviceTemplateRef.Value];
            }
            return null;
         }
      }
   }
}
