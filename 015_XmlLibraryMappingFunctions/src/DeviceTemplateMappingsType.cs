/*
 * Section element that wraps the list of device template mappings. It exposes that list both as
 * the typed list and, for IDeviceTemplateMappings, as an array of IDeviceTemplateMapping. It
 * creates no attribute list of its own, and children are added through
 * AddNewDeviceTemplateMapping, which forwards to the list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Resources;
using XmlLib;
using XmlLibraryMappingFunctions.interfaces;

namespace XmlLibraryMappingFunctions
{
   public class DeviceTemplateMappingsType : CustomElementBase, IDeviceTemplateMappings 
   { 
     public DeviceTemplateMappingsType() : base("","DeviceTemplateMappings","",(ClassNameEnumeration) ClassNameEnumeration.DeviceTemplateMappingsType)
     { 
        // The mapping list is created with usage Required and bounds 1 and 1, and it is the only
        // child list.
        this._listDeviceTemplateMappingType = new DeviceTemplateMappingTypeList("","DeviceTemplateMapping","","",XmlElementUsage.xuRequired,this,1,1);
        _alElementList = new System.Collections.Generic.List<ListBase>(1);
        _alElementList.Add(this._listDeviceTemplateMappingType);
     }

      public DeviceTemplateMappingsType(ListElementInfos elementInfos):
      base(elementInfos, (ClassNameEnumeration) ClassNameEnumeration.DeviceTemplateMappingsType)
      {       
        this._value = new XmlAttribString(this,"value",elementInfos.DefaultValue,elementInfos.XmlElementUsage,"");        
        this._listDeviceTemplateMappingType = new DeviceTemplateMappingTypeList("","DeviceTemplateMapping","","",XmlElementUsage.xuRequired,this,1,1);
        _alElementList = new System.Collections.Generic.List<ListBase>(1);
        _alElementList.Add(this._listDeviceTemplateMappingType);      
      }

      public DeviceTemplateMappingType AddNewDeviceTemplateMapping()
      {
         return	this._listDeviceTemplateMappingType.AddNewDeviceTemplateMapping();
      }

     protected DeviceTemplateMappingTypeList _listDeviceTemplateMappingType;

      public DeviceTemplateMappingTypeList DeviceTemplateMapping
      {
         get 
         {
           return this._listDeviceTemplateMappingType;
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
      /// Cache for the DeviceTemplateMappings property; it stays null until the first read.
      /// </summary>
      private IDeviceTemplateMapping[] _listIDeviceTemplateMapping;
      public IDeviceTemplateMapping[] DeviceTemplateMappings
      {
         get
         {
            // The array is filled from the list's count and items, and the same array is returned
            // on later reads while its length still matches the count; otherwise it is filled again.
            // For example, with three mappings it holds list items 0 to 2 in list order.
            if (_listIDeviceTemplateMapping != null && _listIDeviceTemplateMapping.Length == _listDeviceTemplateMappingType.Count)
            {
               return _listIDeviceTemplateMapping;
            }
            _listIDeviceTemplateMapping = new IDeviceTemplateMapping[_listDeviceTemplateMappingType.Count];
            for (int i=0; i<_listDeviceTemplateMappingType.Count; i++)
            {
               _listIDeviceTemplateMapping[i] = _listDeviceTemplateMappingType[i];
            }
            return _listIDeviceTemplateMapping;
         }
      }
   }
}
