/*
 * Wraps an XML attribute holding an xs:dateTime, read and written in the XML form so that it passes a schema check.
 */
namespace XmlLib
{
	using System;
	using System.Globalization;
	using System.Xml;
	
    public class XmlAttribDateTime : XmlAttribBase
	{	
		public XmlAttribDateTime(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage eUsage, string sSchemaTypeString) : base(parent, sName, sDefaultValue, XmlType.xtDateTime, eUsage, sSchemaTypeString)
		{	
			if (sDefaultValue != "") 
			{
				ConvertToValue(sDefaultValue);
				_nDefaultValue = _nValue;
			}
		}

		protected override void ConvertToValue(string value) 
		{
			_nValue = XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.RoundtripKind);
		}
		
		protected override string ConvertValueToString() 
		{			
			return XmlConvert.ToString(_nValue, XmlDateTimeSerializationMode.RoundtripKind);
		}
		
		protected override string ConvertDefaultValueToString() 
		{			
			return XmlConvert.ToString(_nDefaultValue, XmlDateTimeSerializationMode.RoundtripKind);
		}

		/// <param name="value">The new value</param>
		public DateTime Value 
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
		public DateTime DefaultValue 
		{
			get 
			{
				return _nDefaultValue;
			}
		}		
		private DateTime _nValue;

		private DateTime _nDefaultValue;
	}
}
