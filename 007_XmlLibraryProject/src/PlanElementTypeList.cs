/*
 * Defines PlanElementType and its typed list. The list registers one CustomListElementInfos
 * associating the element name with PlanElementType. It creates elements by passing that name to
 * CustomListBase and casting the result. Each PlanElementType builds a required
 * PlanElemntCommonTypeList, with minOccurs and maxOccurs of 1, as the sole entry of
 * _alElementList. AddNewPlanElemntCommon forwards to it. Unlike the numbered variants, its
 * ListElementInfos constructor gives the string value the schema type "PlanElement_t".
 */
#pragma warning disable 1591

namespace XmlLibraryProject
{
    using System.ComponentModel;
	using XmlLib;

/// <summary>
/// Class generated for the element  PlanElementType. 
/// </summary>
	public class PlanElementTypeList : CustomListBase
    {
		/// <summary>
		/// Built in the constructor. Its ElementName is used as the key whenever this list creates
		/// an element.
		/// </summary>
		private readonly CustomListElementInfos _listElementInfo;

		public PlanElementTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue
							, XmlLib.XmlElementUsage elementUsage, XmlLib.ElementBase parent, int minOccurs, int maxOccurs) : base( parent, minOccurs, maxOccurs)
		{

			// The element name is registered with typeof(PlanElementType), which keeps the casts
			// below consistent with the created objects.
			_listElementInfo = new CustomListElementInfos(  ClassNameEnumeration.PlanElementType, sPrefix, sElementName, sNamespaceURI, typeof(PlanElementType), sDefaultValue, elementUsage, 1, 1);
			AddElementInfo( _listElementInfo );

		}

		/// <summary>
		/// Identical to this[0].
		/// </summary>
		public XmlLibraryProject.PlanElementType First {
				get {return	(PlanElementType)_list[0];}
		}

		public XmlLibraryProject.PlanElementType this[int i]
		{
				get {return	(PlanElementType)_list[i];}
		}

		/// <summary>
		/// Each creation method requests an object by the registered element name and casts it to
		/// PlanElementType.
		/// </summary>
		public XmlLibraryProject.PlanElementType AddNewPlanElement( )
	    {
			return (PlanElementType)AddNewObject(_listElementInfo.ElementName);
	    }

		public XmlLibraryProject.PlanElementType NewPlanElement( )
	    {
                return (PlanElementType)NewObject(_listElementInfo.ElementName);
	    }
	}




#region BaseTypes
//*******************************************************************
// class PlanElementType
//*******************************************************************


	/// <summary>
	/// Class generated for the element 'PlanElementType'. 
	/// </summary>
	public class PlanElementType : CustomElementBase
    {

        /// <summary>
        /// Protected, giving subclasses access to the one PlanElemntCommon child list.
        /// </summary>
        protected PlanElemntCommonTypeList _listPlanElemntCommonType;

		/// <summary>
		/// Shares the element name "PlanElement" with the PlanElementN classes. The
		/// ClassNameEnumeration value distinguishes it.
		/// </summary>
		public PlanElementType() : base("","PlanElement","",ClassNameEnumeration.PlanElementType )
		{

            _listPlanElemntCommonType = new PlanElemntCommonTypeList("","PlanElemntCommon","",""
										,XmlLib.XmlElementUsage.xuRequired
										,this,1,1);
			// Capacity 1 for the single child list registered below.
			_alElementList = new System.Collections.Generic.List<XmlLib.ListBase>(1 );
            _alElementList.Add( _listPlanElemntCommonType);
		}

		public PlanElementType(XmlLib.ListElementInfos elementInfos) : base( elementInfos, ClassNameEnumeration.PlanElementType)
        {

    		// Here the value's schema type string is "PlanElement_t", whereas the numbered
    		// variants pass an empty string.
    		_value = new XmlLib.XmlAttribString(this, "value"
									,elementInfos.DefaultValue
									,elementInfos.XmlElementUsage
									, "PlanElement_t");
            _listPlanElemntCommonType = new PlanElemntCommonTypeList("","PlanElemntCommon","",""
										,XmlLib.XmlElementUsage.xuRequired
										,this,1,1);
			_alElementList = new System.Collections.Generic.List<XmlLib.ListBase>(1 );
            _alElementList.Add( _listPlanElemntCommonType);
		}



		/// <summary>
		/// The delegated list was built with minOccurs and maxOccurs both 1, so each element should
		/// contain exactly one PlanElemntCommon.
		/// </summary>
		public XmlLibraryProject.PlanElemntCommonType AddNewPlanElemntCommon( )
	    {
	    		return _listPlanElemntCommonType.AddNewPlanElemntCommon();
	    }


		public XmlLibraryProject.PlanElemntCommonTypeList PlanElemntCommon {
			get {return _listPlanElemntCommonType;}
		}

		public XmlLib.XmlAttribString Value {
					get { return ((XmlLib.XmlAttribString)_value); } 
		}
	}

#endregion
}

#pragma warning restore 1591
