/*
 * Represents a Placement element whose attributes are held by a PlacementTypeAttributeList bound
 * to it. The parameterless constructor uses the element name "Placement" with an empty prefix and
 * namespace. The constructor that takes ListElementInfos also creates a string text value from the
 * infos' default value and usage.
 */
#pragma warning disable 1591

namespace XmlLibraryProject
{
    using System.ComponentModel;
    using System.Xml.Serialization;
	using XmlLib;

	/// <summary>
	/// Class generated for the element 'Placement'. 
	/// </summary>
    public class PlacementType : CustomElementBase
    {

		/// <summary>
		/// Only the ListElementInfos constructor below assigns _value in this class.
		/// </summary>
		public PlacementType() : base("","Placement","",ClassNameEnumeration.PlacementType)
		{
			_attributeList = new PlacementTypeAttributeList(this);
		}

		public PlacementType(XmlLib.ListElementInfos elementInfos) : base( elementInfos, ClassNameEnumeration.PlacementType)
        {
	       	_attributeList = new PlacementTypeAttributeList(this);
       		_value = new XmlLib.XmlAttribString(this, "value"
									,elementInfos.DefaultValue
									,elementInfos.XmlElementUsage
									, "");
		}
		public XmlAttribString Value {
			get
					{return (XmlLib.XmlAttribString)_value;}
		}

        /// <summary>
        /// The getter casts _attributeList. If an AttributeList of another type is assigned through
        /// the setter, the getter throws InvalidCastException.
        /// </summary>
        public PlacementTypeAttributeList Attributes {
        	get { return (PlacementTypeAttributeList)_attributeList; }
        	set { _attributeList = value; }
        }
    }
}
#pragma warning restore 1591
