/*
 * Typed list of DeviceTemplateMapping elements inside the DeviceTemplateMappings section. Its
 * element info requires at least one occurrence and sets int.MaxValue as the upper bound.
 */
using System.Xml.Serialization;
using System.Resources;
using XmlLib;


namespace XmlLibraryMappingFunctions
{
   public class DeviceTemplateMappingTypeList : CustomListBase   
   {
      private readonly CustomListElementInfos _listElementInfo;
      public DeviceTemplateMappingTypeList(string  sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue ,XmlLib.XmlElementUsage elementUsage, XmlLib.ElementBase parent, int minOccurs, int maxOccurs) : 
               base(parent, minOccurs,maxOccurs)
      {
         // The element info has a lower bound of 1 and an upper bound of int.MaxValue, unlike the
         // section list's 0 and 1.
         _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.DeviceTemplateMappingType, sPrefix, sElementName, sNamespaceURI,typeof(DeviceTemplateMappingType),sDefaultValue,elementUsage,1,int.MaxValue);
         AddElementInfo(_listElementInfo);
      }
     
      public DeviceTemplateMappingType First
      {
         get
         {
            return (DeviceTemplateMappingType) _list[0];
         }
      }
      public DeviceTemplateMappingType this[int i]
      {
         get
         {
            return (DeviceTemplateMappingType) _list[i]; 
         }
      }
      /// <summary>
      /// Creates the element through AddNewObject, keyed by the stored element name, and casts it
      /// to DeviceTemplateMappingType, the type named in this list's element info.
      /// </summary>
      public DeviceTemplateMappingType AddNewDeviceTemplateMapping()
      {
        return (DeviceTemplateMappingType) AddNewObject(_listElementInfo.ElementName);
      }

      public DeviceTemplateMappingType NewDeviceTemplateMapping()
      {
         return (DeviceTemplateMappingType) NewObject(_listElementInfo.ElementName);
      }

     

   }
}
