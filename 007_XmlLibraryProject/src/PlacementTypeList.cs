/*
 * Holds the PlacementType children of a parent element through one element info registered with
 * the base list. Only the list class is here; it hands its element name to the base factory calls
 * and casts their results to PlacementType.
 */
using System;
using System.Xml.XPath;
using XmlLib;

namespace XmlLibraryProject
{
	public class PlacementTypeList : CustomListBase
	{
		#region privates
		private readonly CustomListElementInfos _listElementInfo;
		#endregion privates

		public PlacementTypeList(String sPrefix, string sElementName, string sNamespaceURI, String sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
			: base(parent, minOccurs, maxOccurs)
		{
			// The bounds are fixed at 1 and 1, so a parent describes exactly one Placement,
			// regardless of the minOccurs and maxOccurs forwarded to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.PlacementType, sPrefix, sElementName, sNamespaceURI, typeof(PlacementType), sDefaultValue, elementUsage, 1, 1);
			AddElementInfo(_listElementInfo);
		}

		#region public members
		
		/// <summary>
		/// returns first element in list
		/// note: it does not remove the item from the list
		/// </summary>
		public PlacementType First{
			get{
				// Reads index 0 without a count check.
				return (PlacementType) _list[0];
			}
		}

		public PlacementType this[int i]{
			get{
				return (PlacementType) _list[i];
			}
		}

		/// <summary>
		/// Create a new PlacementType element, append it to the list, and return it
		/// </summary>
		public PlacementType AddNewPlacement()
		{
			return (PlacementType) AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Create a new PlacementType classcontained within this class, NOT appended to the _list
		/// </summary>
		public PlacementType NewPlacement() {
			return (PlacementType) NewObject(_listElementInfo.ElementName);
		}

		#endregion public members
	}
}
