/*
 * Typed list of ConnectionPoint elements that registers one element info and casts base list items
 * back to ConnectionPointType in First, the indexer and the factory methods.
 */
namespace XmlLibraryMappingFunctions
{


  public class ConnectionPointTypeList : CustomListBase
  {

    private readonly CustomListElementInfos  _listElementInfo;

    public ConnectionPointTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlLib.XmlElementUsage elementUsage, XmlLib.ElementBase parent, int minOccurs, int maxOccurs)
      : base(parent, minOccurs, maxOccurs)
    {
      // The element info always allows zero to int.MaxValue items, whatever minOccurs and
      // maxOccurs the caller gives the base.
      _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ConnectionPointType, sPrefix, sElementName, sNamespaceURI, typeof(ConnectionPointType), sDefaultValue, elementUsage, 0, int.MaxValue);
      AddElementInfo(_listElementInfo);
    }

    public new ConnectionPointType First
    {
      // Reads index 0 without a check, so the list must hold at least one item.
      get { return ((ConnectionPointType)_list[0]); }
    }

    public new ConnectionPointType this[int i]
    {
      get { return ((ConnectionPointType)_list[i]); }
    }

    public ConnectionPointType AddNewConnectionPoint()
    {
      return (ConnectionPointType)AddNewObject(_listElementInfo.ElementName);
    }

    public ConnectionPointType NewConnectionPoint()
    {
      return ((ConnectionPointType)NewObject(_listElementInfo.ElementName));
    }

  }

}
