/*
 * Element for a ConnectionPointSets node whose only child list is ConnectionPointSet, with usage
 * Required and passed limits 1 and 1. Both constructors build that list and register it as the
 * single entry of _alElementList. The constructor that takes element infos also creates the value
 * attribute from their default value and usage. Callers add sets through AddNewConnectionPointSet
 * and read them either as the typed list or as the interface array ConnectionPointSets.
 */
using System.Collections.Generic;

namespace XmlLibraryMappingFunctions
{




  public class ConnectionPointSetsType : CustomElementBase, IConnectionPointSetsTemplate
  {


    // Provide embedded lists

    protected ConnectionPointSetTypeList _listConnectionPointSetType;

    private IConnectionPointSetTemplate[] _listIConnectionPointSet;

    /// <summary> Create a new element </summary>
    public ConnectionPointSetsType() : base("", "ConnectionPointSets", "", ClassNameEnumeration.ConnectionPointSetsType)
    {   // list with embedded elements
      _listConnectionPointSetType = new ConnectionPointSetTypeList("", "ConnectionPointSet", "", "", XmlLib.XmlElementUsage.xuRequired, this, 1, 1);
      _alElementList = new List<XmlLib.ListBase>(1);
      _alElementList.Add(_listConnectionPointSetType);
    }

    /// <summary> create a element with restrictions as per schema</summary>
    public ConnectionPointSetsType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.ConnectionPointSetsType)
    {
      // Only this constructor assigns _value, so on an element made with the parameterless
      // constructor Value casts whatever the base left in _value.
      _value = new XmlLib.XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");


      // list with embedded elements
      _listConnectionPointSetType = new ConnectionPointSetTypeList("", "ConnectionPointSet", "", "", XmlLib.XmlElementUsage.xuRequired, this, 1, 1);
      _alElementList = new List<XmlLib.ListBase>(1);
      _alElementList.Add(_listConnectionPointSetType);


    }

    /// <summary> add a new element to the list </summary>
    public ConnectionPointSetType AddNewConnectionPointSet()
    {
      return _listConnectionPointSetType.AddNewConnectionPointSet();
    }




    public ConnectionPointSetTypeList ConnectionPointSet
    {
      get { return _listConnectionPointSetType; }
    }

    public XmlLib.XmlAttribString Value
    {
      get { return (XmlLib.XmlAttribString)(_value); }
    }

    #region IConnectionPointSetsTemplate Members

    public IConnectionPointSetTemplate[] ConnectionPointSets
    {
      get
      {
        // A non-null array, even an empty one, is returned as is while its length matches the
        // list. Example: with two sets, the first read copies items 0 and 1 into a new array of
        // length 2, and later reads rebuild it once more sets have been added since.
        if (_listIConnectionPointSet != null && _listIConnectionPointSet.Length == _listConnectionPointSetType.Count)
        {
          return _listIConnectionPointSet;
        }

        _listIConnectionPointSet = new IConnectionPointSetTemplate[_listConnectionPointSetType.Count];
        for (int i = 0; i < _listConnectionPointSetType.Count; i++)
        {
          _listIConnectionPointSet[i] = _listConnectionPointSetType[i];
        }
        return _listIConnectionPointSet;
      }
    }

    #endregion
  }

}
