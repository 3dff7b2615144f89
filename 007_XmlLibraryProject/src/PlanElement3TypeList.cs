/*
 * Defines PlanElement3Type and a typed list for it. The list registers one CustomListElementInfos
 * that maps its element name to the PlanElement3Type class. AddNewPlanElement and NewPlanElement
 * pass that name to CustomListBase and cast the object it creates. Each PlanElement3Type builds a
 * required PlanElemntCommonTypeList, limited to one entry by minOccurs and maxOccurs of 1, and
 * keeps it as the only member of _alElementList. AddNewPlanElemntCommon delegates to it.
 */
#pragma warning disable 1591

namespace XmlLibraryProject
{
    using System.ComponentModel;
	using XmlLib;

/// <summary>
/// Class generated for the element  PlanElement3Type. 
/// </summary>
	public class PlanElement3TypeList : CustomListBase
    {
		/// <summary>
		/// Created once in the constructor. The creation methods use its ElementName as the key for
		/// the base class.
		/// </summary>
		private readonly CustomListElementInfos _listElementInfo;

		public PlanElement3TypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue
							, XmlLib.XmlElementUsage elementUsage, XmlLib.ElementBase parent, int minOccurs, int maxOccurs) : base( parent, minOccurs, maxOccurs)
		{

			// The element name is registered together with typeof(PlanElement3Type), which the
			// casts in this class depend on.
			_listElementInfo = new CustomListElementInfos(  ClassNameEnumeration.PlanElement3Type, sPrefix, sElementName, sNamespaceURI, typeof(PlanElement3Type), sDefaultValue, elementUsage, 1, 1);
			AddElementInfo( _listElementInfo );

		}

		/// <summary>
		/// Same element as this[0].
		/// </summary>
		public XmlLibraryProject.PlanElement3Type First {
				get {return	(PlanElement3Type)_list[0];}
		}

		public XmlLibraryProject.PlanElement3Type this[int i]
		{
				get {return	(PlanElement3Type)_list[i];}
		}

		/// <summary>
		/// The registered element name goes to the base creation call, and the returned object is
		/// cast to PlanElement3Type.
		/// </summary>
		public XmlLibraryProject.PlanElement3Type AddNewPlanElement( )
	    {
			return (PlanElement3Type)AddNewObject(_listElementInfo.ElementName);
	    }

		public XmlLibraryProject.PlanElement3Type NewPlanElement( )
	    {
                return (PlanElement3Type)NewObject(_listElementInfo.ElementName);
	    }
	}




#region BaseTypes
//*******************************************************************
// class PlanElement3Type
//*******************************************************************


	/// <summary>
	/// Class generated for the element 'PlanElement3Type'. 
	/// </summary>
	public class PlanElement3Type : CustomElementBase
    {

        /// <summary>
        /// Kept protected so subclasses can reach the single common-data child list.
        /// </summary>
        protected PlanElemntCommonTypeList _listPlanElemntCommonType;

		/// <summary>
		/// "PlanElement" is also the element name of the other PlanElementN classes. The
		/// ClassNameEnumeration argument is what distinguishes this one.
		/// </summary>
		public PlanElement3Type() : base("","PlanElement","",ClassNameEnumeration.PlanElement3Type )
		{

            _listPlanElemntCommonType = new PlanElemntCommonTypeList("","PlanElemntCommon","",""
										,XmlLib.XmlElementUsage.xuRequired
										,this,1,1);
			// A capacity of 1 fits the single child list registered below.
			_alElementList = new System.Collections.Generic.List<XmlLib.ListBase>(1 );
            _alElementList.Add( _listPlanElemntCommonType);
		}

		/// <summary>
		/// Besides the child list, this constructor creates the string value from the infos'
		/// default value and usage, with an empty schema type string.
		/// </summary>
		public PlanElement3Type(XmlLib.ListElementInfos elementInfos) : base( elementInfos, ClassNameEnumeration.PlanElement3Type)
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
		/// The delegated list has minOccurs and maxOccurs set to 1, so each element is meant to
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
