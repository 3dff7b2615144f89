/*
 * Typed list that holds ConnectionPointSets elements for a parent element and casts what the base
 * list stores back to ConnectionPointSetsType. Every accessor and factory method keys on the one
 * element info that the constructor registers.
 */
namespace XmlLibraryMappingFunctions
{


  public class ConnectionPointSetsTypeList : CustomListBase
  {

    private readonly CustomListElementInfos  _listElementInfo;

    public ConnectionPointSetsTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlLib.XmlElementUsage elementUsage, XmlLib.ElementBase parent, int minOccurs, int maxOccurs)
      : base(parent, minOccurs, maxOccurs)
    {
      // The element info always gets occurrence limits 0 and 1. The minOccurs and maxOccurs the
      // caller passes go only to the base list.
      _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ConnectionPointSetsType, sPrefix, sElementName, sNamespaceURI, typeof(ConnectionPointSetsType), sDefaultValue, elementUsage, 0, 1);
      AddElementInfo(_listElementInfo);
    }

    public new ConnectionPointSetsType First
    {
      // Hides the base First, so code holding a CustomListBase reference reaches the base version
      // instead.
      get { return ((ConnectionPointSetsType)_list[0]); }
    }

    public new ConnectionPointSetsType this[int i]
    {
      get { return ((ConnectionPointSetsType)_list[i]); }
    }

    public ConnectionPointSetsType AddNewConnectionPointSets()
    {
      return (ConnectionPointSetsType)AddNewObject(_listElementInfo.ElementName);
    }

    public ConnectionPointSetsType NewConnectionPointSets()
    {
      return ((ConnectionPointSetsType)NewObject(_listElementInfo.ElementName));
    }

  }

}
