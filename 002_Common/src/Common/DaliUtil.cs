/*
 * Converts bus codes to display units: fade-time and fade-rate codes, the logarithmic dimming
 * curve between level and percent, and text for ports, group masks and random addresses. On the
 * curve, level 1 is 0.1 % and level 254 is 100 %, and each further 84.333 levels multiplies the
 * percent by ten.
 */
using System;

namespace Common
{
	public class DaliUtil
	{
		/// <summary>
		/// Dali ifos
		/// </summary>
		public static double FadeTime2Seconds(int parValue)
		{
			double decode=0;
			if (parValue!=0)
			{
				// The formula is 0.5·√(2ⁿ): code 4 gives 2.0 s, and 0 gives 0. There is no range
				// check here.
				decode=0.5 * System.Math.Sqrt(System.Math.Pow(2, parValue));
			}
			return decode;
		}
		public static double FadeRate2Steps(int parValue)
		{
			return 506/System.Math.Sqrt(System.Math.Pow(2, parValue));
		}

		/// <summary>
		/// Wandlung der DALIS Fade Time Parameter in Sekunden
		/// </summary>
		public static double FadeTimeToSeconds( byte parValue)
		{
			// Codes above 15 give 0. The result is rounded to one decimal, so code 1 gives 0.7 and
			// code 15 gives 90.5.
			if (parValue > 15)
			{
				return 0;
			}

			double decode=0;
			if (parValue!=0)
				decode=0.5 * System.Math.Sqrt( System.Math.Pow(2, parValue) );

			return System.Math.Round(decode, 1);
		}

		/// <summary>
		/// wendet die DALIS Fade Rate in Steps/secs aus
		/// </summary>
		public static double FadeRateToSteps( byte parValue)
		{
			// Only codes 1..15 count. Code 1 gives 357.8, rounded to 358, and code 15 gives 3.
			if (parValue < 1 || parValue > 15)
			{
				return 0;
			}

			double decode= 506/System.Math.Sqrt(System.Math.Pow(2, parValue));

			return System.Math.Round(decode);
		}

        public static byte InverseDimmkurvePercentToDali(double percent)
        {
            if (percent < 0.05)
                return 0;                   //off

            if (percent >= 0.05 && percent < 0.1)
                return 1;               //Minimumbefehl

            if (percent > 100)
                return 254;

            // 100 % gives log10(1000) = 3, times 84.333, plus 1, which is 254; 1 % gives 85. Below
            // 0.05 % gives 0, 0.05 up to 0.1 % gives 1, and above 100 % gives 254.
            double value = Math.Log10(10 * percent);
            value = value * 84.33333333333333;
            value = value + 1;

            return (byte)Math.Round(value, 0);
        }

		public static double DimmkurveDaliToPercent(double dali)
		{
			if (dali <= 0) 
			{
				return 0;
			}

			if( dali >= 254 )
			{
				return 100;
			}
			// Level 1 gives 0.1, level 85 gives about 0.99, and 254 or more gives 100.
			double value = Math.Pow(10, ((dali -1) / 84.33333333333333) - 1);
			return System.Math.Round(value, 2);
		}

		public static string DimmkurveDaliToPercentString(double dali)
		{
			if (dali <= 0) 
			{
				return Language.GetString("off");
			}

			// 255 or more shows as "MASK", and zero or below as the localized "off". Other values
			// get one decimal in current-culture format.
			if( dali >= 255 )
			{
				return "MASK";
			}
			double value = Math.Pow(10, ((dali -1) / 84.33333333333333) - 1);
			if (value < 0) value = System.Math.Round(value, 2);
			else value = System.Math.Round(value, 1);
			return value.ToString()+"%";
		}
		public static double DimmkurveDaliTo255Percent(double dali)
		{
			if (dali <= 0) 
			{
				return 0;
			}
			
			if( dali >= 254)
			{
				return 255;
			}
			double value = Math.Pow(10, ((dali -1) / 84.33333333333333) - 1);
			value = value * 255 / 100;
			return System.Math.Round(value, 2);
		}

		public static double DimmkurvePercentToPercent (double percent)
		{
			if (percent <= 0 )
				return 0;
			if (percent > 100)
				return 100;

			// Maps 0.4 to 0.1 and 100 to 100; values between 0 and 0.4 fall below 0.1. The result
			// is not rounded.
			return Math.Pow(10, 3*(percent-0.4)/99.6-1);

		}

		/// <summary>
		/// zur Vereinfachung des Programmcodes können Werte direkt vom double in int
		/// Konvertiert werden
		/// </summary>
		public static int Double2Int(double val)
		{
			return (int)System.Math.Round(val);
		}

		/// <summary>
		/// zur Vereinfachung des Programmcodes können Werte direkt vom Float in int
		/// Konvertiert werden
		/// </summary>
		public static int Float2Int(float val)
		{
			return (int)System.Math.Round(val);
		}
	}
	
	/// <summary>
	/// Hilfsfunktionen für die Daliübertragung
	/// </summary>
	public class DaliHelper
	{
		/// <summary>
		/// Liefert die Text Datails des Ports 0-A, 1-B, 2-C, 3-D
		/// </summary>
	
		public static string PortToString(byte port)
		{
			switch (port)
			{
				case 0:
					return "A";
				case 1:
					return "B";
				case 2:
					return "C";
				case 3:
					return "D";
				default:
					return "?";
			}
		}

		/// <summary>
		/// Liefert die derzeit ausgewählten DaliGruppen als String zurück
		/// </summary>
		public static string HelperGroupString(byte group0_7, byte group8_15)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// Bit n of group0_7 is group n and bit n of group8_15 is group n+8. 0x05 and 0x01 give
			// "0, 2, 8", or "1, 3, 9" with startWithOne.
			for (byte bit = 0; bit < 8; bit++)
			{
				if ((group0_7 & (1 << bit)) != 0)
				{
					HelperGroupStringAddGroup(sb, bit);
				}
			}

			for (byte bit = 0; bit < 8; bit++)
			{
				if ((group8_15 & (1 << bit)) != 0)
				{
					HelperGroupStringAddGroup(sb, (byte)(bit + 8));
				}
			}
			// wenn keine Gruppen vorhanden sind, einen Strich setzen
			if (sb.Length == 0 ) sb.Append( "-" );
			return sb.ToString();
		}


		private static void HelperGroupStringAddGroup(System.Text.StringBuilder sb, byte group)
		{
			if (sb.Length != 0) sb.Append(", ");

			if (Options.GetOptionBool("startWithOne"))
			{
				sb.Append((group + 1).ToString());
			}
			else
			{
				sb.Append(group.ToString());
			}
		}

		public static StringObject RandomAddressToStringObject(ValidByte randomHigh, ValidByte randomMid, ValidByte randomLow)
		{
			// The result is empty and invalid only when all three parts are missing. Otherwise
			// each missing part shows as "??".
			if (randomHigh.Valid == false && randomMid.Valid == false && randomLow.Valid == false)
			{
				return new StringObject("", false);
			}

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			if (randomHigh.Valid == true)
			{
				sb.Append( randomHigh.ToString() );
			}
			else
			{
				sb.Append("??");
			}
			sb.Append("-");
			if (randomMid.Valid == true)
			{
				sb.Append( randomMid.ToString() );
			}
			else
			{
				sb.Append("??");
			}
			sb.Append("-");
			if (randomLow.Valid == true)
			{
				sb.Append(randomLow.ToString());
			}
			else
			{
				sb.Append("??");
			}
			return new StringObject(sb.ToString(), true);
		}
	}
}
