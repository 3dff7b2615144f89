/*
 * Turns input-device settings into display text for a plug-and-play type and for its button
 * configuration. Both methods return an empty string when the type value is not valid.
 */
using System;
using System.Text;
using Common;
using DaliInputDevice;
namespace DaliInputDevice
{
	public class InputDeviceHelper
	{
		public static String GetConfigurationText(ValidByte plugPlayType, ValidUInt16 configuraionFeature, UInt16 configurationId)
		{
			if (plugPlayType==null || !plugPlayType.Valid) return "";

			// A configuration ID of 0 reads "disabled", whatever the type.
			if (configurationId==0) return "disabled";
		
			switch (plugPlayType.Wert)
			{
			// Only type 1 has a bit decoding. Each of the low eight bits adds one event name,
			// comma-separated in bit order, so 0x0009 gives "short press, long press". Higher bits
			// are ignored, and other types yield an empty string.
			case 1:
				// Button configuration
				StringBuilder sb = new StringBuilder();
				if ((configurationId & 0x0001) != 0)
				{
					sb.Append("short press");
				}
				if ((configurationId & 0x0002) != 0)
				{
					if (sb.Length != 0) sb.Append(", ");
					sb.Append("short press up");
				}
				if ((configurationId & 0x0004) != 0)
				{
					if (sb.Length!=0) sb.Append(", ");
					sb.Append("short press down");
				}
				if ((configurationId & 0x0008) != 0)
				{
					if (sb.Length != 0) sb.Append(", ");
					sb.Append("long press");
				}
				if ((configurationId & 0x0010) != 0)
				{
					if (sb.Length != 0) sb.Append(", ");
					sb.Append("long press up");
				}
				if ((configurationId & 0x0020) != 0)
				{
					if (sb.Length != 0) sb.Append(", ");
					sb.Append("long press down");
				}
				if ((configurationId & 0x0040) != 0)
				{
					if (sb.Length != 0) sb.Append(", ");
					sb.Append("double down");
				}
				if ((configurationId & 0x0080) != 0)
				{
					if (sb.Length != 0) sb.Append(", ");
					sb.Append("switch");
				}

				return sb.ToString();
			}
			return "";
		}

		public static String GetPlugPlayTypeText(ValidByte plugPlayType)
		{
			if (plugPlayType.Valid)
			{
				switch (plugPlayType.Wert)
				{
				case 1:		return "Button";
				case 2:		return "PIR";
				case 3:		return "Light Level";
				// Values other than 1, 2 and 3 read "Unknown".
				default:	return "Unknown";
				}
			}
			return "";
		}
	}
}
