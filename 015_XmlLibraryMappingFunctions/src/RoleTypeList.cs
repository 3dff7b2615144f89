/*
 * Keeps RoleType children as a typed list on CustomListBase. The constructor registers one element
 * description binding the element name to RoleType, and AddNewRole and NewRole pass that name back
 * to the base. That is why their results, like First and the indexer, can be cast to RoleType.
 * RolesType builds its Roles array from this list by Count and index.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class RoleTypeList : CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;

		/// <summary>
		/// Initializes a new instance of the <see cref="RoleTypeList"/> class.
		/// </summary>
		/// <param name="sPrefix">The prefix to use for this element</param>
		/// <param name="sElementName">Name of the element</param>
		/// <param name="sNamespaceURI">The namespace URI</param>
		/// <param name="sDefaultValue">The default value</param>
		/// <param name="elementUsage">The element usage <see cref="XmlElementUsage"/></param>
		/// <param name="parent">The parent element</param>
		/// <param name="minOccurs">The min number of elements to serialize</param>
		/// <param name="maxOccurs">The max number of elements to serialize</param>
		public RoleTypeList (	string sPrefix,
						string sElementName,
						string sNamespaceURI,
						string sDefaultValue,
						XmlElementUsage elementUsage,
						ElementBase parent,
						int minOccurs,
						int maxOccurs) : base (parent, minOccurs, maxOccurs)
		{
			// The description's range runs from 1 to int.MaxValue and is set here, independent of
			// the minOccurs and maxOccurs handed to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.RoleType, sPrefix, sElementName, sNamespaceURI, typeof(RoleType),
				sDefaultValue, elementUsage, 1,int.MaxValue);
			base.AddElementInfo(_listElementInfo);
		}

		/// <summary>
		/// Gets the first element of the list
		/// </summary>
		/// <value>The <see cref="RoleType"/></value>
		public RoleType First
		{
			// Reads index 0 without a count check, so an empty list needs testing first.
			get{ return (RoleType)_list[0];}
		}

		/// <summary>
		/// Gets the indexed element of the list
		/// </summary>
		/// <value>The <see cref="RoleType"/></value>
		public RoleType this[int i]
		{
			get{ return (RoleType)_list[i];}
		}

		/// <summary>
		/// Adds a new <see cref="RoleType"/> to the list.
		/// </summary>
		/// <returns>The new <see cref="RoleType"/></returns>
		public RoleType AddNewRole()
		{
			return (RoleType)base.AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Creates a <see cref="RoleType"/> which is not added to the list.
		/// </summary>
		/// <returns>The new <see cref="RoleType"/></returns>
		public RoleType NewRole()
		{
			return (RoleType) base.NewObject(_listElementInfo.ElementName);
		}
	}
}
