/*
 * Wraps an XML attribute holding a 64-bit unsigned number. Text is parsed with Convert.ToUInt64
 * and written back with ToString, and a non-empty default is parsed once in the constructor.
 */
namespace XmlLib
{
	using System;

    public class XmlAttribUnsignedLong : XmlAttribBase
	{	
		public XmlAttribUnsignedLong(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage eUsage, string sSchemaTypeString) : base(parent, sName, sDefaultValue, XmlType.xtUnsignedLong, eUsage, sSchemaTypeString)
		{	
			// Parsing fills _nValue, which is then copied to the default, so "7" makes both 7. An
			// empty default leaves both at zero, and "-1" or any value above 18446744073709551615
			// throws OverflowException.
			if (sDefaultValue != "") 
			{
				ConvertToValue(sDefaultValue);
				_nDefaultValue = _nValue;
			}
		}

		protected override void ConvertToValue(string value) 
		{
			_nValue = Convert.ToUInt64(value);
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
		public ulong Value 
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
		public ulong DefaultValue 
		{
			get 
			{
				return _nDefaultValue;
			}
		}		
		private ulong _nValue;

		private ulong _nDefaultValue;
	}
}
