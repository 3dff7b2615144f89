/*
 * UiData element whose two constructors both attach the DefaultText/Text attribute list. The
 * import constructor, fed by list element infos, also builds a string value from their default
 * value and usage.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
    /// <summary>
    /// <i>UiDataType</i> defines the user interface text.
    /// </summary>
    public class UiDataType : CustomElementBase
	{
        /// <summary>
        /// Creation of <i>UiDataType</i> without Importing by file.
        /// </summary>
        public UiDataType() : base("", "UiData", "", ClassNameEnumeration.UiDataType)
        {
			_attributeList = new UiDataTypeAttributeList(this);
		}
		
		/// <summary>
		/// Creation of <i>UiDataType</i> with Import from file.
		/// </summary>
		public UiDataType(ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.UiDataType)
		{
			_attributeList = new UiDataTypeAttributeList(this);
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
		}
		
		/// <summary>
		/// On the import path this returns the XmlAttribString created in that constructor.
		/// </summary>
		public XmlAttribString Value { get { return (XmlAttribString)_value; } }
		public UiDataTypeAttributeList Attributes { get { return (UiDataTypeAttributeList)_attributeList; } set { _attributeList = value; } }
	}
}
