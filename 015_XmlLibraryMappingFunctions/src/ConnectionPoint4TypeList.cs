/*
 * Typed list of ConnectionPoint4Type elements: the constructor registers one element description,
 * and the accessors and factory methods cast what the base list stores or creates back to
 * ConnectionPoint4Type.
 */
using System;
using System.Xml.Serialization;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class ConnectionPoint4TypeList: CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;
		public ConnectionPoint4TypeList (string sPrefix, string sElementName, string sNamespaceURI,
						string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent,
						int minOccurs, int maxOccurs):
			base (parent, minOccurs, maxOccurs)
		{
			// The element description always carries bounds 0 and Int32.MaxValue; the minOccurs
			// and maxOccurs arguments go only to the base constructor.
			_listElementInfo = new CustomListElementInfos (ClassNameEnumeration.ConnectionPoint4Type, sPrefix, sElementName, sNamespaceURI,
				typeof (ConnectionPoint4Type), sDefaultValue,
				elementUsage, 0, Int32.MaxValue);
			AddElementInfo (_listElementInfo);
		}

		#region Properties

		/// <summary>
		/// Reads slot 0 without a count check here, so callers need a non-empty list.
		/// </summary>
		public ConnectionPoint4Type First {
			get {	return (ConnectionPoint4Type) _list [0];		}
		}

		public ConnectionPoint4Type this [int i] {
			get {	return (ConnectionPoint4Type) _list [i];		}
		}
		#endregion

		#region Methods
		public ConnectionPoint4Type AddNewConnectionPoint ()
		{
			return (ConnectionPoint4Type) AddNewObject (_listElementInfo.ElementName);
		}

		public ConnectionPoint4Type NewConnectionPoint ()
		{
			return (ConnectionPoint4Type) NewObject (_listElementInfo.ElementName);
		}
		#endregion
	}
}
