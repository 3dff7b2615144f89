/*
 * Wraps an XML attribute holding a single-precision number, parsed and printed with the invariant culture.
 */
namespace XmlLib
{
	using System;
	using System.Globalization;
	using System.Xml;
	
    /// <summary>
    /// Keeps a float value and its default. Text comes in through ConvertToValue and goes out
    /// through the two string converters, all using the invariant culture, so "2.5" reads and
    /// prints the same under any locale.
    /// </summary>
    public class XmlAttribFloat : XmlAttribBase
	{	
		public XmlAttribFloat(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage eUsage, string sSchemaTypeString) : base(parent, sName, sDefaultValue, XmlType.xtFloat, eUsage, sSchemaTypeString)
		{	
			// An empty default skips parsing and leaves both fields at 0, so the default text is
			// "0".
			if (sDefaultValue != "") 
			{
				ConvertToValue(sDefaultValue);
				// Copying the parsed value makes a new attribute start at its default.
				_nDefaultValue = _nValue;
			}
		}

		protected override void ConvertToValue(string value) 
		{
			_nValue = Convert.ToSingle(value, CultureInfo.InvariantCulture);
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
		public float Value 
		{
			get 
			{
				return _nValue;
			}
			set
			{
				// This hook runs before the field changes; parsed text does not call it.
				ValueGetsValue();
				_nValue = value;
			}
		}
		
		/// <param name="value">The new default value</param>
		public float DefaultValue 
		{
			get 
			{
				return _nDefaultValue;
			}
		}		
		private float _nValue;

		private float _nDefaultValue;
	}
}
