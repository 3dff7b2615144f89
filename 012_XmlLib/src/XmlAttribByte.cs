/*
 * Wraps an XML attribute holding a signed 8-bit number. Text is parsed into an sbyte with
 * Convert.ToSByte and written back with ToString, and a non-empty default is parsed once in the
 * constructor.
 */
namespace XmlLib
{
	using System;
	
    public class XmlAttribByte : XmlAttribBase
	{	
		public XmlAttribByte(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage eUsage, string sSchemaTypeString) : base(parent, sName, sDefaultValue, XmlType.xtByte, eUsage, sSchemaTypeString)
		{	
			// Parsing fills _nValue, which is then copied to the default, so "-5" makes both -5.
			// An empty default leaves both at zero, and "200" throws OverflowException.
			if (sDefaultValue != "") 
			{
				ConvertToValue(sDefaultValue);
				_nDefaultValue = _nValue;
			}
		}

		protected override void ConvertToValue(string value) 
		{
			_nValue = Convert.ToSByte(value);
		}
		
		protected override string ConvertValueToString() 
		{			
			return _nValue.ToString();
		}
		
		protected override string ConvertDefaultValueToString() 
		{			
			return _nDefaultValue.ToString();
		}
		


		/// <param name="value">The new value</param>
		public sbyte Value 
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
		public sbyte DefaultValue 
		{
			get 
			{
				return _nDefaultValue;
			}
		}		
		private sbyte _nValue;

		private sbyte _nDefaultValue;
	}
}
