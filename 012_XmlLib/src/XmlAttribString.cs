/*
 * Wraps an XML attribute, or an element's text, holding a plain string. The text is kept as it
 * is, and a non-empty default is also the starting value. Derived classes such as XmlAttribId and
 * XmlAttribRefId pass their own XmlType through the protected constructor.
 */
namespace XmlLib
{
    public class XmlAttribString : XmlAttribBase
	{	
		public XmlAttribString(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage eUsage, string sSchemaTypeString) : this(parent, sName, sDefaultValue, XmlType.xtString, eUsage, sSchemaTypeString)
		{	
		}

		protected XmlAttribString(ElementBase parent, string sName, string sDefaultValue, XmlType eType, XmlElementUsage eUsage, string sSchemaTypeString) : base(parent, sName, sDefaultValue, eType, eUsage, sSchemaTypeString)
		{	
			_sValue = sDefaultValue;
			_sDefaultValue = sDefaultValue;
		}

		/// <summary>
		/// The namespace form, used by XmlAttribNamespaceString.
		/// </summary>
		protected XmlAttribString(ElementBase parent, string sPrefix, string sNamespaceUri, string sName, string sDefaultValue, XmlElementUsage eUsage, string sSchemaTypeString) : base(parent, sPrefix, sNamespaceUri, sName, sDefaultValue, XmlType.xtString, eUsage, sSchemaTypeString)
		{	
			_sValue = sDefaultValue;
			_sDefaultValue = sDefaultValue;
		}

		protected override void ConvertToValue(string value) 
		{
			_sValue = value;
		}
		
		protected override string ConvertValueToString() 
		{			
			return _sValue;
		}
		
		protected override string ConvertDefaultValueToString() 
		{			
			return _sDefaultValue;
		}

		/// <param name="value">The new value</param>
		public string Value 
		{
			get 
			{
				return _sValue;
			}
			set
			{
				ValueGetsValue();
				ConvertToValue(value);
			}
		}
		
		/// <param name="value">The new default value</param>
		public string DefaultValue 
		{
			get 
			{
				return _sDefaultValue;
			}
		}		
		private string _sValue;

		private string _sDefaultValue;
	}
}
