/*
 * Typed list of GroupType elements, the full Group definitions with their own attributes and
 * VirtualDevice children. It registers one element description and casts base results back to
 * GroupType.
 */
using XmlLib;
namespace XmlLibraryProject
{
	public class GroupTypeList : CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;
		public GroupTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage,
			ElementBase parent, int minOccurs, int maxOccurs)
				: base(parent, minOccurs, maxOccurs)
		{
				// The description allows 0 to int.MaxValue entries; minOccurs and maxOccurs go
				// only to the base.
				_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.GroupType, sPrefix, sElementName, sNamespaceURI,
					typeof(GroupType), sDefaultValue, elementUsage, 0, int.MaxValue);
				base.AddElementInfo(_listElementInfo);
		}

		public GroupType First
		{
			get	{ return (GroupType)_list[0];}
		}

		public GroupType this[int i]
		{
			get	{ return (GroupType)_list[i]; }
		}

		public GroupType AddNewGroup()
		{
			return (GroupType)base.AddNewObject(_listElementInfo.ElementName);
		}

		public GroupType NewGroup()
		{
			return (GroupType)base.NewObject(_listElementInfo.ElementName);
		}

	}
}
