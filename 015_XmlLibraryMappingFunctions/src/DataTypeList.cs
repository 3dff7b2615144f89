/*
 * Typed list of Data elements. It registers one element info for DataType, with no lower bound and
 * int.MaxValue as the upper bound, and adds typed indexers and creation methods over the base
 * list.
 */
using System.Xml.Serialization;
using System.Resources;
using XmlLib;


namespace XmlLibraryMappingFunctions
{
   public class DataTypeList : CustomListBase   
   {
      private readonly CustomListElementInfos _listElementInfo;
      public DataTypeList(string  sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue ,XmlLib.XmlElementUsage elementUsage, XmlLib.ElementBase parent, int minOccurs, int maxOccurs) : 
               base(parent, minOccurs,maxOccurs)
      {
         _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.DataType, sPrefix, sElementName, sNamespaceURI,typeof(DataType),sDefaultValue,elementUsage,0,int.MaxValue);
         AddElementInfo(_listElementInfo);
      }
     
      /// <summary>
      /// Reads index 0 directly, so the list must hold at least one element.
      /// </summary>
      public DataType First
      {
         get
         {
            return (DataType) _list[0];
         }
      }
      public DataType this[int i]
      {
         get
         {
            return (DataType) _list[i]; 
         }
      }
      /// <summary>
      /// The element name stored in _listElementInfo selects which registered info the base uses,
      /// and the created object is cast to DataType.
      /// </summary>
      public DataType AddNewData()
      {
        return (DataType) AddNewObject(_listElementInfo.ElementName);
      }

      public DataType NewData()
      {
         return (DataType) NewObject(_listElementInfo.ElementName);
      }

     

   }
}
