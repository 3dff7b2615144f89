/*
 * Extends the XML text reader with helpers that each read one attribute of the current element and
 * convert it to a bool, number, color, enum or object, falling back to a default the caller
 * supplies. Every helper goes through ReadAttrString, which uses GetAttribute, so the reader must
 * be positioned on the element whose attributes are wanted. Parse failures are swallowed by empty
 * catch blocks, which leaves the default or the caller's value in place. The bool result of the
 * ref overloads means different things in different methods, so check each method before relying
 * on it.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Globalization;

namespace Common
{
	public class XmlTextReaderEx: XmlTextReader
	{
		#region Konstructor's
		public XmlTextReaderEx() : base ()
		{
		}

		public XmlTextReaderEx(string s) : base (s)
		{
		}

		public XmlTextReaderEx(Stream s): base (s)
		{
	
		}

        public XmlTextReaderEx(string xmlFragment, XmlNodeType fragType, XmlParserContext context): base(xmlFragment, fragType, context)
	    {
	
	    }
		#endregion
		#region Attribute reader
		public bool ReadAttrHex(string localName, bool defaultValue)
		{
			return true;
		}
			
		/// <summary>
		/// Only "true" or "false" in any letter case, or "1" or "0", changes the result. A missing
		/// attribute or any other text, such as "yes" or "2", returns defaultValue.
		/// </summary>
		public bool ReadAttrBool(string localName, bool defaultValue)
		{
			string bool_string = string.Empty;
			bool bool_value = defaultValue;
			if( ReadAttrString(localName, ref bool_string) )
			{
				if ( System.String.Compare(bool_string, "false", true) == 0 || bool_string == "0" )
				{
					bool_value = false;
				}
				else
				{
					if ( System.String.Compare(bool_string, "true", true) == 0 || bool_string == "1" )
					{
						bool_value = true;
					}
				}
			}
			return bool_value;
		}

		/// <summary>
		/// Accepts the same words as ReadAttrBool but reports through its result. It returns true
		/// and sets value when the text is recognised, and returns false with value untouched for a
		/// missing attribute or any other text.
		/// </summary>
		public bool ReadAttrBoolX(string localName, ref bool value)
		{
			string bool_string = string.Empty;
			if( ReadAttrString(localName, ref bool_string) )
			{
				if ( System.String.Compare(bool_string, "false", true) == 0 || bool_string == "0" )
				{
					value = false;
					return true;
				}
				else
				{
					if( System.String.Compare(bool_string, "true", true) == 0 || bool_string == "1" )
					{
						value = true;
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Wraps the ref overload and drops its flag, so a missing, empty or unparsable attribute
		/// gives defaultValue. For example, "12" gives 12 and "12a" gives defaultValue.
		/// </summary>
		public int ReadAttrInt(string localName, int defaultValue)
		{
			int value = defaultValue;
			ReadAttrInt(localName, ref value, defaultValue);
			return value;
		}
			
		/// <summary>
		/// Returns false once the attribute was found and its text was empty or parsed. Returns
		/// true when the attribute is missing or Int32.Parse throws; in both of those cases value
		/// holds defaultValue, because a failed parse never assigns it.
		/// </summary>
		public bool ReadAttrInt(string localName, ref int value, int defaultValue)
		{
			string int_string = string.Empty;
			bool error = true;
			value = defaultValue;
			try
			{
				if( ReadAttrString(localName, ref int_string) )
				{
					if( int_string.Length != 0 )
					{
						value = Int32.Parse(int_string);
					}
					error = false;
				}
				else
				{
					value = defaultValue;
				}
			}
			catch{}
			return error;
		}
		
		/// <summary>
		/// Leaves value as the caller set it unless a number is parsed. Returns true for any found
		/// attribute, including an empty one, and false when the attribute is missing or
		/// unparsable.
		/// </summary>
		public bool ReadAttrIntX(string localName, ref int value)
		{
			string int_string = string.Empty;
			try
			{
				if( ReadAttrString(localName, ref int_string) )
				{
					if( int_string.Length != 0 )
					{
						value = Int32.Parse(int_string);
					}
					return true;
				}
			}
			catch{}
			return false;
		}

		/// <summary>
		/// Reads the attribute as one signed int holding alpha, red, green and blue from the high
		/// byte to the low byte. For example, "-65536" is 0xFFFF0000 and gives a=255, r=255, g=0,
		/// b=0, which is opaque red.
		/// </summary>
		public Color ReadAttrColor(string localName, Color defaultColor)
		{
			int  argb = 0;
			Color c = defaultColor;
			try
			{
				string argb_string = null;
				this.ReadAttrString(localName, ref argb_string);
				argb = Int32.Parse(argb_string);
				byte a = (byte)(argb >> 24);
				byte r = (byte)(argb >> 16);
				byte g = (byte)(argb >> 8);
				byte b = (byte)(argb);
				c = Color.FromArgb(a, r, g, b);
			}
			catch{}
			return c;
		}

		public float ReadAttrFloat(string localName, float defaultValue)
		{
			float value = defaultValue;
			ReadAttrFloat(localName, ref value, defaultValue);
			return value;
		}
			
		/// <summary>
		/// Commas are turned into dots and the text is parsed with the en-US culture, so "2,5" and
		/// "2.5" both give 2.5 whatever the machine culture is. A thousands separator such as
		/// "1,000.5" becomes "1.000.5", fails to parse and leaves defaultValue.
		/// </summary>
		public void ReadAttrFloat(string localName, ref float value, float defaultValue)
		{
			System.Globalization.CultureInfo English = new System.Globalization.CultureInfo("en-us");
			string float_string = string.Empty;
			value = defaultValue;
			try
			{
				if( ReadAttrString(localName, ref float_string) )
				{
					if( float_string.Length != 0 )
					{
						float_string   = float_string.Replace(",", ".");
						value = Single.Parse(float_string, English);
					}
				}
			}
			catch{}
		}
			
		/// <summary>
		/// Uses the same comma handling and en-US parsing as ReadAttrFloat, with the same fallback
		/// to defaultValue.
		/// </summary>
		public void ReadAttrDouble(string localName, ref double value, double defaultValue)
		{
			System.Globalization.CultureInfo English = new System.Globalization.CultureInfo("en-us");
			string double_string = string.Empty;
			value = defaultValue;
			try
			{
				if( ReadAttrString(localName, ref double_string) )
				{
					if( double_string.Length != 0 )
					{
						double_string   = double_string.Replace(",", ".");
						value = Double.Parse(double_string, English);
					}
				}
			}
			catch{}
		}

		public double ReadAttrDouble(string localName, double defaultValue)
		{
			double value = defaultValue;
			ReadAttrDouble(localName, ref value, defaultValue);
			return value;
		}
			
			
		/// <summary>
		/// Missing, empty or unparsable text returns defaultValue. A negative number or one above
		/// uint.MaxValue makes UInt32.Parse throw, and that is caught the same way.
		/// </summary>
		public uint ReadAttrUInt(string localName, uint defaultValue)
		{
			string uint_string = string.Empty;
			uint uint_value = defaultValue;
			try
			{
				if( ReadAttrString(localName, ref uint_string) )
				{
					if( uint_string.Length != 0 )
					{
						uint_value = UInt32.Parse(uint_string);
					}
				}
			}
			catch{}
			return uint_value;
		}
			
		public long ReadAttrLong(string localName, long defaultValue)
		{
			string long_string = string.Empty;
			long long_value = defaultValue;
			try
			{
				if( ReadAttrString(localName, ref long_string) )
				{
					if( long_string.Length != 0 )
					{
						long_value = Int64.Parse(long_string);
					}
				}
			}
			catch{}
			return long_value;
		}
			
		/// <summary>
		/// A found attribute is parsed by name, ignoring case, or as a number. A missing one parses
		/// the decimal text of defaultValue into enumType. An empty attribute or a failed parse
		/// returns defaultValue boxed as an int rather than as an enumType value.
		/// </summary>
		public object ReadAttrEnum(string localName, Type enumType, int defaultValue)
		{
			string enum_string = string.Empty;
			object enum_value = defaultValue;
			try
			{
				if( ReadAttrString(localName, ref enum_string) )
				{
					if( enum_string.Length != 0 )
					{
						enum_value = Enum.Parse(enumType, enum_string, true);
					}
				}
				else
				{
					enum_string = defaultValue.ToString();
					if( enum_string.Length != 0 )
					{
						enum_value = Enum.Parse(enumType, enum_string, true);
					}
				}
			}
			catch{}
			return enum_value;
		}
			
		public byte ReadAttrByte(string localName, byte defaultValue)
		{
			byte value = defaultValue;
			ReadAttrByte(localName, ref value, defaultValue);
			return value;
		}
			
		/// <summary>
		/// Returns true when the attribute was found and its text is empty or a valid byte. Returns
		/// false when the attribute is missing or when Byte.Parse throws, for instance on "256";
		/// value is then left at defaultValue.
		/// </summary>
		public bool ReadAttrByte(string localName, ref byte value, byte defaultValue)
		{
			string byte_string = string.Empty;
			bool error = false;
			value = defaultValue;
			try
			{
				if( ReadAttrString(localName, ref byte_string) )
				{
					if( byte_string.Length != 0 )
					{
						value = Byte.Parse(byte_string);
					}
					error = true;
				}
			}
			catch{}
			return error;
		}
			
		/// <summary>
		/// Leaves value as the caller set it unless a valid byte is read. Returns true for any
		/// found attribute, including an empty one.
		/// </summary>
		public bool ReadAttrByteX(string localName, ref byte value)
		{
			string byte_string = string.Empty;
			try
			{
				if( ReadAttrString(localName, ref byte_string) )
				{
					if( byte_string.Length != 0 )
					{
						value = byte.Parse(byte_string);
					}
					return true;
				}
			}
			catch{}
			return false;
		}
			
			
		/// <summary>
		/// Returns true after storing a converted value in parValue. Otherwise it returns
		/// parNoValueAllowed and leaves parValue untouched; that covers a missing attribute, a null
		/// type, empty text for a non-string type, an unsupported type and a parse failure.
		/// Double.Parse here uses the current culture, unlike ReadAttrDouble.
		/// </summary>
		public bool ReadAttrObject(string localName, ref object parValue, Type parValueType, bool parNoValueAllowed)
		{
			string obj_string = string.Empty;
			bool error = parNoValueAllowed;
			try
			{
				if( ReadAttrString(localName, ref obj_string) && (parValueType != null) )
				{
					// Strings are taken as they are, so an empty attribute still counts as a
					// value.
					if( parValueType == typeof(string) )
					{
						parValue = obj_string;
						error = true;
					}
					else
					{
						if( obj_string != string.Empty )
						{
							if( parValueType == typeof(byte) )
							{
								parValue = Byte.Parse(obj_string);
								error = true;
							}
							else if( parValueType == typeof(double) )
							{
								parValue = Double.Parse(obj_string);
								error = true;
							}
							else if( parValueType == typeof(int) )
							{
								parValue = Int32.Parse(obj_string);
								error = true;
							}
						}
					}
				}
			}
			catch{}
			return error;
		}
			
		/// <summary>
		/// GetAttribute returns null for an absent attribute, so true means the attribute is
		/// present, even when its text is empty. value is overwritten only in that case.
		/// </summary>
		public bool ReadAttrString(string localName, ref string value)
		{
			bool error = false;
			string s = this.GetAttribute(localName);
			if( s != null )
			{
				value = s;
				error = true;
			}
			return error;
		}

		public void ReadAttrString(string localName, ref string value, string defaultValue)
		{
			if( !ReadAttrString(localName, ref value) )
			{
				value = defaultValue;
			}
		}
			
		#endregion
	}
}
