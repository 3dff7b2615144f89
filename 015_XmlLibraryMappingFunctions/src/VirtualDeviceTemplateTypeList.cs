/*
 * Keeps the typed list of VirtualDeviceTemplate child elements. The constructor registers one
 * element description that ties the element name to VirtualDeviceTemplateType. The accessors and
 * factories cast whatever the base list holds or creates to that type.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class VirtualDeviceTemplateTypeList : CustomListBase
	{ 
		private readonly CustomListElementInfos _listElementInfo;

		public VirtualDeviceTemplateTypeList (string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs) : base(parent, minOccurs, maxOccurs)
		{
			// These occurrence bounds, 1 to int.MaxValue, are set independently of the minOccurs
			// and maxOccurs handed to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.VirtualDeviceTemplateType, sPrefix, sElementName, sNamespaceURI, typeof(VirtualDeviceTemplateType), sDefaultValue, elementUsage , 1, int.MaxValue);
			AddElementInfo(_listElementInfo);
		}

		public VirtualDeviceTemplateType First
		{
			get
			{
				// Reads position 0 with no check for an empty list.
				return (VirtualDeviceTemplateType) _list[0];
			}
		}

		public new VirtualDeviceTemplateType this[int i]
		{
			get
			{
				return (VirtualDeviceTemplateType) _list[i];
			}
		}


		public VirtualDeviceTemplateType AddNewVirtualDeviceTemplate()
		{
			return (VirtualDeviceTemplateType)AddNewObject(_listElementInfo.ElementName);
		}

		public VirtualDeviceTemplateType NewVirtualDeviceTemplate()
		{
			return (VirtualDeviceTemplateType)NewObject(_listElementInfo.ElementName);
		}
	}
}
