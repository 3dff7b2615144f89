/*
 * Holds the attributes shared by every plan element: an id, a name, a line width, the element kind
 * and a display number. All five are Required and start with an empty default. The constructor
 * binds each attribute to the owning element and registers them in the inherited ListOfAttributes
 * in that order. The properties return the attribute objects themselves, so values are read and
 * set on those objects.
 */
#pragma warning disable 1591
namespace XmlLibraryProject
{
    using XmlLib;

    /// <summary>
    /// Class generated for the element 'PlanElemntCommonTypeAttributeList'. 
    /// </summary>
    public class PlanElemntCommonTypeAttributeList: XmlLib.AttributeList
    {

        private XmlLib.XmlAttribId _attrId;
        private XmlLib.XmlAttribString _attrName;
        private XmlLib.XmlAttribFloat _attrLineWidth;
        private XmlAttribPlanElementType_tEnum _attrPlanElementType;
        private XmlLib.XmlAttribInteger _attrDisplayId;

        public PlanElemntCommonTypeAttributeList(XmlLib.ElementBase parent) : base(parent)
        {
            // Under XML Schema, an xs:ID value must be unique within a document, and the IDREF
            // attributes in PlacementTypeAttributeList point to values of this kind.
            _attrId = new XmlLib.XmlAttribId(parent,"Id"
                                        ,""
                                        ,XmlLib.XmlElementUsage.xuRequired
                                        ,"xs:ID" );
            _attrName = new XmlLib.XmlAttribString(parent,"Name"
                                        ,""
                                        ,XmlLib.XmlElementUsage.xuRequired
                                        ,"xs:string" );
            // The line width is an xs:float, unlike the xs:double door positions in
            // PlacementTypeAttributeList.
            _attrLineWidth = new XmlLib.XmlAttribFloat(parent,"LineWidth"
                                        ,""
                                        ,XmlLib.XmlElementUsage.xuRequired
                                        ,"xs:float" );
            // Because the default passed here is empty, the enum attribute's constructor leaves
            // both its value and its default at Point until a value is read or set.
            _attrPlanElementType = new XmlAttribPlanElementType_tEnum(parent,"PlanElementType"
                                        ,""
                                        ,XmlLib.XmlElementUsage.xuRequired
                                        ,"PlanElementType_t" );
            // The display number is a required xs:int with no default.
            _attrDisplayId = new XmlLib.XmlAttribInteger(parent,"DisplayId"
                                        ,""
                                        ,XmlLib.XmlElementUsage.xuRequired
                                        ,"xs:int" );
            // The capacity of 5 matches the five attributes. Any new attribute must also be added
            // here to appear in ListOfAttributes.
            ListOfAttributes = new System.Collections.Generic.List<XmlLib.XmlAttribBase>(5 );
            ListOfAttributes.Add( _attrId );
            ListOfAttributes.Add( _attrName );
            ListOfAttributes.Add( _attrLineWidth );
            ListOfAttributes.Add( _attrPlanElementType );
            ListOfAttributes.Add( _attrDisplayId );
        }
        /// <summary>
        /// The setters replace only the field. ListOfAttributes keeps the object that was added in
        /// the constructor.
        /// </summary>
        public XmlAttribId Id {
            get { return _attrId;}
            set { _attrId = value;}			
        }
        public XmlAttribString Name {
            get { return _attrName;}
            set { _attrName = value;}			
        }
        public XmlAttribFloat LineWidth {
            get { return _attrLineWidth;}
            set { _attrLineWidth = value;}			
        }
        public XmlAttribPlanElementType_tEnum PlanElementType {
            get { return _attrPlanElementType;}
            set { _attrPlanElementType = value;}			
        }
        public XmlAttribInteger DisplayId {
            get { return _attrDisplayId;}
            set { _attrDisplayId = value;}			
        }
    }
}
#pragma warning restore 1591
