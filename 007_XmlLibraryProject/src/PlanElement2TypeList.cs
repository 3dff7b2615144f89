/*
 * Provides a typed list for PlanElement2Type elements together with that element class. The list
 * registers a single CustomListElementInfos linking the element name to PlanElement2Type. Its
 * AddNewPlanElement and NewPlanElement methods hand that name to CustomListBase and cast the
 * created object. Every PlanElement2Type creates a required PlanElemntCommonTypeList with
 * minOccurs and maxOccurs of 1 and stores it as the sole entry of _alElementList. Its
 * AddNewPlanElemntCommon forwards to that list.
 */
#pragma warning disable 1591

namespace XmlLibraryProject
{
    using System.ComponentModel;
	using XmlLib;

/// <summary>
/// Class generated for the element  PlanElement2Type. 
/// </summary>
	public class PlanElement2TypeList : CustomListBase
    {
		/// <summary>
		/// Assigned once in the constructor. Its ElementName is what the creation methods use to
		/// ask the base class for a new object.
		/// </summary>
		private readonly CustomListElementInfos _listElementInfo;

		public PlanElement2TypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue
							, XmlLib.XmlElementUsage elementUsage, XmlLib.ElementBase parent, int minOccurs, int maxOccurs) : base( parent, minOccurs, maxOccurs)
		{

			// Pairing the element name with typeof(PlanElement2Type) is what makes the casts in
			// First, the indexer and the creation methods line up.
			_listElementInfo = new CustomListElementInfos(  ClassNameEnumeration.PlanElement2Type, sPrefix, sElementName, sNamespaceURI, typeof(PlanElement2Type), sDefaultValue, elementUsage, 1, 1);
			AddElementInfo( _listElementInfo );

		}

		/// <summary>
		/// Equivalent to this[0].
		/// </summary>
		public XmlLibraryProject.PlanElement2Type First {
				get {return	(PlanElement2Type)_list[0];}
		}

		public XmlLibraryProject.PlanElement2Type this[int i]
		{
				get {return	(PlanElement2Type)_list[i];}
		}

		/// <summary>
		/// Both creation methods request an object by the registered element name and cast the
		/// result to PlanElement2Type.
		/// </summary>
		public XmlLibraryProject.PlanElement2Type AddNewPlanElement( )
	    {
			return (PlanElement2Type)AddNewObject(_listElementInfo.ElementName);
	    }

		public XmlLibraryProject.PlanElement2Type NewPlanElement( )
	    {
                return (PlanElement2Type)NewObject(_listElementInfo.ElementName);
	    }
	}




#region BaseTypes
//*******************************************************************
// class PlanElement2Type
//*******************************************************************


	/// <summary>
	/// Class generated for the element 'PlanElement2Type'. 
	/// </summary>
	public class PlanElement2Type : CustomElementBase
    {

        /// <summary>
        /// Protected, so subclasses can use the one PlanElemntCommon child list directly.
        /// </summary>
        protected PlanElemntCommonTypeList _listPlanElemntCommonType;

		/// <summary>
		/// Uses the same element name "PlanElement" as the other PlanElementN classes. They differ
		/// only in the ClassNameEnumeration value given to the base.
		/// </summary>
		public PlanElement2Type() : base("","PlanElement","",ClassNameEnumeration.PlanElement2Type )
		{

            _listPlanElemntCommonType = new PlanElemntCommonTypeList("","PlanElemntCommon","",""
										,XmlLib.XmlElementUsage.xuRequired
										,this,1,1);
			// Sized for one entry, since the common-data list is the only child list registered.
			_alElementList = new System.Collections.Generic.List<XmlLib.ListBase>(1 );
            _alElementList.Add( _listPlanElemntCommonType);
		}

		/// <summary>
		/// This constructor alone also builds the string value from the infos' default value and
		/// usage, with an empty schema type string.
		/// </summary>
		public PlanElement2Type(XmlLib.ListElementInfos elementInfos) : base( elementInfos, ClassNameEnumeration.PlanElement2Type)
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
		/// The forwarded list was built with minOccurs and maxOccurs both 1, so one
		/// PlanElemntCommon per element is expected.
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
