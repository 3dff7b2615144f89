/*
 * Declares PlanElement5Type and a list type for it. The list registers a single
 * CustomListElementInfos mapping the element name to PlanElement5Type. Its creation methods hand
 * that name to CustomListBase and cast what is returned. Each PlanElement5Type sets up a required
 * PlanElemntCommonTypeList bounded by minOccurs and maxOccurs of 1 and registers it as the only
 * entry in _alElementList. The element's AddNewPlanElemntCommon delegates to that list.
 */
#pragma warning disable 1591

namespace XmlLibraryProject
{
    using System.ComponentModel;
	using XmlLib;

/// <summary>
/// Class generated for the element  PlanElement5Type. 
/// </summary>
	public class PlanElement5TypeList : CustomListBase
    {
		/// <summary>
		/// Assigned in the constructor only. Its ElementName is the key the creation methods give
		/// the base class.
		/// </summary>
		private readonly CustomListElementInfos _listElementInfo;

		public PlanElement5TypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue
							, XmlLib.XmlElementUsage elementUsage, XmlLib.ElementBase parent, int minOccurs, int maxOccurs) : base( parent, minOccurs, maxOccurs)
		{

			// Linking the element name to typeof(PlanElement5Type) is what the casts in this list
			// rely on.
			_listElementInfo = new CustomListElementInfos(  ClassNameEnumeration.PlanElement5Type, sPrefix, sElementName, sNamespaceURI, typeof(PlanElement5Type), sDefaultValue, elementUsage, 1, 1);
			AddElementInfo( _listElementInfo );

		}

		/// <summary>
		/// Shorthand for this[0].
		/// </summary>
		public XmlLibraryProject.PlanElement5Type First {
				get {return	(PlanElement5Type)_list[0];}
		}

		public XmlLibraryProject.PlanElement5Type this[int i]
		{
				get {return	(PlanElement5Type)_list[i];}
		}

		/// <summary>
		/// Both creation paths ask the base for an object by the registered element name and cast
		/// it to PlanElement5Type.
		/// </summary>
		public XmlLibraryProject.PlanElement5Type AddNewPlanElement( )
	    {
			return (PlanElement5Type)AddNewObject(_listElementInfo.ElementName);
	    }

		public XmlLibraryProject.PlanElement5Type NewPlanElement( )
	    {
                return (PlanElement5Type)NewObject(_listElementInfo.ElementName);
	    }
	}




#region BaseTypes
//*******************************************************************
// class PlanElement5Type
//*******************************************************************


	/// <summary>
	/// Class generated for the element 'PlanElement5Type'. 
	/// </summary>
	public class PlanElement5Type : CustomElementBase
    {

        /// <summary>
        /// Protected, so subclasses can work with the single PlanElemntCommon child list.
        /// </summary>
        protected PlanElemntCommonTypeList _listPlanElemntCommonType;

		/// <summary>
		/// The element name "PlanElement" is the same across the PlanElementN classes. The
		/// ClassNameEnumeration value marks this as PlanElement5Type.
		/// </summary>
		public PlanElement5Type() : base("","PlanElement","",ClassNameEnumeration.PlanElement5Type )
		{

            _listPlanElemntCommonType = new PlanElemntCommonTypeList("","PlanElemntCommon","",""
										,XmlLib.XmlElementUsage.xuRequired
										,this,1,1);
			// One slot, matching the single child list added next.
			_alElementList = new System.Collections.Generic.List<XmlLib.ListBase>(1 );
            _alElementList.Add( _listPlanElemntCommonType);
		}

		/// <summary>
		/// This constructor also creates the string value from the infos' default value and usage,
		/// with an empty schema type string.
		/// </summary>
		public PlanElement5Type(XmlLib.ListElementInfos elementInfos) : base( elementInfos, ClassNameEnumeration.PlanElement5Type)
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
		/// The forwarded list was given minOccurs and maxOccurs of 1, so one PlanElemntCommon per
		/// element is expected.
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
