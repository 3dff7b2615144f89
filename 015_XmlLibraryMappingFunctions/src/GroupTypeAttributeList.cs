/*
 * Attribute set of a Group element: twelve typed attributes, each bound to the owning element and
 * collected in ListOfAttributes in declaration order, with a typed property per attribute.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
  public class GroupTypeAttributeList : AttributeList
  {
    /// <summary>
    /// Id uses the ID-typed attribute class, while the two references below are plain strings typed
    /// IDREF_t; GroupType resolves them through IdDictionary.
    /// </summary>
    private XmlAttribId _attrId;
    private XmlAttribString _attrName;
    private XmlAttribString _attrDescription;
    private XmlAttribString _attrSortText;
    private XmlAttribString _attrGroupableIdRef;
    private XmlAttribString _attrGroupGroupIdRef;
    private XmlAttribString _attrSymbolId;
    private XmlAttribString _attrParameterHelpId;
    private XmlAttribString _attrGroupHelpId;
    private XmlAttribString _attrTooltipTitle;
    private XmlAttribString _attrTooltip;
    private XmlAttribBoolean _attrVisibleInAddMenu;

    public GroupTypeAttributeList(ElementBase parent) : base (parent)
    {
      // The required attributes are Id, Name, SortText, GroupableIdRef, GroupGroupIdRef and
      // SymbolId; Description and the two help ids are optional, and the last three use INHERIT.
      _attrId = new XmlAttribId(parent,"Id","",XmlElementUsage.xuRequired,"xs:ID");
      _attrName = new XmlAttribString(parent,"Name","",XmlElementUsage.xuRequired,"LanguageDependentString_t");
      _attrDescription = new XmlAttribString(parent,"Description","",XmlElementUsage.xuOptional,"xs:string");
      _attrSortText = new XmlAttribString(parent,"SortText","",XmlElementUsage.xuRequired,"LanguageDependentString_t");
      _attrGroupableIdRef = new XmlAttribString(parent,"GroupableIdRef","",XmlElementUsage.xuRequired,"IDREF_t");
      _attrGroupGroupIdRef = new XmlAttribString(parent,"GroupGroupIdRef","",XmlElementUsage.xuRequired,"IDREF_t");
      // SymbolId is typed as a language-dependent string, like Name and SortText, not as an id
      // reference.
      _attrSymbolId = new XmlAttribString(parent,"SymbolId","",XmlElementUsage.xuRequired,"LanguageDependentString_t");
      _attrParameterHelpId = new XmlAttribString(parent,"ParameterHelpId","",XmlElementUsage.xuOptional,"xs:string");
      _attrGroupHelpId = new XmlAttribString(parent,"GroupHelpId","",XmlElementUsage.xuOptional,"xs:string");
      // Only these last three attributes carry default text; the two tooltip defaults are kept
      // exactly as given.
      _attrTooltipTitle = new XmlAttribString(parent,"TooltipTitle","TooltipTitle  {1}",XmlElementUsage.xuOptionalWithDefaultValue,"LanguageDependentString_t");
      _attrTooltip = new XmlAttribString(parent,"Tooltip","Tooltip {0}",XmlElementUsage.xuOptionalWithDefaultValue,"LanguageDependentString_t");
      // VisibleInAddMenu defaults to true, and GroupType exposes it as VisibleInMenue.
      _attrVisibleInAddMenu = new XmlAttribBoolean(parent,"VisibleInAddMenu","true",XmlElementUsage.xuOptionalWithDefaultValue,"xs:boolean");

      // The capacity matches the twelve attributes added below; a new attribute needs a field, a
      // constructor line, an Add here and a property.
      ListOfAttributes = new List<XmlAttribBase>(12);
      ListOfAttributes.Add(_attrId);
      ListOfAttributes.Add(_attrName);
      ListOfAttributes.Add(_attrDescription);
      ListOfAttributes.Add(_attrSortText);
      ListOfAttributes.Add(_attrGroupableIdRef);
      ListOfAttributes.Add(_attrGroupGroupIdRef);
      ListOfAttributes.Add(_attrSymbolId);
      ListOfAttributes.Add(_attrParameterHelpId);
      ListOfAttributes.Add(_attrGroupHelpId);
      ListOfAttributes.Add(_attrTooltipTitle);
      ListOfAttributes.Add(_attrTooltip);
      ListOfAttributes.Add(_attrVisibleInAddMenu);
    }
    /// <summary>
    /// Setters replace only the field; the object already placed in ListOfAttributes stays there,
    /// so a replaced attribute is no longer the one in the list.
    /// </summary>
    public XmlAttribId Id {get { return _attrId; } set { _attrId=value;}}
    public XmlAttribString Name {get { return _attrName; } set { _attrName=value;}}
    public XmlAttribString Description {get { return _attrDescription; } set { _attrDescription=value;}}
    public XmlAttribString SortText {get { return _attrSortText; } set { _attrSortText=value;}}
    public XmlAttribString GroupableIdRef {get { return _attrGroupableIdRef; } set { _attrGroupableIdRef=value;}}
    public XmlAttribString GroupGroupIdRef {get { return _attrGroupGroupIdRef; } set { _attrGroupGroupIdRef=value;}}
    public XmlAttribString SymbolId {get { return _attrSymbolId; } set { _attrSymbolId=value;}}
    public XmlAttribString ParameterHelpId {get { return _attrParameterHelpId; } set { _attrParameterHelpId=value;}}
    public XmlAttribString GroupHelpId {get { return _attrGroupHelpId; } set { _attrGroupHelpId=value;}}
    public XmlAttribString TooltipTitle {get { return _attrTooltipTitle; } set { _attrTooltipTitle=value;}}
    public XmlAttribString Tooltip {get { return _attrTooltip; } set { _attrTooltip=value;}}
    public XmlAttribBoolean VisibleInAddMenu {get { return _attrVisibleInAddMenu; } set { _attrVisibleInAddMenu=value;}}
  } // end of class GroupTypeAttributeList
} // end of namespace XmlLibraryMappingFunctions
