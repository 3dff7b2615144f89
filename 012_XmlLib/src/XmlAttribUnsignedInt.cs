/*
 * Wraps an XML attribute holding a 32-bit unsigned number. Text is parsed with Convert.ToUInt32
 * and written back with ToString, and a non-empty default is parsed once in the constructor.
 */
namespace XmlLib
{
	using System;

    public class XmlAttribUnsignedInt : XmlAttribBase
	{	
		public XmlAttribUnsignedInt(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage eUsage, string sSchemaTypeString) : base(parent, sName, sDefaultValue, XmlType.xtUnsignedInt, eUsage, sSchemaTypeString)
		{	
			// Parsing fills _nValue, which is then copied to the default, so "10" makes both 10.
			// An empty default leaves both at zero, "4294967296" throws OverflowException and
			// non-numeric text throws FormatException.
			if (sDefaultValue != "") 
			{
				ConvertToValue(sDefaultValue);
				_nDefaultValue = _nValue;
			}
		}
		protected override void ConvertToValue(string value) 
		{
			_nValue = Convert.ToUInt32(value);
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
		public uint Value 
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
		public uint DefaultValue 
		{
			get 
			{
				return _nDefaultValue;
			}
		}		
		private uint _nValue;

		private uint _nDefaultValue;
	}
}
