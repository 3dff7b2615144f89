/*
 * Models a Function element that groups three child lists, Group, Coupler and Action, together
 * with an Id and a Name. Both constructors attach the attribute list, build the three lists with
 * this element as parent, sequence usage and bounds of one, and register them in _alElementList.
 * The elementInfos constructor also creates the string value. The AddNew methods delegate to the
 * matching list and return the child it creates.
 */
using System;
using System.Collections.Generic;
using XmlLib;

namespace XMLSolrodorConfig {
	/// <summary>
	/// Represents the Function element.
	/// </summary>
	public class FunctionType : CustomElementBase {
		#region protected vars
		/// <summary>Represents the Group1Type elements.</summary>
		protected Group1TypeList _listGroup1Type;
		/// <summary>Represents the Coupler1Type elements.</summary>
		protected Coupler1TypeList _listCoupler1Type;
		/// <summary>Represents the ActionType elements.</summary>
		protected ActionTypeList _listActionType;
		#endregion

		#region Constructors

		/// <summary>Constructor</summary>
		public FunctionType() : base("", "Function", "", ClassNameEnumeration.FunctionType) {
			_attributeList = new FunctionTypeAttributeList(this);
			_listGroup1Type = new Group1TypeList("", "Group", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_listCoupler1Type = new Coupler1TypeList("", "Coupler", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_listActionType = new ActionTypeList("", "Action", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			// _alElementList receives the lists in the order Group, Coupler, Action, and its
			// capacity of 3 matches them. Code that walks the child lists of a Function sees them
			// in this order.
			_alElementList = new List<XmlLib.ListBase>(3);
			_alElementList.Add(_listGroup1Type);
			_alElementList.Add(_listCoupler1Type);
			_alElementList.Add(_listActionType);
		}


		/// <summary>Constructor</summary>
		/// <param name="elementInfos">Contains the element's name, namespace URI, etc.</param>
		public FunctionType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.FunctionType) {
			// This is the same setup as the parameterless constructor plus _value from the element
			// infos. Keep the two constructors in step when adding or reordering a child list.
			_attributeList = new FunctionTypeAttributeList(this);
			_value = new XmlLib.XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");

			_listGroup1Type = new Group1TypeList("", "Group", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_listCoupler1Type = new Coupler1TypeList("", "Coupler", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_listActionType = new ActionTypeList("", "Action", "", "", XmlLib.XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<XmlLib.ListBase>(3);
			_alElementList.Add(_listGroup1Type);
			_alElementList.Add(_listCoupler1Type);
			_alElementList.Add(_listActionType);
		}

		#endregion
		#region self-defined public methods
		/// <summary>
		/// Adds a new object of type Group1Type.
		/// </summary>
		/// <returns>The newly created Group1Type object.</returns>
		public Group1Type AddNewGroup() {
			// No work is done here beyond delegating. The returned object comes from the Group
			// list's own AddNewGroup.
			return _listGroup1Type.AddNewGroup();
		}

		/// <summary>
		/// Adds a new object of type Coupler1Type.
		/// </summary>
		/// <returns>The newly created Coupler1Type object.</returns>
		public Coupler1Type AddNewCoupler() {
			return _listCoupler1Type.AddNewCoupler();
		}

		/// <summary>
		/// Adds a new object of type ActionType.
		/// </summary>
		/// <returns>The newly created ActionType object.</returns>
		public ActionType AddNewAction() {
			return _listActionType.AddNewAction();
		}

		#endregion
		#region public variable accessor methods
		/// <summary>
		/// Gets the Group1TypeList list.
		/// </summary>
		/// <value>The Group1TypeList list.</value>
		public Group1TypeList Group {
			get { return _listGroup1Type; }
		}

		/// <summary>
		/// Gets the Coupler1TypeList list.
		/// </summary>
		/// <value>The Coupler1TypeList list.</value>
		public Coupler1TypeList Coupler {
			get { return _listCoupler1Type; }
		}

		/// <summary>
		/// Gets the ActionTypeList list.
		/// </summary>
		/// <value>The ActionTypeList list.</value>
		public ActionTypeList Action {
			// Returns the list object itself, so callers read and change its entries directly.
			get { return _listActionType; }
		}

		/// <summary>
		/// Gets or sets the XmlAttribString.
		/// </summary>
		/// <value>The XmlAttribString.</value>
		public XmlLib.XmlAttribString Value {
			get { return (XmlLib.XmlAttribString)_value; }
		}

		/// <summary>
		/// Gets or sets the FunctionTypeAttributeList.
		/// </summary>
		/// <value>The FunctionTypeAttributeList.</value>
		public FunctionTypeAttributeList Attributes {
			// The getter cast relies on both constructors assigning a FunctionTypeAttributeList.
			get { return (FunctionTypeAttributeList)_attributeList; }
			set { _attributeList = value; }
		}
		#endregion
	}
}
