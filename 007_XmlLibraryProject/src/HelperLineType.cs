/*
 * Models a HelperLine element that has no attributes of its own and one kind of child, a
 * PlanElement list of PlanElement2Type. Both constructors build and register that list. Only the
 * constructor taking ListElementInfos also creates the text value.
 */
using System;
using System.Collections.Generic;

namespace XmlLibraryProject
{
	public class HelperLineType : CustomElementBase
	{
		#region Attribute
		#endregion

		#region Element
		protected PlanElement2TypeList _listPlanElement2Type;
		#endregion

		public HelperLineType() : base("", "HelperLine", "", ClassNameEnumeration.HelperLineType)
		{
			// Unlike the optional children of the other element types here, this child list is
			// marked required, and it gets minOccurs 1 and maxOccurs 1.
			_listPlanElement2Type = new PlanElement2TypeList("", "PlanElement", "", "", XmlLib.XmlElementUsage.xuRequired, this, 1, 1);
			_alElementList = new List<XmlLib.ListBase>(1);
			_alElementList.Add(_listPlanElement2Type);
		}

		public HelperLineType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.HelperLineType)
		{
			_value = new XmlLib.XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
			_listPlanElement2Type = new PlanElement2TypeList("", "PlanElement", "", "", XmlLib.XmlElementUsage.xuRequired, this, 1, 1);
			_alElementList = new List<XmlLib.ListBase>(1);
			_alElementList.Add(_listPlanElement2Type);
		}
		/// <summary>
		/// Forwards to the PlanElement list and returns its result.
		/// </summary>
		public PlanElement2Type AddNewPlanElement()
		{
			return _listPlanElement2Type.AddNewPlanElement();
		}
		#region Properties
		public PlanElement2TypeList PlanElement
		{
			get { return _listPlanElement2Type; }
		}
		public XmlLib.XmlAttribString Value
		{
		  get { return (XmlLib.XmlAttribString) _value; }
		}
		#endregion

	}
}
