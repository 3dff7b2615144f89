/*
 * Holds what an addressing run learns about one device: its short address, its three random
 * address bytes, and flags for a collision (multi) and for confirmation (found). Random bytes
 * start at 0xFF, meaning not yet read.
 */
using System;
using System.Text;

namespace DaliCommunication
{
	public class AddressingDaliDevice2
	{
		public byte shortAddress;
		public byte randomHigh = 0xFF;
		public byte randomMid = 0xFF;
		public byte randomLow = 0xFF;
		public bool multi = false;
		public bool found = false;
		public byte state = 0;


		public AddressingDaliDevice2(byte shortAddress)
		{
			// Addresses 64 and above are stored as 255; the second constructor then returns before
			// storing the random bytes, so they stay 0xFF.
			if (shortAddress >= 64)
			{
				this.shortAddress = 255;
			}
			else
			{
				this.shortAddress = shortAddress;
			}
		}

		public AddressingDaliDevice2(byte shortAddress, UInt32 searchAddress)
		{
			if (shortAddress >= 64)
			{
				this.shortAddress = 255;
				return;
			}
			else
			{
				this.shortAddress = shortAddress;
			}
			randomHigh = (byte)(searchAddress >> 16);
			randomMid = (byte)(searchAddress >> 8);
			randomLow = (byte)(searchAddress);

		}


		
		public UInt32 RandomAddress
		{
			get
			{
				// The three bytes form one 24-bit value, e.g. 0x12, 0x34, 0x56 give 0x123456.
				return (
					(UInt32)randomHigh << 16
					| (UInt32)randomMid << 8
					| (UInt32)randomLow);
			}
		}



		/// <summary>
		/// True after a collision or while all random bytes are still 0xFF; GetNextAnalyseAddress
		/// selects such entries.
		/// </summary>
		public bool MustByAnalysed()
		{
			if (multi)
			{
				return true;
			}
			else if ((randomHigh == 0xff)
				&& (randomMid == 0xff)
				&& (randomLow == 0xff))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public void DebugOut()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("Adresse: ");
			sb.Append(shortAddress);
			if (multi)
			{
				sb.Append(", Multi!");
			}
			else
			{
				sb.Append(", ");
				sb.Append(randomHigh);
				sb.Append("-");
				sb.Append(randomMid);
				sb.Append("-");
				sb.Append(randomLow);
			}
		}


	}
}
