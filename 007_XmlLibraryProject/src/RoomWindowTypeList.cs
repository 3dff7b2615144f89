/*
 * Models the RoomWindow element, whose single required PlanElement child is kept in a
 * PlanElement4TypeList. RoomWindowTypeList registers an info with bounds 0 to int.MaxValue, so a
 * parent may hold any number of windows, and it casts what the base creates by that element name.
 * Each RoomWindowType creates its child list in both constructors and lists it in _alElementList.
 * AddNewPlanElement and the PlanElement property work on that one list.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject
{
	/// <summary>
	/// Referenced class RoomWindowTypeList.
	/// </summary>
	public class RoomWindowTypeList: 
		CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;

		public RoomWindowTypeList(string sPrefix, string sElementName,
			string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage,ElementBase parent, 
			int minOccurs, int maxOccurs):
			base(parent, minOccurs, maxOccurs)
		{
			// The info's bounds are 0 and int.MaxValue, fixed here regardless of the arguments
			// given to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.RoomWindowType, sPrefix, sElementName,
				sNamespaceURI, typeof(RoomWindowType), sDefaultValue, elementUsage, 0, int.MaxValue);
			AddElementInfo(_listElementInfo);
		}

		/// <summary>
		/// The first RoomWindowTypeList inList.
		/// </summary>
		public RoomWindowType First
		{
			get
			{
				// Zero windows is valid, so index 0 is only readable once a window has been added
				// or read.
				return (RoomWindowType)_list[0];
			}
		}

		/// <summary>
		/// Accessor for the objects in the list.
		/// </summary>
		public RoomWindowType this[int i]
		{
			get
			{
				return (RoomWindowType)_list[i];
			}
		}

		/// <summary>
		/// Adds a new RoomWindowType and returns a reference to it.
		/// </summary>
		public RoomWindowType AddNewRoomWindow()
		{
			// Relies on the base returning a RoomWindowType for this element name; any other type
			// fails the cast.
			return (RoomWindowType)base.AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Returns a new RoomWindowType.
		/// </summary>
		public RoomWindowType NewRoomWindow()
		{
			return (RoomWindowType)base.NewObject(_listElementInfo.ElementName);
		}
	}

	/// <summary>
	/// Referenced class RoomWindowType.
	/// </summary>
	public class RoomWindowType: CustomElementBase
	{
		/// <summary>
		/// Variable containing the list PlanElement4TypeList.
		/// </summary>
		protected PlanElement4TypeList _listPlanElement4Type;

		/// <summary>
		/// The element name is RoomWindow with an empty prefix and namespace, and no _value is
		/// created here.
		/// </summary>
		public RoomWindowType(): base("", "RoomWindow", "", ClassNameEnumeration.RoomWindowType)
		{
			// Initialize the list list PlanElement
			_listPlanElement4Type = new PlanElement4TypeList("", "PlanElement", "", "",
				XmlElementUsage.xuRequired, this, 1, 1);

			// Puts the child list into _alElementList, sized for its one entry, alongside the
			// typed field.
			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listPlanElement4Type);
		}

		/// <summary>
		/// Initializes a new instance of the RoomWindowType class.
		/// </summary>
		public RoomWindowType(ListElementInfos elementInfos):
			base(elementInfos, ClassNameEnumeration.RoomWindowType)
		{
			// The text value has an empty schema type string, with default and usage taken from
			// the element infos.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, 
				elementInfos.XmlElementUsage, @"");

			// Initialize the list list PlanElement
			_listPlanElement4Type = new PlanElement4TypeList("", "PlanElement", "", "",
				XmlElementUsage.xuRequired, this, 1, 1);

			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listPlanElement4Type);
		}

		public PlanElement4Type AddNewPlanElement()
		{
			// Passes the call to the PlanElement4TypeList and returns the PlanElement4Type it
			// creates.
			return _listPlanElement4Type.AddNewPlanElement(); 
		}

		/// <summary>
		/// Accessor for the attribute list list PlanElement containing PlanElement4TypeList objects.
		/// </summary>
		public PlanElement4TypeList PlanElement
		{
			get
			{
				return _listPlanElement4Type;
			}
		}


		/// <summary>
		/// Accessor for Value.
		/// </summary>
		public XmlAttribString Value
		{
			get
			{
				return (XmlAttribString)_value;
			}
		}
	}
}
