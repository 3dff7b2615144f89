/*
 * Keeps Stub1Type children as a typed list on CustomListBase. The constructor registers one
 * element description that binds the given element name to Stub1Type with a range of zero to
 * int.MaxValue. AddNewStub and NewStub pass that name back to the base, which lets them and the
 * accessors cast their results to Stub1Type.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class Stub1TypeList : CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;

		/// <summary>
		/// Initializes a new instance of the <see cref="Stub1TypeList"/> class.
		/// </summary>
		/// <param name="sPrefix">The prefix to use for this element</param>
		/// <param name="sElementName">Name of the element</param>
		/// <param name="sNamespaceURI">The namespace URI</param>
		/// <param name="sDefaultValue">The default value</param>
		/// <param name="elementUsage">The element usage <see cref="XmlElementUsage"/></param>
		/// <param name="parent">The parent element</param>
		/// <param name="minOccurs">The min number of elements to serialize</param>
		/// <param name="maxOccurs">The max number of elements to serialize</param>
		public Stub1TypeList (	string sPrefix,
						string sElementName,
						string sNamespaceURI,
						string sDefaultValue,
						XmlElementUsage elementUsage,
						ElementBase parent,
						int minOccurs,
						int maxOccurs) : base (parent, minOccurs, maxOccurs)
		{
			// The 0 to int.MaxValue range is fixed in the description, separate from the minOccurs
			// and maxOccurs passed to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.Stub1Type, sPrefix, sElementName, sNamespaceURI, typeof(Stub1Type),
				sDefaultValue, elementUsage, 0,int.MaxValue);
			base.AddElementInfo(_listElementInfo);
		}

		/// <summary>
		/// Gets the first element of the list
		/// </summary>
		/// <value>The <see cref="Stub1Type"/></value>
		public Stub1Type First
		{
			// Index 0 is read without a count check, so test for an empty list first.
			get{ return (Stub1Type)_list[0];}
		}

		/// <summary>
		/// Gets the indexed element of the list
		/// </summary>
		/// <value>The <see cref="Stub1Type"/></value>
		public Stub1Type this[int i]
		{
			get{ return (Stub1Type)_list[i];}
		}

		/// <summary>
		/// Adds a new <see cref="Stub1Type"/> to the list.
		/// </summary>
		/// <returns>The new <see cref="Stub1Type"/></returns>
		public Stub1Type AddNewStub()
		{
			// The base creates the object from the description registered under this name, so the
			// cast matches the typeof(Stub1Type) given in the constructor.
			return (Stub1Type)base.AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Creates a <see cref="Stub1Type"/> which is not added to the list.
		/// </summary>
		/// <returns>The new <see cref="Stub1Type"/></returns>
		public Stub1Type NewStub()
		{
			return (Stub1Type) base.NewObject(_listElementInfo.ElementName);
		}
	}
}
