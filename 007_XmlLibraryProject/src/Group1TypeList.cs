/*
 * Typed list of Group1Type elements, the Group children of FunctionStubType. It registers one
 * element description with the base list and casts base results back to Group1Type.
 */
using XmlLib;
namespace XmlLibraryProject
{
	public class Group1TypeList : CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;
		public Group1TypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage,
			ElementBase parent, int minOccurs, int maxOccurs)
				: base(parent, minOccurs, maxOccurs)
		{
				// The description allows 0 to int.MaxValue entries, regardless of the minOccurs
				// and maxOccurs passed to the base.
				_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.Group1Type, sPrefix, sElementName, sNamespaceURI,
					typeof(Group1Type), sDefaultValue, elementUsage, 0, int.MaxValue);
				base.AddElementInfo(_listElementInfo);
		}

		public Group1Type First
		{
			get	{ return (Group1Type)_list[0];}
		}

		public Group1Type this[int i]
		{
			get	{ return (Group1Type)_list[i]; }
		}

		public Group1Type AddNewGroup()
		{
			return (Group1Type)base.AddNewObject(_listElementInfo.ElementName);
		}

		public Group1Type NewGroup()
		{
			return (Group1Type)base.NewObject(_listElementInfo.ElementName);
		}

	}
}
