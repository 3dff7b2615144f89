/*
 * Typed list of ConnectionPointSet1Type elements: the constructor registers one element
 * description, and the accessors and factory methods cast what the base list stores or creates
 * back to ConnectionPointSet1Type.
 */
using System;
using System.Xml.Serialization;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class ConnectionPointSet1TypeList: CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;
		public ConnectionPointSet1TypeList (string sPrefix, string sElementName, string sNamespaceURI,
						string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent,
						int minOccurs, int maxOccurs):
			base (parent, minOccurs, maxOccurs)
		{
			// Unlike the connection-point lists, this element description carries a lower bound of
			// 1 rather than 0; the minOccurs and maxOccurs arguments go only to the base
			// constructor.
			_listElementInfo = new CustomListElementInfos (ClassNameEnumeration.ConnectionPointSet1Type, sPrefix, sElementName, sNamespaceURI,
				typeof (ConnectionPointSet1Type), sDefaultValue,
				elementUsage, 1, Int32.MaxValue);
			AddElementInfo (_listElementInfo);
		}

		#region Properties

		/// <summary>
		/// Reads slot 0 without a count check here.
		/// </summary>
		public ConnectionPointSet1Type First {
			get {	return (ConnectionPointSet1Type) _list [0];		}
		}

		public ConnectionPointSet1Type this [int i] {
			get {	return (ConnectionPointSet1Type) _list [i];		}
		}
		#endregion

		#region Methods
		public ConnectionPointSet1Type AddNewConnectionPointSet ()
		{
			return (ConnectionPointSet1Type) AddNewObject (_listElementInfo.ElementName);
		}

		public ConnectionPointSet1Type NewConnectionPointSet ()
		{
			return (ConnectionPointSet1Type) NewObject (_listElementInfo.ElementName);
		}
		#endregion
	}
}
