/*
 * Holds eight identification bytes, each its own ValidByte, and decodes them into readable text.
 * Index 0 holds CIN7, so ToString and Parse walk the array backwards, writing and reading the
 * bytes from index 7 down to index 0 as hex pairs joined by dashes. The static Get methods take
 * single bytes apart with shifts and masks and look the fields up in fixed tables. A field code
 * that is absent from a table adds no text.
 */
namespace Common
{
	using System;
	using System.Text;

	/// <summary>
	/// ValidCin.
	/// </summary>
	public class ValidCin : ValidBase
	{
		/// <summary>
		/// Always eight entries, created in the constructor with the same descriptor and element as
		/// the container.
		/// </summary>
		private	ValidByte[]										data;
		/// <summary>
		/// Das erste Byte ist CIN7
		/// </summary>
		public ValidByte this[int index]
		{
			get { return data[index]; }
			set	{ data[index] = value; }
		}
		/// <summary>
		/// True only when all eight bytes are valid, and setting it writes the same flag to every
		/// byte. It is declared without override, so it applies only through a ValidCin reference.
		/// </summary>
		public bool Valid
		{
			get
			{
				foreach (ValidByte vb in data)
				{
					if (vb.Valid == false)
					{
						return false;
					}
				}
				return true;
			}
			set
			{
				foreach (ValidByte vb in data)
				{
					vb.Valid = value;
				}
			}
		}

		public ValidCin(DataItemDiscriptor dataItem, Element element)
		{
			this.dataItem = dataItem;
			this.element = element;
			data = new ValidByte[8];
			for (int i = 0; i < 8; i++)
			{
				data[i] = new ValidByte(dataItem, element);
			}
		}
		public override StringObject ToStringObject()
		{
			return new StringObject(ToString(), Valid);
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			// Runs from index 7 down to 0, so index 7 comes first and index 0 last, e.g.
			// "12-...-AB" for 0x12 at index 7 and 0xAB at index 0. An invalid byte shows "??".
			for (int i = 7; i >= 0; i--)
			{
				if (data[i].Valid)
				{
					sb.Append(data[i].Wert.ToString("X2"));
				}
				else
				{
					sb.Append("??");
				}
				if (i > 0)
				{
					sb.Append("-");
				}
			}
			return sb.ToString();
		}
		public void Parse(string s)
		{
			// All flags are cleared first, and the values are stored through ValidWert, which also
			// sets the flags. After parsing, the bytes that were read hold new values and report valid.
			Valid = false;
			// A null string, a string that is too short or a non-hex pair throws and ends parsing
			// silently. Bytes already read keep their new values.
			try
			{
				int i;
				String b;
				for (i = 0; i < 8; i++)
				{
					// Group i starts at character 3*i, has its dash at 3*i+2 and goes to index
					// 7-i. A missing dash stops the loop and leaves the remaining bytes as they
					// were.
					b = s.Substring(3 * i, 2);
					byte value = byte.Parse(b, System.Globalization.NumberStyles.HexNumber);
					this.data[7 - i].ValidWert = value;
					if (i < 7)
					{
						b = s.Substring(3 * i + 2, 1);
						if (b.CompareTo("-") != 0)
						{
							break;
						}
					}
				}
			}
			catch
			{
			}
		}
		public bool IsNull()
		{
			// Checks only the stored bytes, not their flags. Cleared or invalid bytes, which are
			// zeroed, therefore also count as null.
			foreach (ValidByte vb in data)
			{
				if (vb.Wert != 0)
				{
					return false;
				}
			}
			return true;
		}

        /// <param name="index">Das erste Byte ist CIN7</param>
        public void SetValidWert(byte index, byte wert)
		{
			// An index of 8 or more is ignored without error.
			if (index < 8)
			{
				this.data[index].ValidWert = wert;
			}
		}

