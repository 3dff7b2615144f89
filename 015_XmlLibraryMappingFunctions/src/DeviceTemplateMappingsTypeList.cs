/*
 * Typed list that holds the DeviceTemplateMappings section element. Its single element info allows
 * zero or one occurrence, and it adds typed access and creation over the base list.
 */
using System.Xml.Serialization;
using System.Resources;
using XmlLib;


namespace XmlLibraryMappingFunctions
{
   public class DeviceTemplateMappingsTypeList : CustomListBase   
   {
      private readonly CustomListElementInfos _listElementInfo;
      public DeviceTemplateMappingsTypeList(string  sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue ,XmlLib.XmlElementUsage elementUsage, XmlLib.ElementBase parent, int minOccurs, int maxOccurs) : 
               base(parent, minOccurs,maxOccurs)
      {
         // The element info bounds of 0 and 1 are fixed here, separately from the minOccurs and
         // maxOccurs that the caller passes to the base list.
         _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.DeviceTemplateMappingsType, sPrefix, sElementName, sNamespaceURI,typeof(DeviceTemplateMappingsType),sDefaultValue,elementUsage,0,1);
         AddElementInfo(_listElementInfo);
      }
     
      /// <summary>
      /// Reads index 0 directly, so the list must already hold an element.
      /// </summary>
      public DeviceTemplateMappingsType First
      {
         get
         {
            return (DeviceTemplateMappingsType) _list[0];
         }
      }
      public DeviceTemplateMappingsType this[int i]
      {
         get
         {
            return (DeviceTemplateMappingsType) _list[i]; 
         }
      }
      public DeviceTemplateMappingsType AddNewDeviceTemplateMappings()
      {
        return (DeviceTemplateMappingsType) AddNewObject(_listElementInfo.ElementName);
      }

      public DeviceTemplateMappingsType NewDeviceTemplateMappings()
      {
         return (DeviceTemplateMappingsType) NewObject(_listElementInfo.ElementName);
      }

     

   }
}
