/*
 * Wraps an XML attribute holding a whitespace-separated list of NCNames, such as xs:IDREFS. The
 * text is split into a list of names and joined with single spaces when written.
 */
using System;
using System.Collections.Generic;

namespace XmlLib
{
    public class XmlAttribListNCNameBased : XmlAttribBase
	{	
		public XmlAttribListNCNameBased(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage eUsage, string sSchemaTypeString) : this(parent, sName, sDefaultValue, XmlType.xtNCNameList, eUsage, sSchemaTypeString)
		{	
		}

		protected XmlAttribListNCNameBased(ElementBase parent, string sName, string sDefaultValue, XmlType eType, XmlElementUsage eUsage, string sSchemaTypeString) : base(parent, sName, sDefaultValue, eType, eUsage, sSchemaTypeString)
		{	
			if (sDefaultValue != "")
			{
				ConvertToValue(sDefaultValue);
				_lDefaultValue = new List<string>(_lValue);
			}
		}

		protected override void ConvertToValue(string value) 
		{
			_lValue = new List<string>(value.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
		}
		
		protected override string ConvertValueToString() 
		{			
			return string.Join(" ", _lValue);
		}
		
		protected override string ConvertDefaultValueToString() 
		{			
			return string.Join(" ", _lDefaultValue);
		}

		/// <param name="value">The new value</param>
		public List<string> Value 
		{
			get 
			{
				return _lValue;
			}
			set
			{
				ValueGetsValue();
				_lValue = value;
			}
		}
		
		/// <param name="value">The new default value</param>
		public List<string> DefaultValue 
		{
			get 
			{
				return _lDefaultValue;
			}
		}		
		private List<string> _lValue = new List<string>();

		private List<string> _lDefaultValue = new List<string>();
	}
}
