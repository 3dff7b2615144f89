/*
 * Typed list of ConnectionPoint3Type elements: the constructor registers one element description,
 * and the accessors and factory methods cast what the base list stores or creates back to
 * ConnectionPoint3Type.
 */
using System;
using System.Xml.Serialization;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class ConnectionPoint3TypeList: CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;
		public ConnectionPoint3TypeList (string sPrefix, string sElementName, string sNamespaceURI,
						string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent,
						int minOccurs, int maxOccurs):
			base (parent, minOccurs, maxOccurs)
		{
			// The element description always carries bounds 0 and Int32.MaxValue; the minOccurs
			// and maxOccurs arguments go only to the base constructor.
			_listElementInfo = new CustomListElementInfos (ClassNameEnumeration.ConnectionPoint3Type, sPrefix, sElementName, sNamespaceURI,
				typeof (ConnectionPoint3Type), sDefaultValue,
				elementUsage, 0, Int32.MaxValue);
			AddElementInfo (_listElementInfo);
		}

		#region Properties

		/// <summary>
		/// Reads slot 0 without a count check here, so callers need a non-empty list.
		/// </summary>
		public ConnectionPoint3Type First {
			get {	return (ConnectionPoint3Type) _list [0];		}
		}

		public ConnectionPoint3Type this [int i] {
			get {	return (ConnectionPoint3Type) _list [i];		}
		}
		#endregion

		#region Methods
		public ConnectionPoint3Type AddNewConnectionPoint ()
		{
			return (ConnectionPoint3Type) AddNewObject (_listElementInfo.ElementName);
		}

		public ConnectionPoint3Type NewConnectionPoint ()
		{
			return (ConnectionPoint3Type) NewObject (_listElementInfo.ElementName);
		}
		#endregion
	}
}