		public static string GetTyp(ValidCin validCin)
		{
			StringBuilder sb = new StringBuilder();
			// CIN7
			int wert;
			// Index 0 is split into the fields bits 7-6, bit 5, bits 4-3 and bits 2-0, e.g. 0x41
			// selects cases 1, 0, 0 and 1. Codes 3 to 6 in the last field add no text.
			wert = validCin[0].Wert >> 6;
			switch (wert)
			{
				case 0: sb.Append("Dali"); break;
				case 1: sb.Append("1-10V"); break;
				case 2: sb.Append("Phase cutting"); break;
				case 3: sb.Append("Phase cutting"); break;
			}
			sb.Append(" / ");
			wert = (0x20 & validCin[0].Wert) >> 5;
			switch (wert)
			{
				case 0: sb.Append("Power-CTRL"); break;
				case 1: sb.Append("Current-CTRL"); break;
			}
			sb.Append(" / ");
			wert = (0x18 & validCin[0].Wert) >> 3;
			switch (wert)
			{
				case 0: sb.Append("ECG"); break;
				case 1: sb.Append("HT"); break;
				case 2: sb.Append("EBTY"); break;
				case 3: sb.Append("OT"); break;
			}
			sb.Append(" / ");
			wert = 0x07 & validCin[0].Wert;
			switch (wert)
			{
				case 0: sb.Append("120V"); break;
				case 1: sb.Append("230V"); break;
				case 2: sb.Append("277V"); break;
				case 7: sb.Append("Universal"); break;
			}
			return sb.ToString();
		}
		public static string GetHW(ValidCin validCin)
		{
			StringBuilder sb = new StringBuilder();
			// CIN6
			int wert;
			// Bits 7-3 of index 1 are printed as a number and bits 2-0 pick the lamp text, e.g.
			// 0x1A gives 3 and case 2.
			wert = validCin[1].Wert >> 3;
			sb.Append("HW ");
			sb.Append(wert.ToString());
			sb.Append(" / ");
			wert = 0x07 & validCin[1].Wert;
			switch (wert)
			{
				case 0: sb.Append("no lamp"); break;
				case 1: sb.Append("1-lamp"); break;
				case 2: sb.Append("2-lamp"); break;
				case 3: sb.Append("3-lamp"); break;
				case 4: sb.Append("4-lamp"); break;
				case 5: sb.Append("5-lamp"); break;
				case 6: sb.Append("6-lamp"); break;
				case 7: sb.Append("variable"); break;
			}
			return sb.ToString();
		}
		public static string GetDate(ValidCin validCin)
		{
			StringBuilder sb = new StringBuilder();
			// CIN5
			int wert;
			// The first group uses the upper bits of indexes 4, 5 and 6. The second group uses the
			// upper bits of index 3 and both nibbles of index 2, adding 2000 to the high nibble,
			// e.g. index 2 = 0x35 gives 5 and 2003 as the last two numbers.
			wert = validCin[4].Wert >> 3;
			sb.Append(wert.ToString());
			sb.Append(":");
			wert = validCin[5].Wert >> 2;
			sb.Append(wert.ToString());
			sb.Append(":");
			wert = validCin[6].Wert >> 2;
			sb.Append(wert.ToString());
			sb.Append(" / ");
			wert = validCin[3].Wert >> 3;
			sb.Append(wert.ToString());
			sb.Append(".");
			wert = 0x0f & validCin[2].Wert;
			sb.Append(wert.ToString());
			sb.Append(".");
			wert = validCin[2].Wert >> 4;
			wert += 2000;
			sb.Append(wert.ToString());
			return sb.ToString();
		}
		public static string GetLocation(ValidCin validCin)
		{
			StringBuilder sb = new StringBuilder();
			int wert;
			// The high nibble of index 7 picks a name from the table and the low nibble picks a
			// suffix. 15 and 14 get fixed texts and any other value its number, e.g. 0x13 gives
			// the case 1 name followed by PG3.
			wert = validCin[7].Wert >> 4;
			switch (wert)
			{
				case  1: sb.Append("CoC-Tr"); break;
				case  2: sb.Append("=-TV"); break;
				case  4: sb.Append("TQ Systems"); break;
				case  5: sb.Append("MTY"); break;
				case 10: sb.Append("OGZ1"); break;
				case 11: sb.Append("OGZ2"); break;
				case 12: sb.Append("OGZ3"); break;
				case 13: sb.Append("OGZ4"); break;
			}
			wert = 0x0f & validCin[7].Wert;
			if (wert == 15)
			{
				sb.Append(" - development dep");
			}
			else if (wert == 14)
			{
				sb.Append(" - analysis");
			}
			else
			{
				sb.Append(" - PG");
				sb.Append(wert.ToString());
			}
			return sb.ToString();
		}
	}
}
