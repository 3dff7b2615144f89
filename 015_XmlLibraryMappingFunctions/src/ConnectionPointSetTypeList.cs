/*
 * Typed list of ConnectionPointSet elements. It registers one element info and casts base list
 * items back to ConnectionPointSetType for First, the indexer and the two factory methods.
 */
namespace XmlLibraryMappingFunctions
{


  public class ConnectionPointSetTypeList : CustomListBase
  {

    private readonly CustomListElementInfos  _listElementInfo;

    public ConnectionPointSetTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlLib.XmlElementUsage elementUsage, XmlLib.ElementBase parent, int minOccurs, int maxOccurs)
      : base(parent, minOccurs, maxOccurs)
    {
      // The element info always asks for at least one and at most int.MaxValue items, independent
      // of the minOccurs and maxOccurs handed to the base.
      _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ConnectionPointSetType, sPrefix, sElementName, sNamespaceURI, typeof(ConnectionPointSetType), sDefaultValue, elementUsage, 1, int.MaxValue);
      AddElementInfo(_listElementInfo);
    }

    public new ConnectionPointSetType First
    {
      get { return ((ConnectionPointSetType)_list[0]); }
    }

    public new ConnectionPointSetType this[int i]
    {
      get { return ((ConnectionPointSetType)_list[i]); }
    }

    public ConnectionPointSetType AddNewConnectionPointSet()
    {
      // If the stored item is of another type, this cast throws InvalidCastException.
      return (ConnectionPointSetType)AddNewObject(_listElementInfo.ElementName);
    }

    public ConnectionPointSetType NewConnectionPointSet()
    {
      return ((ConnectionPointSetType)NewObject(_listElementInfo.ElementName));
    }

  }

}
