/*
 * Keeps the RolesType children of a parent element as a typed list on top of CustomListBase. The
 * constructor registers one element description that ties the given element name to the RolesType
 * class. The factory methods hand that name back to the base, which is what lets them and the
 * accessors cast their results to RolesType. The base gets the caller's minOccurs and maxOccurs,
 * while the description keeps a fixed range of zero to one.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class RolesTypeList : CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;

		/// <summary>
		/// Initializes a new instance of the <see cref="RolesTypeList"/> class.
		/// </summary>
		/// <param name="sPrefix">The prefix to use for this element</param>
		/// <param name="sElementName">Name of the element</param>
		/// <param name="sNamespaceURI">The namespace URI</param>
		/// <param name="sDefaultValue">The default value</param>
		/// <param name="elementUsage">The element usage <see cref="XmlElementUsage"/></param>
		/// <param name="parent">The parent element</param>
		/// <param name="minOccurs">The min number of elements to serialize</param>
		/// <param name="maxOccurs">The max number of elements to serialize</param>
		public RolesTypeList (	string sPrefix,
						string sElementName,
						string sNamespaceURI,
						string sDefaultValue,
						XmlElementUsage elementUsage,
						ElementBase parent,
						int minOccurs,
						int maxOccurs) : base (parent, minOccurs, maxOccurs)
		{
			// The trailing 0 and 1 are the range stored with the description, fixed here
			// regardless of the bounds passed to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.RolesType, sPrefix, sElementName, sNamespaceURI, typeof(RolesType),
				sDefaultValue, elementUsage, 0,1);
			base.AddElementInfo(_listElementInfo);
		}

		/// <summary>
		/// Gets the first element of the list
		/// </summary>
		/// <value>The <see cref="RolesType"/></value>
		public RolesType First
		{
			// Reads index 0 with no count check, so test for an empty list first.
			get{ return (RolesType)_list[0];}
		}

		/// <summary>
		/// Gets the indexed element of the list
		/// </summary>
		/// <value>The <see cref="RolesType"/></value>
		public RolesType this[int i]
		{
			get{ return (RolesType)_list[i];}
		}

		/// <summary>
		/// Adds a new <see cref="RolesType"/> to the list.
		/// </summary>
		/// <returns>The new <see cref="RolesType"/></returns>
		public RolesType AddNewRoles()
		{
			return (RolesType)base.AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Creates a <see cref="RolesType"/> which is not added to the list.
		/// </summary>
		/// <returns>The new <see cref="RolesType"/></returns>
		public RolesType NewRoles()
		{
			return (RolesType) base.NewObject(_listElementInfo.ElementName);
		}
	}
}
