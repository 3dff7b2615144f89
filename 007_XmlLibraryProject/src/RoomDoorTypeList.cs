/*
 * Models the RoomDoor element, whose content is one required PlanElement child held in a
 * PlanElement3TypeList. RoomDoorTypeList registers an element info that allows zero to
 * int.MaxValue doors and creates them through the base by element name. Each RoomDoorType builds
 * its child list in both constructors and registers it in _alElementList. AddNewPlanElement
 * forwards to that child list.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject
{
	/// <summary>
	/// Referenced class RoomDoorTypeList.
	/// </summary>
	public class RoomDoorTypeList: 
		CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;

		public RoomDoorTypeList(string sPrefix, string sElementName,
			string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage,ElementBase parent, 
			int minOccurs, int maxOccurs):
			base(parent, minOccurs, maxOccurs)
		{
			// The bounds 0 and int.MaxValue are fixed here, whatever minOccurs and maxOccurs the
			// caller gives the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.RoomDoorType, sPrefix, sElementName,
				sNamespaceURI, typeof(RoomDoorType), sDefaultValue, elementUsage, 0, int.MaxValue);
			AddElementInfo(_listElementInfo);
		}

		/// <summary>
		/// The first RoomDoorTypeList inList.
		/// </summary>
		public RoomDoorType First
		{
			get
			{
				// Reads index 0 without a count check. Because zero doors are allowed, callers
				// must know a door exists first.
				return (RoomDoorType)_list[0];
			}
		}

		/// <summary>
		/// Accessor for the objects in the list.
		/// </summary>
		public RoomDoorType this[int i]
		{
			get
			{
				return (RoomDoorType)_list[i];
			}
		}

		/// <summary>
		/// Adds a new RoomDoorType and returns a reference to it.
		/// </summary>
		public RoomDoorType AddNewRoomDoor()
		{
			return (RoomDoorType)base.AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Returns a new RoomDoorType.
		/// </summary>
		public RoomDoorType NewRoomDoor()
		{
			return (RoomDoorType)base.NewObject(_listElementInfo.ElementName);
		}
	}

	/// <summary>
	/// Referenced class RoomDoorType.
	/// </summary>
	public class RoomDoorType: CustomElementBase
	{
		/// <summary>
		/// Variable containing the list PlanElement3TypeList.
		/// </summary>
		protected PlanElement3TypeList _listPlanElement3Type;

		/// <summary>
		/// Without element infos, the element name is RoomDoor with an empty prefix and namespace,
		/// and _value is not assigned here.
		/// </summary>
		public RoomDoorType(): base("", "RoomDoor", "", ClassNameEnumeration.RoomDoorType)
		{
			// Initialize the list list PlanElement
			_listPlanElement3Type = new PlanElement3TypeList("", "PlanElement", "", "",
				XmlElementUsage.xuRequired, this, 1, 1);

			// Besides keeping the typed field, the child list is placed in the element's list of
			// child lists, which is sized for its one entry.
			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listPlanElement3Type);
		}

		/// <summary>
		/// Initializes a new instance of the RoomDoorType class.
		/// </summary>
		public RoomDoorType(ListElementInfos elementInfos):
			base(elementInfos, ClassNameEnumeration.RoomDoorType)
		{
			// The text value gets an empty schema type string, and its default and usage come from
			// the element infos.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, 
				elementInfos.XmlElementUsage, @"");

			// Initialize the list list PlanElement
			_listPlanElement3Type = new PlanElement3TypeList("", "PlanElement", "", "",
				XmlElementUsage.xuRequired, this, 1, 1);

			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listPlanElement3Type);
		}

		public PlanElement3Type AddNewPlanElement()
		{
			// Forwards to the child list, which creates the PlanElement3Type.
			return _listPlanElement3Type.AddNewPlanElement(); 
		}

		/// <summary>
		/// Accessor for the attribute list list PlanElement containing PlanElement3TypeList objects.
		/// </summary>
		public PlanElement3TypeList PlanElement
		{
			get
			{
				return _listPlanElement3Type;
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
