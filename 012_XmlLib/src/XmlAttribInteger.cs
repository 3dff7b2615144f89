/*
 * Wraps an XML attribute holding a 32-bit signed number (xs:int), parsed and printed with the invariant culture.
 */
namespace XmlLib
{
	using System;
	using System.Globalization;
	using System.Xml;
	
    public class XmlAttribInteger : XmlAttribBase
	{	
		public XmlAttribInteger(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage eUsage, string sSchemaTypeString) : base(parent, sName, sDefaultValue, XmlType.xtInteger, eUsage, sSchemaTypeString)
		{	
			if (sDefaultValue != "") 
			{
				ConvertToValue(sDefaultValue);
				_nDefaultValue = _nValue;
			}
		}

		protected override void ConvertToValue(string value) 
		{
			// An empty text (a device that reported no value) keeps the number as it is.
			if (value != "")
				_nValue = Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}
		
		protected override string ConvertValueToString() 
		{			
			return _nValue.ToString(CultureInfo.InvariantCulture);
		}
		
		protected override string ConvertDefaultValueToString() 
		{			
			return _nDefaultValue.ToString(CultureInfo.InvariantCulture);
		}

		/// <param name="value">The new value</param>
		public int Value 
		{
			get 
			{
				return _nValue;
			}
			set
			{
				ValueGetsValue();
				_nValue = value;
			}
		}
		
		/// <param name="value">The new default value</param>
		public int DefaultValue 
		{
			get 
			{
				return _nDefaultValue;
			}
		}		
		private int _nValue;

		private int _nDefaultValue;
	}
}
