/*
 * Provides a typed list for PlanElemntCommonType children. Every PlanElement class creates one
 * with minOccurs and maxOccurs both 1. It registers one element info that ties the given element
 * name to PlanElemntCommonType. Its indexer, First and creation methods cast whatever the base
 * list holds or creates to that class.
 */
#pragma warning disable 1591

namespace XmlLibraryProject
{
	using XmlLib;

/// <summary>
/// Class generated for the element  PlanElemntCommonType. 
/// </summary>
	public class PlanElemntCommonTypeList : CustomListBase
    {
		private readonly CustomListElementInfos _listElementInfo;

		public PlanElemntCommonTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue
							, XmlLib.XmlElementUsage elementUsage, XmlLib.ElementBase parent, int minOccurs, int maxOccurs) : base( parent, minOccurs, maxOccurs)
		{

			// The registered type is PlanElemntCommonType, so every object created under this
			// element name must be of that class for the casts below to succeed.
			_listElementInfo = new CustomListElementInfos(  ClassNameEnumeration.PlanElemntCommonType, sPrefix, sElementName, sNamespaceURI, typeof(PlanElemntCommonType), sDefaultValue, elementUsage, 1, 1);
			AddElementInfo( _listElementInfo );

		}

		public XmlLibraryProject.PlanElemntCommonType First {
				get {return	(PlanElemntCommonType)_list[0];}
		}

		public XmlLibraryProject.PlanElemntCommonType this[int i]
		{
				get {return	(PlanElemntCommonType)_list[i];}
		}

		/// <summary>
		/// Both creation methods pass the registered element name to the base and cast the returned
		/// object to PlanElemntCommonType.
		/// </summary>
		public XmlLibraryProject.PlanElemntCommonType AddNewPlanElemntCommon( )
	    {
			return (PlanElemntCommonType)AddNewObject(_listElementInfo.ElementName);
	    }

		public XmlLibraryProject.PlanElemntCommonType NewPlanElemntCommon( )
	    {
                return (PlanElemntCommonType)NewObject(_listElementInfo.ElementName);
	    }
	}





}

#pragma warning restore 1591
