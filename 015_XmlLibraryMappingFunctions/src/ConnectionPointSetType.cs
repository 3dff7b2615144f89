/*
 * Element for one ConnectionPointSet that carries Id, Name and Description attributes and three
 * optional child lists, ConnectionPoint, Parameter and ParameterDefines, each created with passed
 * limits 1 and 1. Both constructors build the attribute list and the three child lists, and
 * register the lists in _alElementList in that order. The constructor that takes element infos
 * also creates the value attribute. Id and Name read the attribute values as plain strings for
 * IIdRo, and the two template arrays expose the ConnectionPoint and Parameter items through
 * interfaces, each built once and cached.
 */
using System.Collections.Generic;

namespace XmlLibraryMappingFunctions
{




  public class ConnectionPointSetType : CustomElementBase, IConnectionPointSetTemplate, IIdRo
  {


    // Provide embedded lists

    protected ConnectionPoint2TypeList _listConnectionPoint2Type;
    protected Parameter2TypeList _listParameter2Type;
    protected ParameterDefinesTypeList _listParameterDefinesType;

    /// <summary>
    /// Cache for ConnectionPointTemplates; it stays null until the first read.
    /// </summary>
    private IConnectionPointTemplate[] _cps;
    /// <summary>
    /// Cache for ParameterTemplates; it stays null until the first read.
    /// </summary>
    private ICPSParameterTemplate[] _cpsp;

    /// <summary> Create a new element </summary>
    public ConnectionPointSetType() : base("", "ConnectionPointSet", "", ClassNameEnumeration.ConnectionPointSetType)
    {   // list with embedded elements
      _attributeList = new ConnectionPointSetTypeAttributeList(this);
      _listConnectionPoint2Type = new ConnectionPoint2TypeList("", "ConnectionPoint", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
      _listParameter2Type = new Parameter2TypeList("", "Parameter", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
      _listParameterDefinesType = new ParameterDefinesTypeList("", "ParameterDefines", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
      _alElementList = new List<XmlLib.ListBase>(3);
      _alElementList.Add(_listConnectionPoint2Type);
      _alElementList.Add(_listParameter2Type);
      _alElementList.Add(_listParameterDefinesType);
    }

    /// <summary> create a element with restrictions as per schema</summary>
    public ConnectionPointSetType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.ConnectionPointSetType)
    {
      _attributeList = new ConnectionPointSetTypeAttributeList(this);
      // The value attribute takes its default and usage from the element infos, and only this
      // constructor sets it.
      _value = new XmlLib.XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");


      // list with embedded elements
      _listConnectionPoint2Type = new ConnectionPoint2TypeList("", "ConnectionPoint", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
      _listParameter2Type = new Parameter2TypeList("", "Parameter", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
      _listParameterDefinesType = new ParameterDefinesTypeList("", "ParameterDefines", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
      _alElementList = new List<XmlLib.ListBase>(3);
      _alElementList.Add(_listConnectionPoint2Type);
      _alElementList.Add(_listParameter2Type);
      _alElementList.Add(_listParameterDefinesType);


    }

    /// <summary> add a new element to the list </summary>
    public ConnectionPoint2Type AddNewConnectionPoint()
    {
      return _listConnectionPoint2Type.AddNewConnectionPoint();
    }

    /// <summary> add a new element to the list </summary>
    public Parameter2Type AddNewParameter()
    {
      return _listParameter2Type.AddNewParameter();
    }

    /// <summary> add a new element to the list </summary>
    public ParameterDefinesType AddNewParameterDefines()
    {
      return _listParameterDefinesType.AddNewParameterDefines();
    }




    public ConnectionPoint2TypeList ConnectionPoint
    {
      get { return _listConnectionPoint2Type; }
    }

    public Parameter2TypeList Parameter
    {
      get { return _listParameter2Type; }
    }

    public ParameterDefinesTypeList ParameterDefines
    {
      get { return _listParameterDefinesType; }
    }

    public XmlLib.XmlAttribString Value
    {
      get { return (XmlLib.XmlAttribString)(_value); }
    }

    /// <summary>
    /// Hides the base Attributes with the typed list. The getter casts _attributeList, so if
    /// another attribute list type is stored through the base, this getter throws
    /// InvalidCastException.
    /// </summary>
    public new ConnectionPointSetTypeAttributeList Attributes
    {
      get { return (ConnectionPointSetTypeAttributeList)_attributeList; }
      set { _attributeList = value; }
    }

    /// <summary>
    /// localization: Id 
    /// </summary>
    public string Id
    {
      // Reads the Id attribute's string value on every call; nothing is cached here.
      get { return Attributes.Id.Value; }
    }

    /// <summary>
    /// localization: Name 
    /// </summary>
    public string Name
    {
      get { return Attributes.Name.Value; }
    }


    #region IConnectionPointSetTemplate Members
    public IConnectionPointTemplate[] ConnectionPointTemplates
    {
      get
      {
        // Once built, the array is returned as is, so connection points added later do not appear
        // in it.
        if (_cps != null)
        {
          return _cps;
        }

        // Example: with three connection points the array gets length 3 and holds items 0 to 2 in
        // ElementList order. With none it is an empty array, which is non-null and so is cached
        // too.
        int iCnt = ConnectionPoint.Count;
        _cps = new IConnectionPointTemplate[iCnt];
        
        int i = 0;
        foreach(ConnectionPoint2Type cpt in ConnectionPoint.ElementList)
        {
          _cps[i++] = cpt;
        }
        return _cps;
      }
    }
    public ICPSParameterTemplate[] ParameterTemplates
    {
      get
      {
        if (_cpsp != null)
        {
          return _cpsp;
        }

        // Built the same way from the Parameter list: sized by Count, filled in ElementList order
        // and kept for later reads.
        int iCnt = Parameter.Count;
        _cpsp = new ICPSParameterTemplate[iCnt];

        int i = 0;
        foreach(Parameter2Type pt in Parameter.ElementList)
        {
          _cpsp[i++] = pt;
        }
        return _cpsp;
      }
    }

    #endregion
  }

}
