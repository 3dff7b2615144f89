/*
 * Holds one typed XML attribute value together with its default, name, optional prefix and
 * namespace, and whether it is required. XmlAttribBase keeps two flags, whether the default was
 * empty and whether a value has been set, and uses them to decide what StringValue returns.
 * Subclasses supply only the three conversions between string and their typed value.
 * XmlAttribDouble stores both value and default as doubles, parsed and printed with the invariant
 * culture. The static ForceExport switch is shared by every attribute and, when set, makes every
 * attribute count as differing from its default.
 */
using System;

namespace XmlLib
{
	public abstract class XmlAttribBase
	{
		private ElementBase		_parent;
		/// <summary>
		/// Static, so one setting applies to all attributes of all elements at once.
		/// </summary>
		private static bool		_bForceExport = false;
	    private string      _sPrefix;
        private string      _sNamespaceUri;
		private string			_sName;
		private string			_sSchemaTypeString;

		protected XmlType		_eXmlType;
		protected bool			_bDefaultValueIsEmpty;
        private XmlElementUsage _useUsage = XmlElementUsage.xuRequired;
        protected bool      _bValueIsEmpty = true;

		public XmlAttribBase(ElementBase parent, string sAttributeName, string sDefaultValue, XmlType eType, XmlElementUsage eUsage, string sSchemaTypeString)
		{
			_parent				= parent;
			
			// Any default other than the empty string counts as an already set value, so
			// StringValue returns the converted typed value from the start; only an empty default
			// leaves the value unset.
			if (sDefaultValue == "")
			{					
				_bDefaultValueIsEmpty	= true;
				_bValueIsEmpty			= true;
			}
			else
			{
				_bDefaultValueIsEmpty	= false;
				_bValueIsEmpty			= false;
			}
			_sName					= sAttributeName;
			_eXmlType				= eType;
			_useUsage				= eUsage;
		    _sPrefix                = null;
		    _sNamespaceUri          = null;
			_sSchemaTypeString		= sSchemaTypeString;
		}

	    public XmlAttribBase(ElementBase parent, string sPrefix, string sNamespaceUri, string sAttributeName, string sDefaultValue, XmlType eType, XmlElementUsage eUsage, string sSchemaTypeString)
	    {
	        _parent = parent;

	        if (sDefaultValue == "")
	        {
	            _bDefaultValueIsEmpty = true;
	            _bValueIsEmpty = true;
	        }
	        else
	        {
	            _bDefaultValueIsEmpty = false;
	            _bValueIsEmpty = false;
	        }
	        _sName = sAttributeName;
	        _eXmlType = eType;
	        _useUsage = eUsage;
	        _sPrefix = sPrefix;
	        _sNamespaceUri = sNamespaceUri;
			_sSchemaTypeString = sSchemaTypeString;
		}

        public ElementBase	Parent
        {
            get { return _parent; }
        }

		static public bool ForceExport
		{
			get { return _bForceExport; }
			set { _bForceExport = value; }
		}

		/// <summary>
		/// The base returns null; subclasses may override it.
		/// </summary>
		public virtual string[] GetEnumeration() { return null; }
		protected void SetIsEnum()
		{
		}

	    public string Prefix
	    {
	        get { return _sPrefix; }
	    }

        public string NamespaceURI
        {
            get { return _sNamespaceUri; }
        }

		public string Name
		{
			get { return _sName; }
			set { _sName = value; }
		}
		public string SchemaTypeString
		{
			get => _sSchemaTypeString;
			set => _sSchemaTypeString = value;
		}

		public virtual XmlType XmlType { get { return _eXmlType; } }
		public XmlElementUsage Usage { get { return _useUsage; } }
		/// <summary>
		/// Every usage other than xuRequired counts as optional.
		/// </summary>
		public bool IsOptional
		{
			get
			{
				if (_useUsage != XmlElementUsage.xuRequired)
					return true;
				
				return false;
			}
		}

		public virtual string	StringValue
		{
			get 
			{
				// Until a value is set, reading falls back to the default string, which is "" when
				// the default was empty.
				if (ValueIsEmpty)
					return StringDefaultValue;
										
				return ConvertValueToString();
			}
			set
			{
				// The value is marked as set before conversion, so later reads go through
				// ConvertValueToString instead of the default.
				ValueGetsValue();
				ConvertToValue(value);
			}
		}
		
		public virtual string	StringDefaultValue
		{
			get 
			{
				if (DefaultValueIsEmpty)
					return "";
				
				return ConvertDefaultValueToString(); 
			}
		}
		
		public bool	DefaultValueIsEmpty
		{
			get { return _bDefaultValueIsEmpty; }
		}

		protected void ValueGetsValue()
		{
			_bValueIsEmpty = false;
		}
		
		public bool	ValueIsEmpty
		{
			get { return _bValueIsEmpty; }
		}

		/// <summary>
		/// Decides whether writers may omit this attribute: only optional ones whose current string
		/// equals the default string, compared as text. Example: a default of "1.5" and a value of
		/// 1.5 both print as "1.5", so the attribute is omitted; an unset optional value also
		/// returns true, because StringValue then yields the default.
		/// </summary>
		public virtual bool IsThisAttributeOptionalAndValueEqualsDefault()
		{
			if (ForceExport)
				return false;
			if (IsOptional == false)
				return false;
			if (StringValue == StringDefaultValue)
				return true;
			return false;
		}


		public override string ToString()
		{
			return StringValue + " " + XmlType.ToString();
		}

		protected abstract void ConvertToValue(string value);
		protected abstract string ConvertValueToString();
		protected abstract string ConvertDefaultValueToString();
	}

	#region XmlAttribDouble
	public class XmlAttribDouble : XmlAttribBase
	{
		private double _nValue;
		private double _nDefaultValue;
		
		public XmlAttribDouble(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage eUsage, string sSchemaTypeString) : base(parent, sName, sDefaultValue, XmlType.xtDouble, eUsage, sSchemaTypeString)
		{
			// The base constructor has already set the flags; parsing the default through
			// ConvertToValue fills _nValue and copies it as the default, so the value starts equal
			// to the default.
			if (sDefaultValue != "")
			{
				ConvertToValue(sDefaultValue);
				_nDefaultValue = _nValue;
			}
		}
		
		protected override void ConvertToValue(string value)
		{
		    // Invariant culture makes "1.5" parse the same on every machine, independent of the
		    // local decimal separator.
		    _nValue = Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
		}
		
		protected override string ConvertValueToString()
		{
			return _nValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
		}

		protected override string ConvertDefaultValueToString()
		{
			return _nDefaultValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
		}
		
		// new accessors
		public double Value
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
		public double DefaultValue
		{
			get 
			{
				return _nDefaultValue;
			}
		}
	}
	#endregion XmlAttribDouble

}
