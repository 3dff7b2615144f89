/*
 * Wraps an XML attribute holding a 16-bit unsigned number. Text is parsed with Convert.ToUInt16
 * and written back with ToString, and a non-empty default is parsed once in the constructor.
 */
namespace XmlLib
{
	using System;
	
    public class XmlAttribUnsignedShort : XmlAttribBase
	{	
		public XmlAttribUnsignedShort(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage eUsage, string sSchemaTypeString) : base(parent, sName, sDefaultValue, XmlType.xtUnsignedShort, eUsage, sSchemaTypeString)
		{	
			// Parsing fills _nValue, which is then copied to the default, so "80" makes both 80.
			// An empty default leaves both at zero, while "-1" or "70000" throws
			// OverflowException.
			if (sDefaultValue != "") 
			{
				ConvertToValue(sDefaultValue);
				_nDefaultValue = _nValue;
			}
		}

		protected override void ConvertToValue(string value) 
		{
			_nValue = Convert.ToUInt16(value);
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
		public ushort Value 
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
		public ushort DefaultValue 
		{
			get 
			{
				return _nDefaultValue;
			}
		}		
		private ushort _nValue;

		private ushort _nDefaultValue;
	}
}
