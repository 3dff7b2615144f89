/*
 * Text and byte helpers for the configuration screens. They include a lenient number parser that
 * the integer and byte converters build on, hex dumps, little-endian word access on byte arrays,
 * keystroke filters for numeric fields, a form's saved geometry and hundredth-second time text.
 * FormUtil is filled either from XML or from a live form, and it writes or applies geometry only
 * after one of those has happened.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Common
{
	/// <summary>
	/// String Utilities
	/// </summary>
	public class StringUtil
	{
		/// <summary>
		/// Parses by hand and ignores unknown characters. Digits build the value, '.' or ','
		/// switches to fractions, 'e' or 'E' starts an exponent, and '-' sets the sign only while
		/// the part read so far is zero. Example: "-1,5e2" gives 1, then 1.5, then exponent 2, so
		/// 150, returned as -150. "12 V" gives 12, and an empty string gives 0.
		/// </summary>
		static public double StringToDouble(string s)
		{
			char[] chars = s.ToCharArray();
			bool flagdezimal = false;	// positiv Kommafaktor
			double kommafaktor = 0.1;			// momentaner Kommafaktor
			bool flagsign = false;
			bool validZeichen;
			bool flagexpo = false;
			bool flagexposign = false;
			double expo = 0;
			double ergebniss = 0;

			for (int i = 0; i < chars.Length; ++i)
			{
				validZeichen = false;
				// zahlen einlesen
				if (Char.IsNumber(chars[i]) == true)
				{
					if (!flagexpo)
					{
						if (flagdezimal)
						{
							ergebniss += Char.GetNumericValue(chars[i]) * kommafaktor;
							kommafaktor *= 0.1;
						}
						else
						{
							ergebniss *= 10;
							ergebniss += Char.GetNumericValue(chars[i]);
						}
					}
					else
					{
						expo *= 10;
						expo += Char.GetNumericValue(chars[i]);
					}
					validZeichen = true;	// alle anderen zeichen ignorieren
				}

				if (validZeichen == false)
				{
					// KommaZeichen
					if (chars[i] == '.' || chars[i] == ',')
					{
						// Later marks keep the fraction going, so "1.2.3" reads as 1.23.
						flagdezimal = true;
						validZeichen = true;
					}
				}

				// Sign
				if (validZeichen == false && chars[i] == '-')
				{
					if (!flagexpo)
					{
						if (ergebniss == 0) flagsign = true;
					}
					else
					{
						if (expo == 0) flagexposign = true;
					}
					validZeichen = true;
				}

				if (validZeichen == false)
				{
					// Exponent
					if (chars[i] == 'e' || chars[i] == 'E')
					{
						flagexpo = true;
						validZeichen = true;
					}
				}
			}
			if (flagexpo)
			{
				// An exponent above 99 is dropped and the mantissa is returned unscaled.
				if (expo >= 0 && expo <= 99)
				{
					if (flagexposign) expo = -expo;	// sign
					ergebniss *= System.Math.Pow(10, expo);
				}
			}
			if (flagsign) return -ergebniss;

			return ergebniss;
		}

		public static double ProzentStringToDouble( string text, bool flagLimit )
		{
			string z = " %";
			// Only spaces and percent signs at either end are stripped. Double.Parse uses the
			// current culture, and any parse failure returns 0.
			string ohn_p = text.Trim( z.ToCharArray() );
			try
			{
				double val = Double.Parse( ohn_p );
				if( flagLimit && val < 0 ) val = 0;
				if( flagLimit && val > 100 ) val = 100;

				return val;
			}
			catch {}
			return 0;
		}

		static public int StringToInt(string s)
		{
			// Math.Round without a mode rounds halves to even, so "2.5" gives 2 and "3.5" gives 4.
			return (int)System.Math.Round(StringToDouble(s),0);
		}

		static public byte StringToByte(string s)
		{
			double value = StringToDouble(s);
			// The value is clamped to 0..255 before rounding, so the cast cannot wrap.
			if (value > 255) value = 255;
			if (value < 0) value = 0;
			return (byte)System.Math.Round(value, 0);
		}

		static public bool StringToByte(string s, ref byte value)
		{
			// Writes value and returns true only for digit-only text. An empty string also passes
			// and yields 0, while "-1" or "1.5" return false and leave value unchanged.
			if (IfStringNumericNumber(s) == true)
			{
				value = StringToByte(s);
				return true;
			}
			return false;
		}

		static public bool IfStringNumericNumber(string s)
		{
			char[] chars = s.ToCharArray();
			for (int i = 0; i < chars.Length; ++i)
			{
				// A NUL character ends the check, so trailing NUL padding is accepted.
				if (chars[i] == 0) break;
				if (!Char.IsNumber(chars[i])) return false;
			}
			return true;
		}

		/// <summary>
		/// Space durch NULL (_) ersetzen
		/// </summary>
		static public string RemoveSpace(string s)
		{
			char[] chars = s.ToCharArray();
			int i = 0;
			foreach (char c in chars)
			{
				// Only the space character is replaced; tabs stay.
				if (c == ' ') chars[i] = '_';
				i++;
			}
			return new string(chars);
		}

		/// <summary>
		/// String zerschneidet anhand der Spaces und Liefert den vorderen Teil zurück
		/// </summary>
        public static string StringSpaceCut(ref string s)
        {
            // Returns the first space-separated word and leaves the trimmed rest in s. "ab  cd ef"
            // returns "ab" and leaves "cd ef"; text with no space is returned whole and s is
            // emptied.
            string RetValStr;
            s = s.Trim();
            int n1 = s.IndexOf(' ');

            if(n1 > 0)
			{
				RetValStr = s.Substring(0, n1);

				if (n1 < s.Length - 1)
				{
					s = s.Substring(n1 + 1);
					s = s.Trim();
				}
				else
				{
					s = "";
				}
			}
			else
			{
				RetValStr = s;
				s = "";
			}
			return RetValStr;
		}

        static public string ByteArrayToString(byte[] byteArray, int startIndex)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = startIndex; i < byteArray.Length; i++)
            {
                byte b = byteArray[i];
                // Hex without padding and with a trailing separator: {10, 255} becomes "A, FF, ".
                sb.Append(b.ToString("X"));
                sb.Append(", ");
            }

            return sb.ToString();
        }

		static public string ByteArrayToStringDump(byte[] byteArray, int startIndex)
		{
			StringBuilder sb = new StringBuilder();
			StringBuilder chars = new StringBuilder();
			char c13 = (char)13;
			char c10 = (char)10;

			sb.Append("0x0000: ");

			int i;
			for (i = startIndex; i < byteArray.Length; i++)
			{
				byte b = byteArray[i];
				sb.Append(b.ToString("X2"));
				// Bytes from 0x20 up show as their character in the text column, all others as '.'.
				if (b > 0x1F) chars.Append((char)b);
				else chars.Append( '.');

				// A row closes when the array index's low four bits are all set. Rows therefore
				// end at multiples of 16 in the whole array, not counted from startIndex, and the
				// first row is always labelled 0x0000.
				if( (i & 0x0f) == 0x0f )
				{
					sb.Append("     ");
					sb.Append(chars.ToString());
					chars = new StringBuilder();
					sb.Append(c13);
					sb.Append(c10);
					if (byteArray.Length > (i+1))
					{
						sb.Append("0x");
						sb.Append((i+1).ToString("X4"));
						sb.Append(": ");
					}
				}
				else
				{
					sb.Append(", ");
				}
			}
			if (chars.Length > 0)
			{
				// Each missing byte in the last row adds four spaces, the width of one "XX, "
				// field, so the text column lines up.
				for (int j = 0; j < (0x0f - chars.Length); j++)
				{
					sb.Append("    ");	
				}
				sb.Append("      ");
				sb.Append(chars.ToString());
			}

			return sb.ToString();
		}

		static public bool StringToIpAddress(string s, ref byte[] ip)
		{

			string[] ipDatas = s.Split('.');
			if (ipDatas == null) return false;
			if (ipDatas.Length != 4) return false;

			ip = new byte[4];
			for (byte n = 0; n < 4; n ++)
			{
				try
				{
					ip[n] = byte.Parse(ipDatas[3 - n]);
				}
				catch
				{
					return false;
				}
			}
			return true;
		}

		public static string MakeSpace(byte count)
		{
			StringBuilder sb = new StringBuilder();
			for (byte i = 0; i < count; i ++)
			{
				sb.Append(" ");
			}
			return sb.ToString();
		}
	}
	/// <summary>
	/// Summary description for keycontrol.
	/// </summary>
	public class KeyUtil
	{
		/// <summary>
		/// Prüft ob es sich um ein normales Zahlenfeld handelt (auch mit CTRL-C or CTRL-V)
		/// </summary>
		public static bool UtilCheckNumeric(KeyEventArgs e)
		{
			// Accepts top-row and keypad digits, Back and Delete, and only when neither Alt nor
			// Control is held; Shift isn't checked.
			if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) ||
				 e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
			{
				if (e.Alt == false && e.Control == false) return true;
			}
			return false;
		}
		/// <summary>
		/// Prüft ob es sich um ein normales Hexzahlenfeld handelt
		/// </summary>
		public static bool UtilCheckHex(KeyEventArgs e)
		{
			// Same as UtilCheckNumeric, plus the letters A to F.
			if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) ||
				(e.KeyCode >= Keys.A && e.KeyCode <= Keys.F) || 
				e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
			{
				if (e.Alt == false && e.Control == false) return true;
			}
			return false;
		}
	}
	/// <summary>
	/// Summary description for FormUtil.
	/// </summary>
	public class FormUtil
	{
		System.Drawing.Size size;
		System.Drawing.Point location;

		/// <summary>
		/// Set by ReadWindowSizeXML or SetByForm; until then nothing is written or applied.
		/// </summary>
		bool existValue = false;
		bool formOpen = false;
		bool onlyLocation = false;
		/// <summary>
		/// speichert ob die Form offen ist für denn nächste Open
		/// </summary>
		public bool FormOpen
		{
			get { return formOpen; }
			set { formOpen = value; }
		}
		/// <summary>
		/// Paramerter zu Form soll nur die Koordinaten beachten, 
		/// die größe wird nicht verändert
		/// </summary>
		public bool OnlyLocation
		{
			get { return onlyLocation; }
			set { onlyLocation = value; }
		}
		public FormUtil()
		{
		}
		public FormUtil(bool onlyLocation)
		{
			this.onlyLocation = onlyLocation;
		}
		/// <summary>
		/// Schreibt Fenster Position und größe evt. inkl. Offen-Status in aktuelles XML-Element
		/// benutze vor dem Schließen des Elements
		/// </summary>
		public void WriteWindowSizeXML( XmlTextWriterEx writer )
		{
			if (existValue)
			{
				writer.WriteAttributeString( "FormHeight", size.Height.ToString() );
				writer.WriteAttributeString( "FormWidth", size.Width.ToString() );
				writer.WriteAttributeString( "FormX", location.X.ToString() );
				writer.WriteAttributeString( "FormY", location.Y.ToString() );
				writer.WriteAttrBool( "FormOpen", formOpen);
			}
		}
		/// <summary>
		/// Liest Fenster Position und größe evt. inkl. Offen-Status aus dem aktuellen XML-Element aus
		/// </summary>
		public void ReadWindowSizeXML( XmlTextReaderEx reader)
		{
			existValue = false;
			// Missing attributes keep the values already held, but FormOpen falls back to false.
			size.Height = reader.ReadAttrInt("FormHeight", size.Height);
			size.Width = reader.ReadAttrInt("FormWidth",size.Width);
			location.X = reader.ReadAttrInt("FormX", location.X);
			location.Y = reader.ReadAttrInt("FormY", location.Y);
			formOpen = reader.ReadAttrBool("FormOpen", false);
			existValue = true;
		}
		/// <summary>
		/// Initialisiert Form auf aktullen Zustand. muss vor schließen des Fensters aufgerufen werden
		/// </summary>
		public void SetByForm( System.Windows.Forms.Form form )
		{
			// normale größe der Form ist erforderlich
			if (form.WindowState != FormWindowState.Normal)
			{
				// A minimized or maximized form's restored bounds are stored.
				location = form.RestoreBounds.Location;
				size = form.RestoreBounds.Size;
			}
			else
			{
				location = form.Location;
				size = form.Size;
			}

			formOpen = true;
			existValue = true;
		}
		/// <summary>
		/// Sktualisiert aktuelle Geömetrie der angegebene Form
		/// </summary>
		public void SetToForm(System.Windows.Forms.Form form)
		{
			if (existValue == true)
			{
				if (onlyLocation == false)
				{
					System.Drawing.Size minSize = form.MinimumSize;
					// The size is applied only if it is at least the minimum size in both
					// directions; the location is always applied.
					if (minSize.Width <= size.Width && form.MinimumSize.Height <= size.Height)
					{
						form.Size = size;
					}
				}
				form.Location = location;
			}
		}
		
	}

	/// <summary>
	/// Summary description for EventTime.
	/// </summary>
	public class EventTimeUtil
	{
		// Program erwartet timeout value in 0.01 sec
		public static string TimeToString(uint time)
		{
			// The input counts hundredths of a second, and decimal keeps them exact. Example:
			// 366050 is 3660.50 s, which is 1 h, 1 min and 0.50 s, shown as "1:01:00.50". 12345
			// shows as "2:03.45" and 99 as "0.99".
			string s;
			// Zeit einstellung
			decimal timet = (decimal)time / (decimal)100.0;
			// std
            int std = (int)(timet / 3600);
            timet = timet % 3600;
			// min
			int min = (int)(timet / 60);
			timet = timet % 60;

			if (std > 0)
			{
				s = std.ToString() + ":" + min.ToString("00") + ":" + timet.ToString("00.00");
			}
			else if (min > 0)
			{
				s = min.ToString("0") + ":" + timet.ToString("00.00");
			}
			else
			{
				s = timet.ToString("0.00");
			}

			return s;
		}
	}

    /// <summary>
    /// Liesst Double und Int aus dem Byte array 
    /// Little Endian Format ist für die Ein-/Ausgäbe verwendet
    ///		High Byte  to hexdump location
    ///		Low Byte to hexdump location +1
    ///		Little Endian Byte reihenfolge 
    ///		erste Byte = LOW_BYTE, zweited Byte=HIGH_BYTE
    /// </summary>
    public class Binary
    {
        public static uint GetUInt32(byte[] data, int index)
        {
            uint retWert = 0;
            // Needs four bytes from index; a null array or an out-of-range index returns 0.
            // Little-endian, so {0x78, 0x56, 0x34, 0x12} reads as 0x12345678.
            if ((data != null) && (data.Length > (index + 3)) && index >= 0)
            {
                retWert = (uint)(data[index]);
                retWert |= (uint)data[index + 1] << 8;
                retWert |= (uint)data[index + 2] << 16;
                retWert |= (uint)data[index + 3] << 24;
            }
            return retWert;
        }

        public static ushort GetUInt16(byte[] data, int index)
        {
            ushort retWert = 0;
            if ((data != null) && (data.Length > (index + 1)) && index >= 0)
            {
                retWert = (ushort)(data[index]);
                retWert |= (ushort)(data[index + 1] << 8);
            }
            return retWert;
        }

        public static bool SetUInt32(byte[] data, int index, uint value)
        {
            if ((data != null) && (data.Length > (index + 3)) && index >= 0)
            {
                // Writes the lowest byte first. Returns false without writing when the four bytes
                // don't fit.
                data[index] = (byte)(value & 0xff);					// LowByte
                data[index + 1] = (byte)((value & 0xff00) >> 8);
                data[index + 2] = (byte)((value & 0xff0000) >> 16);
                data[index + 3] = (byte)((value & 0xff000000) >> 24);	// High

                return true;
            }
            return false;
        }

        public static bool SetUInt16(byte[] data, int index, ushort value)
        {
            if ((data != null) && (data.Length > (index + 1)) && index >= 0)
            {
                data[index] = (byte)(value & 0xff);
                data[index + 1] = (byte)((value & 0xff00) >> 8);
                return true;
            }
            return false;
        }
    }
}
