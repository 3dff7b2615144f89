/*
 * Language element holding the LanguageId and LastModified attributes and two optional child
 * lists, Data and UiData, each reached through a typed property and an AddNew method.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
  public class LanguageType : CustomElementBase
  {
    protected DataTypeList _listDataType;
    protected UiDataTypeList _listUiDataType;
    public LanguageType() : base ("","Language","",ClassNameEnumeration.LanguageType)
    {
      _attributeList = new LanguageTypeAttributeList(this);
      // Each child list is built with this element as parent and then added to _alElementList; a
      // new child list needs both steps, as here.
      _listDataType = new DataTypeList("","Data","","",XmlElementUsage.xuOptional,this,1,1);
      _listUiDataType = new UiDataTypeList("","UiData","","",XmlElementUsage.xuOptional,this,1,1);
      // Capacity 2 matches the two child lists, and Data is registered before UiData.
      _alElementList = new List<ListBase>(2);
      _alElementList.Add(_listDataType);
      _alElementList.Add(_listUiDataType);
    }

    public LanguageType(ListElementInfos elementInfos) : base (elementInfos, ClassNameEnumeration.LanguageType)
    {
      _attributeList = new LanguageTypeAttributeList(this);
      // Only this constructor assigns _value here.
      _value = new XmlAttribString(this,"value",elementInfos.DefaultValue,elementInfos.XmlElementUsage,"");
      _listDataType = new DataTypeList("","Data","","",XmlElementUsage.xuOptional,this,1,1);
      _listUiDataType = new UiDataTypeList("","UiData","","",XmlElementUsage.xuOptional,this,1,1);
      _alElementList = new List<ListBase>(2);
      _alElementList.Add(_listDataType);
      _alElementList.Add(_listUiDataType);
    }

    /// <summary>
    /// Both AddNew methods delegate to their list, which casts the created object to the list's
    /// typed element class.
    /// </summary>
    public DataType AddNewData()
    {
      return _listDataType.AddNewData();
    }

    public UiDataType AddNewUiData()
    {
      return _listUiDataType.AddNewUiData();
    }

    public DataTypeList Data { get { return _listDataType; } }
    public UiDataTypeList UiData { get { return _listUiDataType; } }
    public XmlAttribString Value { get { return (XmlAttribString)_value; } }
    public LanguageTypeAttributeList Attributes {
      get{ return (LanguageTypeAttributeList)_attributeList; }
      set{ _attributeList = value; }
    }
  }
  // end of class LanguageType
} // end of namespace XmlLibraryMappingFunctions
