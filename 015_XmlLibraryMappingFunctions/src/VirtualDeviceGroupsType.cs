/*
 * Container element holding the list of virtual device groups, exposed both as the concrete typed
 * list and, through IVirtualDeviceGroups, as an interface array. Each constructor builds that list
 * with occurrence bounds 1 and 1 and registers it as the element's only child list. The import
 * constructor also creates the string value.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
    public class VirtualDeviceGroupsType : CustomElementBase, IVirtualDeviceGroups
	{
		protected VirtualDeviceGroupTypeList _listVirtualDeviceGroupType;
		private IVirtualDeviceGroup[] _listIVirtualDeviceGroup;
		public VirtualDeviceGroupsType() : base("", "VirtualDeviceGroups", "", ClassNameEnumeration.VirtualDeviceGroupsType)
        {
			_listVirtualDeviceGroupType = new VirtualDeviceGroupTypeList("", "VirtualDeviceGroup", "", "", XmlElementUsage.xuRequired, this, 1, 1);
			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listVirtualDeviceGroupType);
		}
		
		/// <summary>
		/// Creation of <i>VirtualDeviceGroupsType</i> with Import from file.
		/// </summary>
		public VirtualDeviceGroupsType(ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.VirtualDeviceGroupsType)
		{
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
			_listVirtualDeviceGroupType = new VirtualDeviceGroupTypeList("", "VirtualDeviceGroup", "", "", XmlElementUsage.xuRequired, this, 1, 1);
			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listVirtualDeviceGroupType);
		}
		public VirtualDeviceGroupType AddNewVirtualDeviceGroup()
		{
			return _listVirtualDeviceGroupType.AddNewVirtualDeviceGroup();
		}
		
		public VirtualDeviceGroupTypeList VirtualDeviceGroup { get { return _listVirtualDeviceGroupType; } }
		public XmlAttribString Value { get { return (XmlAttribString)_value; } }

		/// <summary>
		/// Built lazily on first read from the typed list's current entries, then cached. Later
		/// reads return the same array even if groups were added after it was built. For example,
		/// with two groups loaded, the first read yields a two-element array.
		/// </summary>
		public IVirtualDeviceGroup[] VirtualDeviceGroups
        {
			get
			{
				if (_listIVirtualDeviceGroup != null)
				{
					return _listIVirtualDeviceGroup;
				}
				else
				{   // Move interface copies into the array
					_listIVirtualDeviceGroup = new IVirtualDeviceGroup[_listVirtualDeviceGroupType.Count];
					for (int i = 0; i < _listVirtualDeviceGroupType.Count; i++)
						_listIVirtualDeviceGroup[i] = _listVirtualDeviceGroupType[i];
					return _listIVirtualDeviceGroup;
				}
			}
        }

    }
}
