/*
 * Keeps SharableRolesType children as a typed list on CustomListBase. The constructor registers
 * one element description that binds the element name to SharableRolesType with a range of zero to
 * int.MaxValue. The factory methods pass that name back to the base, which is why they and the
 * accessors can cast their results to SharableRolesType.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class SharableRolesTypeList : CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;

		/// <summary>
		/// Initializes a new instance of the <see cref="SharableRolesTypeList"/> class.
		/// </summary>
		/// <param name="sPrefix">The prefix to use for this element</param>
		/// <param name="sElementName">Name of the element</param>
		/// <param name="sNamespaceURI">The namespace URI</param>
		/// <param name="sDefaultValue">The default value</param>
		/// <param name="elementUsage">The element usage <see cref="XmlElementUsage"/></param>
		/// <param name="parent">The parent element</param>
		/// <param name="minOccurs">The min number of elements to serialize</param>
		/// <param name="maxOccurs">The max number of elements to serialize</param>
		public SharableRolesTypeList (	string sPrefix,
						string sElementName,
						string sNamespaceURI,
						string sDefaultValue,
						XmlElementUsage elementUsage,
						ElementBase parent,
						int minOccurs,
						int maxOccurs) : base (parent, minOccurs, maxOccurs)
		{
			// The range 0 to int.MaxValue is stored with the description and set here, apart from
			// the minOccurs and maxOccurs given to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.SharableRolesType, sPrefix, sElementName, sNamespaceURI, typeof(SharableRolesType),
				sDefaultValue, elementUsage, 0,int.MaxValue);
			base.AddElementInfo(_listElementInfo);
		}

		/// <summary>
		/// Gets the first element of the list
		/// </summary>
		/// <value>The <see cref="SharableRolesType"/></value>
		public SharableRolesType First
		{
			// Index 0 is read with no count check, so an empty list must be ruled out first.
			get{ return (SharableRolesType)_list[0];}
		}

		/// <summary>
		/// Gets the indexed element of the list
		/// </summary>
		/// <value>The <see cref="SharableRolesType"/></value>
		public SharableRolesType this[int i]
		{
			get{ return (SharableRolesType)_list[i];}
		}

		/// <summary>
		/// Adds a new <see cref="SharableRolesType"/> to the list.
		/// </summary>
		/// <returns>The new <see cref="SharableRolesType"/></returns>
		public SharableRolesType AddNewSharableRoles()
		{
			// The cast holds because the name given here is the one registered with
			// typeof(SharableRolesType) in the constructor.
			return (SharableRolesType)base.AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Creates a <see cref="SharableRolesType"/> which is not added to the list.
		/// </summary>
		/// <returns>The new <see cref="SharableRolesType"/></returns>
		public SharableRolesType NewSharableRoles()
		{
			return (SharableRolesType) base.NewObject(_listElementInfo.ElementName);
		}
	}
}
