/*
 * Models a Stub element that owns one list of ConnectionPoint children and one list of Parameter
 * children, plus its own attribute list. Both constructors build the same structure in the same
 * order: first the attribute list bound to this element, then the two child lists, then
 * _alElementList holding ConnectionPoint before Parameter. Only the constructor that takes
 * ListElementInfos assigns _value, using that info's default value and usage. The AddNew methods
 * forward to the matching list, which creates the child.
 */
namespace XmlLibraryMappingFunctions
{
	using System.Collections.Generic;

	using Log;

	using XmlLib;

	//StubType
	public class StubType : CustomElementBase
	{
		/// <summary>
		/// Holds every ConnectionPoint child; the same instance is returned by the ConnectionPoint
		/// property and also sits first in _alElementList.
		/// </summary>
		protected ConnectionPoint1TypeList _listConnectionPoint1Type;
		/// <summary>
		/// Holds every Parameter child; it is registered second in _alElementList, after the
		/// ConnectionPoint list.
		/// </summary>
		protected Parameter1TypeList _listParameter1Type;

		// Default constructor
		public StubType() : base("", "Stub", "", ClassNameEnumeration.StubType)
		{
			// The attribute list gets this element as its parent, so each attribute it creates is
			// tied to this Stub.
			_attributeList = new StubTypeAttributeList(this as ElementBase);
			_listConnectionPoint1Type = new ConnectionPoint1TypeList("", "ConnectionPoint", "", "", XmlElementUsage.xuOptional, this as ElementBase, 1, 1);
			_listParameter1Type = new Parameter1TypeList("", "Parameter", "", "", XmlElementUsage.xuOptional, this as ElementBase, 1, 1);
			// Capacity 2 matches the two lists added next; their order here is the order in which
			// the base class sees the child lists.
			_alElementList = new List<ListBase>(2);
			_alElementList.Add(_listConnectionPoint1Type as ListBase);
			_alElementList.Add(_listParameter1Type as ListBase);
		}

		// Constuctor with element info param
		public StubType(ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.StubType)
		{
			_attributeList = new StubTypeAttributeList(this as ElementBase);
			// The element's text value takes its default and usage from the list element info that
			// created this instance, with an empty type name.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
			_listConnectionPoint1Type = new ConnectionPoint1TypeList("", "ConnectionPoint", "", "", XmlElementUsage.xuOptional, this as ElementBase, 1, 1);
			_listParameter1Type = new Parameter1TypeList("", "Parameter", "", "", XmlElementUsage.xuOptional, this as ElementBase, 1, 1);
			_alElementList = new List<ListBase>(2);
			_alElementList.Add(_listConnectionPoint1Type as ListBase);
			_alElementList.Add(_listParameter1Type as ListBase);
		}

		// Introductions methods for ConnectionPoint
		public ConnectionPoint1Type AddNewConnectionPoint()
		{
			// Returns whatever ConnectionPoint1TypeList.AddNewConnectionPoint returns; this class
			// adds no logic of its own.
			return _listConnectionPoint1Type.AddNewConnectionPoint();
		}

		// Introductions methods for Parameter
		public Parameter1Type AddNewParameter()
		{
			return _listParameter1Type.AddNewParameter();
		}


		// Properties

		#region ConnectionPoint

		/// <summary>
		/// Element ConnectionPoint
		/// </summary>
		public ConnectionPoint1TypeList ConnectionPoint
		{
			get { return _listConnectionPoint1Type; }
		}

		#endregion

		#region Parameter

		/// <summary>
		/// Element Parameter
		/// </summary>
		public Parameter1TypeList Parameter
		{
			get { return _listParameter1Type; }
		}

		#endregion


		#region Value

		/// <summary>
		/// Element Value
		/// </summary>
		public XmlAttribString Value
		{
			// Cast with as, so the result is null if _value holds no XmlAttribString.
			get { return _value as XmlAttribString; }
		}

		#endregion

		#region Attributes

		/// <summary>
		/// Element Attributes
		/// </summary>
		public StubTypeAttributeList Attributes
		{
			// The getter returns null when the base field holds some other AttributeList type.
			get { return _attributeList as StubTypeAttributeList; }
			// The setter stores null when given anything that is not a StubTypeAttributeList,
			// because of the as cast.
			set { _attributeList = value as StubTypeAttributeList; }
		}

		#endregion
	}// END CLASS DEFINITION StubType
}
