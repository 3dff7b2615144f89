/*
 * Models a StubType element and presents it through the template, tree, id and tooltip interfaces.
 * Both constructors build an attribute list and three child lists, VirtualSubDeviceTemplate,
 * AddVirtualDevicePossible and StubVisibility, and register them in _alElementList in that order.
 * The string properties read straight from the attribute list. StubClass and SubDeviceTemplates
 * turn the stored id references into objects through the base IdDictionary and cache the result on
 * first use. The explicit AddVirtualDevicePossible member returns the first class reference, or
 * null when there is none.
 */
namespace XmlLibraryMappingFunctions
{
	using System.Collections.Generic;

	using Log;

	using XmlLib;

	//StubTypeType
	public class StubTypeType : CustomElementBase, IVirtualDeviceTemplateStubType, IVirtualDeviceGenericTreeElement, IIdRo, IToolTipInfo
	{
		/// <summary>
		/// Each VirtualSubDeviceTemplate child holds a VirtualDeviceTemplateIdRef attribute;
		/// SubDeviceTemplates resolves those references.
		/// </summary>
		protected VirtualSubDeviceTemplateTypeList _listVirtualSubDeviceTemplateType;
		/// <summary>
		/// The explicit IVirtualDeviceTemplateStubType.AddVirtualDevicePossible member uses only
		/// the first item of this list.
		/// </summary>
		protected AddVirtualDevicePossibleTypeList _listAddVirtualDevicePossibleType;
		/// <summary>
		/// Holds the StubVisibility children; this field is the third list in _alElementList.
		/// </summary>
		protected StubVisibilityTypeList _listStubVisibilityType;

		// Default constructor
		public StubTypeType() : base("", "StubType", "", ClassNameEnumeration.StubTypeType)
		{
			_attributeList = new StubTypeTypeAttributeList(this as ElementBase);
			// All three lists get the constructor bounds 1 and 1 and this element as parent; the
			// occurrence bounds each list actually uses come from that list's own element info.
			_listVirtualSubDeviceTemplateType = new VirtualSubDeviceTemplateTypeList("", "VirtualSubDeviceTemplate", "", "", XmlElementUsage.xuOptional, this as ElementBase, 1, 1);
			_listAddVirtualDevicePossibleType = new AddVirtualDevicePossibleTypeList("", "AddVirtualDevicePossible", "", "", XmlElementUsage.xuOptional, this as ElementBase, 1, 1);
			_listStubVisibilityType = new StubVisibilityTypeList("", "StubVisibility", "", "", XmlElementUsage.xuOptional, this as ElementBase, 1, 1);
			// Capacity 3 matches the three lists added next, in the order
			// VirtualSubDeviceTemplate, AddVirtualDevicePossible, StubVisibility.
			_alElementList = new List<ListBase>(3);
			_alElementList.Add(_listVirtualSubDeviceTemplateType as ListBase);
			_alElementList.Add(_listAddVirtualDevicePossibleType as ListBase);
			_alElementList.Add(_listStubVisibilityType as ListBase);
		}

		// Constuctor with element info param
		public StubTypeType(ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.StubTypeType)
		{
			_attributeList = new StubTypeTypeAttributeList(this as ElementBase);
			// Only this constructor sets the text value, taking its default and usage from the
			// element info that created the instance.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
			_listVirtualSubDeviceTemplateType = new VirtualSubDeviceTemplateTypeList("", "VirtualSubDeviceTemplate", "", "", XmlElementUsage.xuOptional, this as ElementBase, 1, 1);
			_listAddVirtualDevicePossibleType = new AddVirtualDevicePossibleTypeList("", "AddVirtualDevicePossible", "", "", XmlElementUsage.xuOptional, this as ElementBase, 1, 1);
			_listStubVisibilityType = new StubVisibilityTypeList("", "StubVisibility", "", "", XmlElementUsage.xuOptional, this as ElementBase, 1, 1);
			_alElementList = new List<ListBase>(3);
			_alElementList.Add(_listVirtualSubDeviceTemplateType as ListBase);
			_alElementList.Add(_listAddVirtualDevicePossibleType as ListBase);
			_alElementList.Add(_listStubVisibilityType as ListBase);
		}

		// Introductions methods for VirtualSubDeviceTemplate
		public VirtualSubDeviceTemplateType AddNewVirtualSubDeviceTemplate()
		{
			// The three AddNew methods forward to the matching list and add no logic of their own.
			return _listVirtualSubDeviceTemplateType.AddNewVirtualSubDeviceTemplate();
		}

		// Introductions methods for AddVirtualDevicePossible
		public AddVirtualDevicePossibleType AddNewAddVirtualDevicePossible()
		{
			return _listAddVirtualDevicePossibleType.AddNewAddVirtualDevicePossible();
		}

		// Introductions methods for StubVisibility
		public StubVisibilityType AddNewStubVisibility()
		{
			return _listStubVisibilityType.AddNewStubVisibility();
		}


		// Properties

		#region VirtualSubDeviceTemplate

