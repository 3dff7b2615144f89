/*
 * Wraps an XML attribute holding an xs:boolean: reads true, false, 1 or 0 and writes true or false.
 */
namespace XmlLib
{
	using System;
	using System.Globalization;
	using System.Xml;
	
    public class XmlAttribBoolean : XmlAttribBase
	{	
		public XmlAttribBoolean(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage eUsage, string sSchemaTypeString) : base(parent, sName, sDefaultValue, XmlType.xtBoolean, eUsage, sSchemaTypeString)
		{	
			if (sDefaultValue != "") 
			{
				ConvertToValue(sDefaultValue);
				_nDefaultValue = _nValue;
			}
		}

		protected override void ConvertToValue(string value) 
		{
			_nValue = XmlConvert.ToBoolean(value);
		}
		
		protected override string ConvertValueToString() 
		{			
			return XmlConvert.ToString(_nValue);
		}
		
		protected override string ConvertDefaultValueToString() 
		{			
			return XmlConvert.ToString(_nDefaultValue);
		}

		/// <param name="value">The new value</param>
		public bool Value 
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
		public bool DefaultValue 
		{
			get 
			{
				return _nDefaultValue;
			}
		}		
		private bool _nValue;

		private bool _nDefaultValue;
	}
}
