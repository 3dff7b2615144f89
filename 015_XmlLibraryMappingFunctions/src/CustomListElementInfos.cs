/*
 * Element info that adds a ClassNameEnumeration tag to the base list element info. Every other
 * argument, including the occurrence limits, is passed to the base unchanged.
 */
namespace XmlLibraryMappingFunctions
{
  public class CustomListElementInfos : XmlLib.ListElementInfos
  {
    private ClassNameEnumeration _cneClass;

    public CustomListElementInfos(ClassNameEnumeration cneClass, string sPrefix, string sElementName, string sNamespaceURI, 
      System.Type sysType, string sDefaultValue, XmlLib.XmlElementUsage useElement, int minOccurs, int maxOccurs)
      : base(sPrefix, sElementName, sNamespaceURI, sysType, sDefaultValue, useElement , minOccurs, maxOccurs)
    {
      _cneClass = cneClass;
    }


    public ClassNameEnumeration ClassNameEnumeration
    {

      get
      {
        return _cneClass;
      }

      // Settable, so the tag can change after construction.
      set
      {
        _cneClass = value;
      }

    }

  }
}