		/// <summary>
		/// Element VirtualSubDeviceTemplate
		/// </summary>
		public VirtualSubDeviceTemplateTypeList VirtualSubDeviceTemplate
		{
			get { return _listVirtualSubDeviceTemplateType; }
		}

		#endregion

		#region AddVirtualDevicePossible

		/// <summary>
		/// Element AddVirtualDevicePossible
		/// </summary>
		public AddVirtualDevicePossibleTypeList AddVirtualDevicePossible
		{
			get { return _listAddVirtualDevicePossibleType; }
		}

		#endregion

		#region StubVisibility

		/// <summary>
		/// Element StubVisibility
		/// </summary>
		public StubVisibilityTypeList StubVisibility
		{
			get { return _listStubVisibilityType; }
		}

		#endregion


		#region Value

		/// <summary>
		/// Element Value
		/// </summary>
		public XmlAttribString Value
		{
			get { return _value as XmlAttribString; }
		}

		#endregion

		#region Attributes

		/// <summary>
		/// Element Attributes
		/// </summary>
		public StubTypeTypeAttributeList Attributes
		{
			get { return _attributeList as StubTypeTypeAttributeList; }
			set { _attributeList = value as StubTypeTypeAttributeList; }
		}

		#endregion

		/// <summary>
		/// Name, SymbolId, SortText, Id and VisibleInTree each read the current Value of the
		/// matching attribute on every call, with no caching.
		/// </summary>
		public string Name
		{
			get { return this.Attributes.Name.Value; }
		}

		public string SymbolId
		{
			get { return this.Attributes.SymbolId.Value; }
		}

		public string SortText
		{
			get { return this.Attributes.SortText.Value; }
		}

		public string Id
		{
			get { return this.Attributes.Id.Value; }
		}

		public bool VisibleInTree
		{
			get { return this.Attributes.VisibleInTree.Value; }
		}

		/// <summary>
		/// Cache for the resolved stub class; it stays null until StubClass is first read.
		/// </summary>
		private IVirtualDeviceTemplateStubClass _stubClass = null;
		public IVirtualDeviceTemplateStubClass StubClass
		{
			get
			{
				// A non-null cache is returned at once, so the dictionary is read only once after
				// a successful lookup; a null lookup result is not cached and is looked up again
				// on the next read.
				if (_stubClass != null)
					return _stubClass;
				// Looks up the StubClassIdRef value in the base IdDictionary; as gives null when
				// the entry is not an IVirtualDeviceTemplateStubClass.
				_stubClass = base.IdDictionary[this.Attributes.StubClassIdRef.Value] as IVirtualDeviceTemplateStubClass;
				return _stubClass;
			}
		}

		/// <summary>
		/// Cache for the resolved sub-device templates; it is filled on the first read of
		/// SubDeviceTemplates.
		/// </summary>
		IVirtualDeviceTemplate[] _deviceTemplates = null;
		public IVirtualDeviceTemplate[] SubDeviceTemplates
		{
			get
			{
				// Once built, the same array instance is returned on every later read, so children
				// added afterwards do not appear and every caller shares that array.
				if (_deviceTemplates != null)
					return _deviceTemplates;

				// The array is sized from Count before the loop, so the loop below must visit
				// exactly Count elements. For example, three VirtualSubDeviceTemplate children
				// give a three-slot array.
				_deviceTemplates = new IVirtualDeviceTemplate[this.VirtualSubDeviceTemplate.Count];
				int i =0;
				// Slots are filled in ElementList order. With children referencing ids A, B and C,
				// slot 0 holds the object stored under A, slot 1 the one under B and slot 2 the
				// one under C.
				foreach (VirtualSubDeviceTemplateType deviceTemplateType in this.VirtualSubDeviceTemplate.ElementList)
				{
					// Each child's VirtualDeviceTemplateIdRef value is looked up in IdDictionary;
					// an entry that is not an IVirtualDeviceTemplate leaves a null slot.
					_deviceTemplates[i++] = base.IdDictionary[deviceTemplateType.Attributes.VirtualDeviceTemplateIdRef.Value] as IVirtualDeviceTemplate;
				}
				return _deviceTemplates;
			}
		}

		/// <summary>
		/// This member is implemented explicitly because the public property
		/// AddVirtualDevicePossible already returns the list itself; code holding the interface
		/// gets a single class reference instead.
		/// </summary>
		IClassReference IVirtualDeviceTemplateStubType.AddVirtualDevicePossible
		{
			get
			{
				// An empty list gives null rather than reading index 0.
				if (this.AddVirtualDevicePossible.Count == 0)
					return null;
				// Only the first entry is returned, and any later entries are ignored.
				return this.AddVirtualDevicePossible.First;
			}
		}

		#region IToolTipInfo Members

		/// <summary>
		/// ToolTip and ToolTipTitle return the Tooltip and TooltipTitle attribute values, whose
		/// defaults are the fixed texts set in StubTypeTypeAttributeList.
		/// </summary>
		public string ToolTip
		{
			get { return this.Attributes.Tooltip.Value; }
		}

		public string ToolTipTitle
		{
			get { return this.Attributes.TooltipTitle.Value; }
		}

		#endregion
	}// END CLASS DEFINITION StubTypeType
}
