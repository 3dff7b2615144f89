/*
 * Virtual device group element that implements the group, id, tooltip and tree-element interfaces
 * by reading the matching attributes. Both constructors attach the nine-attribute list, and only
 * the import constructor also builds the string value from the element infos. Every interface
 * property goes through Attributes and returns the current attribute value, so nothing is cached
 * and a replaced attribute list is seen at once.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
    public class VirtualDeviceGroupType : CustomElementBase, IVirtualDeviceGroup, IIdRo, IToolTipInfo, IVirtualDeviceGroupTreeElement
	{
        /// <summary>
        /// Creation of <i>VirtualDeviceGroupType</i> without Importing by file.
        /// </summary>
        public VirtualDeviceGroupType() : base("", "VirtualDeviceGroup", "", ClassNameEnumeration.VirtualDeviceGroupType)
        {
			_attributeList = new VirtualDeviceGroupTypeAttributeList(this);
		}
		
		/// <summary>
		/// Creation of <i>VirtualDeviceGroupType</i> with Import from file.
		/// </summary>
		public VirtualDeviceGroupType(ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.VirtualDeviceGroupType)
		{
			_attributeList = new VirtualDeviceGroupTypeAttributeList(this);
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
		}
		
		public XmlAttribString Value { get { return (XmlAttribString)_value; } }
		public VirtualDeviceGroupTypeAttributeList Attributes { get { return (VirtualDeviceGroupTypeAttributeList)_attributeList; } set { _attributeList = value; } }

		public string Name
        {
			get
            {
				return Attributes.Name.Value;
            }
        }

		public string SymbolId
        {
			get
            {
				return Attributes.SymbolId.Value;
            }
        }

		public string SortText
        {
			get
            {
				return Attributes.SortText.Value;
            }
        }

		public string Id
        {
			get
            {
				return Attributes.Id.Value;
            }
        }

		/// <summary>
		/// Returns the integer attribute's value directly, with no range check here.
		/// </summary>
		public int MaxDevices
        {
			get
            {
				return Attributes.MaxDevices.Value;
            }
        }

		/// <summary>
		/// ToolTip and ToolTipTitle map to the attributes spelled Tooltip and TooltipTitle in the
		/// attribute list.
		/// </summary>
		public string ToolTip
        {
			get
            {
				return Attributes.Tooltip.Value;
            }
        }

		public string ToolTipTitle
        {
			get
            {
				return Attributes.TooltipTitle.Value;
            }
        }

		public bool Visible
        {
			get
            {
				return Attributes.Visible.Value;
            }
        }
	}
}
