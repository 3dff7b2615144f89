/*
 * Represents the element that holds the virtual device templates. Both constructors create one
 * typed child list for the "VirtualDeviceTemplate" elements and make it the only entry of the
 * inherited element list. New templates are appended through that list. DeviceTemplates copies the
 * list's items into an interface array on its first read and returns that cached array on
 * later reads while the list's count is unchanged.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class VirtualDeviceTemplatesType : CustomElementBase , IVirtualDeviceTemplates
	{
		protected VirtualDeviceTemplateTypeList _listVirtualDeviceTemplateType;
		/// <summary>
		/// This is null until DeviceTemplates is first read, which rebuilds it once the list's count
		/// has changed, so templates added after that first read appear in the returned array.
		/// </summary>
		private IVirtualDeviceTemplate[] _listIVirtualDeviceTemplate;

		public VirtualDeviceTemplatesType () : base ("", "VirtualDeviceTemplates", "", ClassNameEnumeration.VirtualDeviceTemplatesType)
		{
			_listVirtualDeviceTemplateType = new VirtualDeviceTemplateTypeList("", "VirtualDeviceTemplate", "", "", XmlElementUsage.xuRequired, this, 1, 1);
			_alElementList = new System.Collections.Generic.List<ListBase>(1);
				_alElementList.Add(_listVirtualDeviceTemplateType);
		}

		/// <summary>
		/// Unlike the parameterless constructor, this one also builds the "value" attribute from
		/// the element infos' default and usage, which the Value property casts back.
		/// </summary>
		public VirtualDeviceTemplatesType(ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.VirtualDeviceTemplatesType)
		{
			this._value = new XmlAttribString(this,"value",elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
			_listVirtualDeviceTemplateType = new VirtualDeviceTemplateTypeList("", "VirtualDeviceTemplate", "", "", XmlElementUsage.xuRequired, this, 1, 1); 
			_alElementList = new System.Collections.Generic.List<ListBase>(1);
				_alElementList.Add(_listVirtualDeviceTemplateType);
		}
		public VirtualDeviceTemplateType AddNewVirtualDeviceTemplate()
		{
			return _listVirtualDeviceTemplateType.AddNewVirtualDeviceTemplate();
		}
		public VirtualDeviceTemplateTypeList VirtualDeviceTemplate
		{
			get { return _listVirtualDeviceTemplateType;}
		}

		#region PublicProperties
		public XmlAttribString Value
		{
			get
			{
				return (XmlAttribString)_value;
			}
		}

		public IVirtualDeviceTemplate[] DeviceTemplates
		{
			get 
			{
				if (_listIVirtualDeviceTemplate != null && _listIVirtualDeviceTemplate.Length == _listVirtualDeviceTemplateType.Count)
				{
					return _listIVirtualDeviceTemplate;
				}
				// For example, with three templates the array gets length 3, and slots 0 to 2 hold
				// the same objects as the list rather than copies.
				_listIVirtualDeviceTemplate = new IVirtualDeviceTemplate[_listVirtualDeviceTemplateType.Count];
				for (int i = 0; i < _listVirtualDeviceTemplateType.Count; ++i)
				{
					_listIVirtualDeviceTemplate[i] = _listVirtualDeviceTemplateType[i];
				}
				return _listIVirtualDeviceTemplate;
			}
		}
		#endregion

	}
}
