/*
 * Attribute set of one device template mapping: an ID, a required name, an optional description
 * and two required ID references, one to a virtual device template and one to a device template.
 * The constructor adds them to ListOfAttributes in that order, and the properties hand out the
 * same attribute objects. DeviceTemplateMappingType reads them to supply its Id, Name and
 * Description and to resolve both references.
 */
using System;
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
   public class DeviceTemplateMappingTypeAttributeList : AttributeList
   {
     private XmlAttribId _attrId;
     private XmlAttribString _attrName;
     private XmlAttribString _attrDescription;
     private XmlAttribRefId _attrVirtualDeviceTemplateRef;
     private XmlAttribRefId _attrDeviceTemplateRef;

     //mandatory parameters : parent (handle to parent element), name of Attribute, default value
     public DeviceTemplateMappingTypeAttributeList(ElementBase parent) : base(parent)
     {
          // Id uses XmlAttribId with schema type xs:ID, so its value is the key that IDREF
          // attributes elsewhere can point to.
          _attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, 
                    "xs:ID");
          _attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuRequired, 
                    "xs:string");
          _attrDescription = new XmlAttribString(parent, "Description", "", XmlElementUsage.xuOptional, 
                    "xs:string");
          // Both references are XmlAttribRefId with schema type xs:IDREF; their Value is the Id
          // that the mapping element looks up in IdDictionary.
          _attrVirtualDeviceTemplateRef = new XmlAttribRefId(parent, "VirtualDeviceTemplateRef", "", XmlElementUsage.xuRequired, 
                    "xs:IDREF");
          _attrDeviceTemplateRef = new XmlAttribRefId(parent, "DeviceTemplateRef", "", XmlElementUsage.xuRequired, 
                    "xs:IDREF");
          ListOfAttributes= new List<XmlAttribBase>(5);
          ListOfAttributes.Add(_attrId);
          ListOfAttributes.Add(_attrName);
          ListOfAttributes.Add(_attrDescription);
          ListOfAttributes.Add(_attrVirtualDeviceTemplateRef);
          ListOfAttributes.Add(_attrDeviceTemplateRef);
      }

      public XmlAttribId Id
      {
        get 
        {
          return _attrId;
        }
        set { _attrId = value ; }
      }

      public XmlAttribString Name
      {
        get 
        {
          return _attrName;
        }
        set { _attrName = value ; }
      }

      public XmlAttribString Description
      {
        get 
        {
          return _attrDescription;
        }
        set { _attrDescription = value ; }
      }

      public XmlAttribRefId VirtualDeviceTemplateRef
      {
        get 
        {
          return _attrVirtualDeviceTemplateRef;
        }
        set { _attrVirtualDeviceTemplateRef = value ; }
      }

      public XmlAttribRefId DeviceTemplateRef
      {
        get 
        {
          return _attrDeviceTemplateRef;
        }
        set { _attrDeviceTemplateRef = value ; }
      }


   }
}
