/*
 * Supplies the PlanElement4Type element class and a typed list of it. The list registers one
 * CustomListElementInfos connecting the element name to PlanElement4Type. Its two creation methods
 * give that name to CustomListBase and cast the new object. A PlanElement4Type always constructs a
 * required PlanElemntCommonTypeList with minOccurs and maxOccurs of 1 and places it in
 * _alElementList as the only child list. AddNewPlanElemntCommon passes straight through to it.
 */
#pragma warning disable 1591

namespace XmlLibraryProject
{
    using System.ComponentModel;
	using XmlLib;

/// <summary>
/// Class generated for the element  PlanElement4Type. 
/// </summary>
	public class PlanElement4TypeList : CustomListBase
    {
		/// <summary>
		/// Set once in the constructor. Its ElementName is what the creation methods pass to the
		/// base class.
		/// </summary>
		private readonly CustomListElementInfos _listElementInfo;

		public PlanElement4TypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue
							, XmlLib.XmlElementUsage elementUsage, XmlLib.ElementBase parent, int minOccurs, int maxOccurs) : base( parent, minOccurs, maxOccurs)
		{

			// typeof(PlanElement4Type) is registered with the element name, so the casts below
			// match the objects the base produces.
			_listElementInfo = new CustomListElementInfos(  ClassNameEnumeration.PlanElement4Type, sPrefix, sElementName, sNamespaceURI, typeof(PlanElement4Type), sDefaultValue, elementUsage, 1, 1);
			AddElementInfo( _listElementInfo );

		}

		/// <summary>
		/// Returns the same element as this[0].
		/// </summary>
		public XmlLibraryProject.PlanElement4Type First {
				get {return	(PlanElement4Type)_list[0];}
		}

		public XmlLibraryProject.PlanElement4Type this[int i]
		{
				get {return	(PlanElement4Type)_list[i];}
		}

		/// <summary>
		/// Each creation method passes the registered element name to the base and casts the result
		/// to PlanElement4Type.
		/// </summary>
		public XmlLibraryProject.PlanElement4Type AddNewPlanElement( )
	    {
			return (PlanElement4Type)AddNewObject(_listElementInfo.ElementName);
	    }

		public XmlLibraryProject.PlanElement4Type NewPlanElement( )
	    {
                return (PlanElement4Type)NewObject(_listElementInfo.ElementName);
	    }
	}




#region BaseTypes
//*******************************************************************
// class PlanElement4Type
//*******************************************************************


	/// <summary>
	/// Class generated for the element 'PlanElement4Type'. 
	/// </summary>
	public class PlanElement4Type : CustomElementBase
    {

        /// <summary>
        /// Protected access lets derived classes use the one PlanElemntCommon child list.
        /// </summary>
        protected PlanElemntCommonTypeList _listPlanElemntCommonType;

		/// <summary>
		/// All PlanElementN classes share the element name "PlanElement". This one is identified by
		/// its ClassNameEnumeration value.
		/// </summary>
		public PlanElement4Type() : base("","PlanElement","",ClassNameEnumeration.PlanElement4Type )
		{

            _listPlanElemntCommonType = new PlanElemntCommonTypeList("","PlanElemntCommon","",""
										,XmlLib.XmlElementUsage.xuRequired
										,this,1,1);
			// Capacity 1, because only the common-data list is registered as a child list.
			_alElementList = new System.Collections.Generic.List<XmlLib.ListBase>(1 );
            _alElementList.Add( _listPlanElemntCommonType);
		}

		/// <summary>
		/// This constructor additionally builds the string value from the infos' default value and
		/// usage, with an empty schema type string.
		/// </summary>
		public PlanElement4Type(XmlLib.ListElementInfos elementInfos) : base( elementInfos, ClassNameEnumeration.PlanElement4Type)
        {

    		_value = new XmlLib.XmlAttribString(this, "value"
									,elementInfos.DefaultValue
									,elementInfos.XmlElementUsage
									, "");
            _listPlanElemntCommonType = new PlanElemntCommonTypeList("","PlanElemntCommon","",""
										,XmlLib.XmlElementUsage.xuRequired
										,this,1,1);
			_alElementList = new System.Collections.Generic.List<XmlLib.ListBase>(1 );
            _alElementList.Add( _listPlanElemntCommonType);
		}



		/// <summary>
		/// The target list was created with minOccurs and maxOccurs both 1, so one PlanElemntCommon
		/// per element is intended.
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
