/*
 * Maps the LightFixture element. The file has a list class holding any number of fixtures, an
 * attribute list with optional IsRGB and LightPointCount, and the element class itself. Unlike the
 * flat elements nearby, each LightFixtureType owns a child list of PlanElement1Type entries,
 * registered in _alElementList as its only child list. Both constructors build the attribute list
 * and the child list the same way, and only the one taking ListElementInfos also creates the text
 * value. New plan elements are added through the fixture, which forwards the call to its child
 * list.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using XmlLib;

namespace XmlLibraryProject
{
	public class LightFixtureTypeList : CustomListBase
	{
		#region privates
		private readonly CustomListElementInfos _listElementInfo;
		#endregion privates

		public LightFixtureTypeList(String sPrefix, string sElementName, string sNamespaceURI, String sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
			: base(parent, minOccurs, maxOccurs)
		{
			// The element info bounds are fixed at 0 and Int32.MaxValue, independent of the
			// minOccurs and maxOccurs forwarded to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.LightFixtureType, sPrefix, sElementName, sNamespaceURI, typeof(LightFixtureType), sDefaultValue, elementUsage, 0, Int32.MaxValue);
			AddElementInfo(_listElementInfo);
		}

		#region public members
		
		/// <summary>
		/// returns first element in list
		/// note: it does not remove the item from the list
		/// </summary>
		public LightFixtureType First{
			get{
				return (LightFixtureType) _list[0];
			}
		}

		public LightFixtureType this[int i]{
			get{
				return (LightFixtureType) _list[i];
			}
		}

		/// <summary>
		/// Create a new LightFixtureType element, append it to the list, and return it
		/// </summary>
		public LightFixtureType AddNewLightFixture()
		{
			return (LightFixtureType) AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Create a new LightFixtureType classcontained within this class, NOT appended to the _list
		/// </summary>
		public LightFixtureType NewLightFixture() {
			return (LightFixtureType) NewObject(_listElementInfo.ElementName);
		}

		#endregion public members
	}
	public class LightFixtureTypeAttributeList : AttributeList
	{
			#region privates
			private XmlAttribBoolean _attrIsRGB;
			private XmlAttribInteger _attrLightPointCount;
		#endregion privates

		public LightFixtureTypeAttributeList(ElementBase parent)
			: base(parent)
		{
			// IsRGB is an xs:boolean and LightPointCount an xs:int; both are optional and bound to
			// the owning fixture rather than to this list.
			_attrIsRGB = new XmlAttribBoolean(parent, "IsRGB", "", XmlElementUsage.xuOptional, "xs:boolean");
			_attrLightPointCount = new XmlAttribInteger(parent, "LightPointCount", "", XmlElementUsage.xuOptional, "xs:int");

			ListOfAttributes = new List<XmlAttribBase>(2);
			ListOfAttributes.Add(_attrIsRGB);
			ListOfAttributes.Add(_attrLightPointCount);
		}
		#region public members

		/// <summary>
		///[<span class='elementNamespace'>xs</span>:<span class='elementName'>boolean </span>][<span class='elementUsage'>Optional</span>]
		///</summary>
		public XmlAttribBoolean IsRGB{
			get{
				return _attrIsRGB;
			}
			set{
				_attrIsRGB = value;
			}
		}
		/// <summary>
		///[<span class='elementNamespace'>xs</span>:<span class='elementName'>int </span>][<span class='elementUsage'>Optional</span>]
		///</summary>
		public XmlAttribInteger LightPointCount{
			get{
				return _attrLightPointCount;
			}
			set{
				_attrLightPointCount = value;
			}
		}
		#endregion public members
	}
	/******************************************************************************/
	public class LightFixtureType : CustomElementBase
	{
		#region privates
		/// <summary>
		/// Protected, so derived element classes can reach the child list directly; the public
		/// route is the PlanElement property.
		/// </summary>
		protected PlanElement1TypeList _listPlanElement1Type;
		#endregion privates

		public LightFixtureType()
				: base("", "LightFixture", "", ClassNameEnumeration.LightFixtureType)
		{
			_attributeList = new LightFixtureTypeAttributeList(this);

			// The child list is created with element name PlanElement, usage OPTIONAL, occurrence
			// bounds 1 and 1, and this fixture as its parent.
			_listPlanElement1Type = new PlanElement1TypeList("", "PlanElement", "", "", XmlElementUsage.xuOptional, this, 1, 1);

			// _alElementList holds this element's child lists, with capacity 1 because PlanElement
			// is the only one.
			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listPlanElement1Type);
		}

		public LightFixtureType(ListElementInfos elementInfos)
				: base(elementInfos, ClassNameEnumeration.LightFixtureType)
		{
			_attributeList = new LightFixtureTypeAttributeList(this);
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");

			// Same child list as in the parameterless constructor, so a change to one construction
			// path must be mirrored in the other.
			_listPlanElement1Type = new PlanElement1TypeList("", "PlanElement", "", "", XmlElementUsage.xuOptional, this, 1, 1);

			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listPlanElement1Type);
		}

		#region public members
		/// <summary>
		/// Typesystem type: xs:string
		///</summary>
		public XmlAttribString Value{
			get{
				return (XmlAttribString)_value;
			}
		}

		public LightFixtureTypeAttributeList Attributes{
			get{
				return (LightFixtureTypeAttributeList) _attributeList;
			}
			set{
				_attributeList = value;
			}
		}

		public PlanElement1Type AddNewPlanElement() {
			// Delegates to the child list's AddNewPlanElement and returns its result unchanged.
			return _listPlanElement1Type.AddNewPlanElement();
		}

		public PlanElement1TypeList PlanElement{
			get{
				return _listPlanElement1Type;
			}
		}

		#endregion public members
	}
}
