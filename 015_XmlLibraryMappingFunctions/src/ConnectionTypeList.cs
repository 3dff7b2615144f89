/*
 * Typed list of Connection elements. One registered element info names the element, and First, the
 * indexer and the factory methods cast base list items back to ConnectionType.
 */
namespace XmlLibraryMappingFunctions
{


  public class ConnectionTypeList : CustomListBase
  {

    private readonly CustomListElementInfos  _listElementInfo;

    public ConnectionTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlLib.XmlElementUsage elementUsage, XmlLib.ElementBase parent, int minOccurs, int maxOccurs)
      : base(parent, minOccurs, maxOccurs)
    {
      // The element info always allows 0 to int.MaxValue items; the minOccurs and maxOccurs
      // arguments go only to the base list.
      _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ConnectionType, sPrefix, sElementName, sNamespaceURI, typeof(ConnectionType), sDefaultValue, elementUsage, 0, int.MaxValue);
      AddElementInfo(_listElementInfo);
    }

    public new ConnectionType First
    {
      get { return ((ConnectionType)_list[0]); }
    }

    public new ConnectionType this[int i]
    {
      // An out-of-range i is passed straight to _list.
      get { return ((ConnectionType)_list[i]); }
    }

    public ConnectionType AddNewConnection()
    {
      return (ConnectionType)AddNewObject(_listElementInfo.ElementName);
    }

    public ConnectionType NewConnection()
    {
      return ((ConnectionType)NewObject(_listElementInfo.ElementName));
    }

  }

}
