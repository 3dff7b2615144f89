/*
 * Provides a typed list for PlanElement1Type elements and defines the element type itself. The
 * list registers one CustomListElementInfos that ties the given element name to the
 * PlanElement1Type class. Its creation methods pass that name to CustomListBase and cast whatever
 * object comes back. Each PlanElement1Type owns a required PlanElemntCommonTypeList created with
 * minOccurs and maxOccurs both 1, and registers it in _alElementList as its only child list.
 * AddNewPlanElemntCommon simply forwards to that child list.
 */
#pragma warning disable 1591

namespace XmlLibraryProject
{
    using System.ComponentModel;
	using XmlLib;

/// <summary>
/// Class generated for the element  PlanElement1Type. 
/// </summary>
	public class PlanElement1TypeList : CustomListBase
    {
		/// <summary>
		/// Built once in the constructor. Its ElementName is the key both creation methods pass to
		/// the base class.
		/// </summary>
		private readonly CustomListElementInfos _listElementInfo;

		public PlanElement1TypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue
							, XmlLib.XmlElementUsage elementUsage, XmlLib.ElementBase parent, int minOccurs, int maxOccurs) : base( parent, minOccurs, maxOccurs)
		{

			// typeof(PlanElement1Type) ties the element name to this class, and the casts in the
			// members below rely on that pairing.
			_listElementInfo = new CustomListElementInfos(  ClassNameEnumeration.PlanElement1Type, sPrefix, sElementName, sNamespaceURI, typeof(PlanElement1Type), sDefaultValue, elementUsage, 1, 1);
			AddElementInfo( _listElementInfo );

		}

		/// <summary>
		/// First is the same as this[0] and reads the first stored element.
		/// </summary>
		public XmlLibraryProject.PlanElement1Type First {
				get {return	(PlanElement1Type)_list[0];}
		}

		public XmlLibraryProject.PlanElement1Type this[int i]
		{
				get {return	(PlanElement1Type)_list[i];}
		}

		/// <summary>
		/// Both creation methods pass the registered element name to the base class and cast the
		/// returned object to PlanElement1Type.
		/// </summary>
		public XmlLibraryProject.PlanElement1Type AddNewPlanElement( )
	    {
			return (PlanElement1Type)AddNewObject(_listElementInfo.ElementName);
	    }

		public XmlLibraryProject.PlanElement1Type NewPlanElement( )
	    {
                return (PlanElement1Type)NewObject(_listElementInfo.ElementName);
	    }
	}




#region BaseTypes
//*******************************************************************
// class PlanElement1Type
//*******************************************************************


	/// <summary>
	/// Class generated for the element 'PlanElement1Type'. 
	/// </summary>
	public class PlanElement1Type : CustomElementBase
    {

        /// <summary>
        /// The field is protected, so derived classes can reach the single PlanElemntCommon child
        /// list.
        /// </summary>
        protected PlanElemntCommonTypeList _listPlanElemntCommonType;

		/// <summary>
		/// The element name "PlanElement" is shared by every PlanElementN type. Only the
		/// ClassNameEnumeration value passed to the base tells them apart.
		/// </summary>
		public PlanElement1Type() : base("","PlanElement","",ClassNameEnumeration.PlanElement1Type )
		{

            _listPlanElemntCommonType = new PlanElemntCommonTypeList("","PlanElemntCommon","",""
										,XmlLib.XmlElementUsage.xuRequired
										,this,1,1);
			// The capacity is 1 because the common-data list is the only child list this element
			// registers.
			_alElementList = new System.Collections.Generic.List<XmlLib.ListBase>(1 );
            _alElementList.Add( _listPlanElemntCommonType);
		}

		/// <summary>
		/// Unlike the parameterless constructor, this one also creates the string value from the
		/// infos' default value and usage, with an empty schema type string.
		/// </summary>
		public PlanElement1Type(XmlLib.ListElementInfos elementInfos) : base( elementInfos, ClassNameEnumeration.PlanElement1Type)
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
		/// The child list was created with minOccurs and maxOccurs both 1, so each element is meant
		/// to hold exactly one PlanElemntCommon.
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
