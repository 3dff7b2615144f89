/*
 * Models the Room element, which holds exactly one required PlanElement child in a
 * PlanElementTypeList. RoomTypeList registers an info that allows any number of rooms from zero
 * up, and it creates rooms by passing that element name to the base. Both RoomType constructors
 * create the child list and add it to _alElementList. The typed PlanElement property and
 * AddNewPlanElement reach that same list object.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject
{
	/// <summary>
	/// Referenced class RoomTypeList.
	/// </summary>
	public class RoomTypeList: 
		CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;

		public RoomTypeList(string sPrefix, string sElementName,
			string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage,ElementBase parent, 
			int minOccurs, int maxOccurs):
			base(parent, minOccurs, maxOccurs)
		{
			// Occurrence bounds are 0 and int.MaxValue in the info, apart from the base's
			// minOccurs and maxOccurs.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.RoomType, sPrefix, sElementName,
				sNamespaceURI, typeof(RoomType), sDefaultValue, elementUsage, 0, int.MaxValue);
			AddElementInfo(_listElementInfo);
		}

		/// <summary>
		/// The first RoomTypeList inList.
		/// </summary>
		public RoomType First
		{
			get
			{
				// An empty room list is allowed, so this direct read of index 0 needs at least one
				// room present.
				return (RoomType)_list[0];
			}
		}

		/// <summary>
		/// Accessor for the objects in the list.
		/// </summary>
		public RoomType this[int i]
		{
			get
			{
				return (RoomType)_list[i];
			}
		}

		/// <summary>
		/// Adds a new RoomType and returns a reference to it.
		/// </summary>
		public RoomType AddNewRoom()
		{
			// The cast assumes the base created a RoomType for this registered name.
			return (RoomType)base.AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Returns a new RoomType.
		/// </summary>
		public RoomType NewRoom()
		{
			return (RoomType)base.NewObject(_listElementInfo.ElementName);
		}
	}

	/// <summary>
	/// Referenced class RoomType.
	/// </summary>
	public class RoomType: CustomElementBase
	{
		/// <summary>
		/// Variable containing the list PlanElementTypeList.
		/// </summary>
		protected PlanElementTypeList _listPlanElementType;

		/// <summary>
		/// The element name is Room. This constructor sets no _value, only the child list.
		/// </summary>
		public RoomType(): base("", "Room", "", ClassNameEnumeration.RoomType)
		{
			// Initialize the list list PlanElement
			_listPlanElementType = new PlanElementTypeList("", "PlanElement", "", "",
				XmlElementUsage.xuRequired, this, 1, 1);

			// The child list is kept both in the typed field and as the single entry of
			// _alElementList.
			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listPlanElementType);
		}

		/// <summary>
		/// Initializes a new instance of the RoomType class.
		/// </summary>
		public RoomType(ListElementInfos elementInfos):
			base(elementInfos, ClassNameEnumeration.RoomType)
		{
			// The text value has an empty schema type string, and its default and usage come from
			// the infos.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, 
				elementInfos.XmlElementUsage, @"");

			// Initialize the list list PlanElement
			_listPlanElementType = new PlanElementTypeList("", "PlanElement", "", "",
				XmlElementUsage.xuRequired, this, 1, 1);

			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listPlanElementType);
		}

		public PlanElementType AddNewPlanElement()
		{
			// Delegates creation to the PlanElementTypeList, which returns the new child.
			return _listPlanElementType.AddNewPlanElement(); 
		}

		/// <summary>
		/// Accessor for the attribute list list PlanElement containing PlanElementTypeList objects.
		/// </summary>
		public PlanElementTypeList PlanElement
		{
			get
			{
				return _listPlanElementType;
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
