/*
 * Wraps an XML attribute holding an 8-bit unsigned number (xs:unsignedByte), such as one channel of a colour.
 */
namespace XmlLib
{
	using System;
	using System.Globalization;
	using System.Xml;
	
    public class XmlAttribUnsignedByte : XmlAttribBase
	{	
		public XmlAttribUnsignedByte(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage eUsage, string sSchemaTypeString) : base(parent, sName, sDefaultValue, XmlType.xtUnsignedByte, eUsage, sSchemaTypeString)
		{	
			if (sDefaultValue != "") 
			{
				ConvertToValue(sDefaultValue);
				_nDefaultValue = _nValue;
			}
		}

		protected override void ConvertToValue(string value) 
		{
			_nValue = Convert.ToByte(value, CultureInfo.InvariantCulture);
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
		public byte Value 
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
		public byte DefaultValue 
		{
			get 
			{
				return _nDefaultValue;
			}
		}		
		private byte _nValue;

		private byte _nDefaultValue;
	}
}
