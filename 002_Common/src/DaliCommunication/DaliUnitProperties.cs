/*
 * Holds the identity data a connected unit reports: firmware version, serial number, trade item
 * number, hardware and product ids. It also holds the unit's bus monitoring (spy) state and
 * feature bits, and decodes all of these from incoming DaliEvents in SetReceiveDaliEvent. The
 * constructor builds each value as a data item registered in dataItems, and a static descriptor
 * list shared by all instances names them for the generic display code. The Spy methods only send
 * a request through the unit's first port; the spy field changes only when a matching event is
 * handled. GoOffline clears the identity values but keeps the spy and feature state.
 */
using System;
using Common;

namespace DaliCommunication
{
	public class DaliUnitProperties : ElementDataItems
	{
		/// <summary>
		/// Built once by InitClass and shared by every instance; its item order is the order the
		/// names are listed for display.
		/// </summary>
		public static DataItemDiscriptorList dataItemList = null;

		public DaliUnit_Base	daliUnit;

		public ValidUInt16		versionMinor;
		public ValidUInt16		versionMajor;
		public ValidString		serialNumber;
		public ValidString		gtin;
		public ValidUInt16		hardwareId;
		public ValidUInt16		productId;
		public ValidByte		spy;
		
		/// <summary>
		/// Feature bits packed from a Feature event; only SetReceiveDaliEvent writes them.
		/// </summary>
		private AccessRight		feature;

		/// <summary>
		/// Lowest accepted firmware, here 2.10; isRequiredVersion compares against it.
		/// </summary>
		protected int versionMajorRequired = 2;
		protected int versionMinorRequired = 10;
		public int VersionMajorRequired { get { return versionMajorRequired; } }
		public int VersionMinorRequired { get { return versionMinorRequired; } }
		/// <summary>
		/// Returns an empty string when the unit's version is acceptable or unknown (0.0),
		/// otherwise a message key, and only then fills parVersion with "(vX.Y) &lt;-&gt; (vA.B)".
		/// Versions are compared as major*1000+minor, then a differing major overrides: v2.7 gives
		/// 2007 &lt; 2010, "FirmwareNotRequiredVersion"; v1.20 gives 1020 &lt; 2010 but major 1
		/// &lt; 2 turns it into "FirmwareVersionTooOld"; v3.0 gives "FirmwareVersionTooNew".
		/// </summary>
		public string isRequiredVersion(ref string parVersion)
		{
			string ret = "";
			int val = 0;
			int valExp = 0;

			if ((versionMajor.Wert != 0) || (versionMinor.Wert != 0))
			{
				if ((versionMajorRequired != 0) || (versionMinorRequired != 0))
				{
					val = versionMajor.Wert * 1000 + versionMinor.Wert;
					valExp = versionMajorRequired * 1000 + versionMinorRequired;

					if (val < valExp)
					{
						ret = "FirmwareNotRequiredVersion";
					}

					if (versionMajor.Wert > versionMajorRequired) { ret = "FirmwareVersionTooNew"; }
					if (versionMajor.Wert < versionMajorRequired) { ret = "FirmwareVersionTooOld"; }
				}
			}

			if (ret.Length != 0)
			{
				parVersion = "(v";
				parVersion += versionMajor.Wert.ToString();
				parVersion += ".";
				parVersion += versionMinor.Wert.ToString();
				parVersion += ") <-> (v";
				parVersion += versionMajorRequired.ToString();
				parVersion += ".";
				parVersion += versionMinorRequired.ToString();
				parVersion += ")";
			}

			return ret;
		}

		/// <summary>
		/// Spy value 2 means fully on; 1 (signal only) and 0 both count as not enabled.
		/// </summary>
		public bool SpyEnabled { get { bool ret = false; if (spy.Wert == 2) { ret = true; } return ret; } }

		public void InitClass()
		{
			if (dataItemList == null)
			{
				dataItemList = new DataItemDiscriptorList();
				dataItemList.AddItem("versionMinor");
				dataItemList.AddItem("versionMajor");
				dataItemList.AddItem("serialNumber");
				dataItemList.AddItem("gtin");
				dataItemList.AddItem("hardwareId");
				dataItemList.AddItem("productId");
				dataItemList.AddItem("spy");
			}
		}
		public DaliUnitProperties(DaliUnit_Base daliUnit)
		{
			this.daliUnit = daliUnit;

			this.xmlName = "DaliUnitProperties";
			this.name = "Properties";

			if (dataItemList == null) { InitClass(); }		

			// Hier werden die einzelnen Properties angelegt
			versionMinor		= new ValidUInt16(new DataItemDiscriptor("versionMinor"), this);
			dataItems.Add(versionMinor);

			versionMajor		= new ValidUInt16(new DataItemDiscriptor("versionMajor"), this);
			dataItems.Add(versionMajor);

			serialNumber		= new ValidString(new DataItemDiscriptor("serialNumber"), this);
			dataItems.Add(serialNumber);

			gtin				= new ValidString(new DataItemDiscriptor("gtin"), this);
			dataItems.Add(gtin);

			hardwareId			= new ValidUInt16(new DataItemDiscriptor("hardwareId"), this);
			dataItems.Add(hardwareId);

			productId			= new ValidUInt16(new DataItemDiscriptor("productId"), this);
			dataItems.Add(productId);

			spy					= new ValidByte(new DataItemDiscriptor("spy"), this);
			dataItems.Add(spy);

		}

		/// <summary>
		/// Adds this class's descriptors only at a depth from 1 to deepMax; depth 0 contributes
		/// nothing.
		/// </summary>
		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			if (deep <= deepMax)
			{
				if (deep > 0)
				{
					list.AddList(dataItemList);
					base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
				}
			}
		}


		/// <summary>
		/// Text such as "v2.10", or empty unless both parts are valid.
		/// </summary>
		public string version
		{
			get
			{
				string ret = "";
				if(versionMajor.Valid && versionMinor.Valid)
				{
					ret = "v" + versionMajor.ToString() + "." + versionMinor.ToString();
				}
				return ret;
			}
		}

		/// <summary>
		/// Shows spy as text: 1 "Only Signal", 2 "On", any other value "Off"; every other item uses
		/// the base formatting.
		/// </summary>
		public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
		{
			switch (discriptor.Name)
			{
			case "spy":
				switch (this.spy.Wert)
				{
				case 1:		return new StringObject("Only Signal");
				case 2:		return new StringObject("On");
				default:	return new StringObject("Off");
				}
			}
			return base.GetDataItemStringObject(discriptor);
		}

		/// <summary>
		/// Returns the result of sending the request to port 0, or false without a unit or port;
		/// the spy field is not set here.
		/// </summary>
		public bool SpyOn()
		{
			if (daliUnit != null)
			{
				DaliPort daliPort = (DaliPort)daliUnit.daliPortContainer.GetElement(0);
				if (daliPort != null)
				{
					DaliEvent daliEvent = new DaliEvent(TypeDaliEventType.SpyOn);
					return daliPort.SendDaliEvent(daliEvent, null);
				}
			}
			return false;
		}

		public bool SpyOnlySignal()
		{
			if (daliUnit != null)
			{
				DaliPort daliPort = (DaliPort)daliUnit.daliPortContainer.GetElement(0);
				if (daliPort != null)
				{
					DaliEvent daliEvent = new DaliEvent(TypeDaliEventType.SpyOnlySignal);
					return daliPort.SendDaliEvent(daliEvent, null);
				}
			}
			return false;
		}

		public bool SpyOff()
		{
			if (daliUnit != null)
			{
				DaliPort daliPort = (DaliPort)daliUnit.daliPortContainer.GetElement(0);
				if (daliPort != null)
				{
					DaliEvent daliEvent = new DaliEvent(TypeDaliEventType.SpyOff);
					return daliPort.SendDaliEvent(daliEvent, null);
				}
			}
			return false;
		}


		public void GoOnline()
		{
		}

		public void GoOffline()
		{
			this.versionMinor.Clear();
			this.versionMajor.Clear();
			this.serialNumber.Clear();
			this.gtin.Clear();
			this.hardwareId.Clear();
			this.productId.Clear();
		}

		/// <summary>
		/// Decodes one reply by its type; any exception is swallowed, leaving fields set before the
		/// failure as they are.
		/// </summary>
		public void SetReceiveDaliEvent(DaliEvent daliEvent)
		{
			try
			{
				string text = "";
				UInt32 value;
				UInt64 erg;
				UInt32 tmp32;
				UInt64 tmp64;

				switch (daliEvent.type)
				{
				case TypeDaliEventType.Version:
					// Zeroing first means hardwareId and productId keep 0 when the event carries
					// nothing for them below.
					this.versionMinor.Wert = 0;
					this.versionMajor.Wert = 0;
					this.hardwareId.Wert = 0;
					this.productId.Wert = 0;

					// Minor is b0 plus b1 as the high byte, major is b2 plus bitSize as the high
					// byte: b0=10, b1=0, b2=2, bitSize=0 gives v2.10.
					this.versionMinor.ValidWert = (ushort)(daliEvent.b0 + (daliEvent.b1 << 8));
					this.versionMajor.ValidWert = (ushort)(daliEvent.b2 + (daliEvent.bitSize << 8));
					try
					{
						// The two lowest bytes of time are added, not shifted together; productId
						// below does the same with the two highest bytes.
						value = (daliEvent.time & 0x000000ff) + ((daliEvent.time & 0x0000ff00) >> 8);
						if (value != 0) { this.hardwareId.ValidWert = (UInt16)value; }
					} catch {}
					try
					{
						value = ((daliEvent.time & 0x00ff0000) >> 16) + ((daliEvent.time & 0xff000000) >> 24);
						if (value != 0) { this.productId.ValidWert = (UInt16)value; }
					} catch { }
					break;


				case TypeDaliEventType.QuerySerial:		break;
				case TypeDaliEventType.Serial:			// Serial
					bool valid = false;
					// Prints the four bytes of time from high to low, then bitSize, b2, b1, b0,
					// each as two hex digits joined by "-". Valid becomes true once any byte is
					// neither 0x00 nor 0xFF, so an all-0xFF reply gives "FF-FF-FF-FF-FF-FF-FF-FF"
					// marked invalid.
					text += this.FormatByte((byte)((daliEvent.time & 0xff000000) >> 24), ref valid); text += "-";
					text += this.FormatByte((byte)((daliEvent.time & 0x00ff0000) >> 16), ref valid); text += "-";
					text += this.FormatByte((byte)((daliEvent.time & 0x0000ff00) >> 8), ref valid); text += "-";
					text += this.FormatByte((byte)((daliEvent.time & 0x000000ff)), ref valid); text += "-";
					text += this.FormatByte(daliEvent.bitSize, ref valid); text += "-";
					text += this.FormatByte(daliEvent.b2, ref valid); text += "-";
					text += this.FormatByte(daliEvent.b1, ref valid); text += "-";
					text += this.FormatByte(daliEvent.b0, ref valid);
					this.serialNumber.Text = text;
					this.serialNumber.Valid = valid;
					break;
				case TypeDaliEventType.Feature:			// Feature 
					AccessRight newFeature = AccessRight.None;
					// bitSize, b2, b1, b0 become bits 31..24, 23..16, 15..8 and 7..0 of the
					// feature value.
					newFeature = newFeature + ((int)daliEvent.bitSize << 24);
					newFeature = newFeature + ((int)daliEvent.b2 << 16);
					newFeature = newFeature + ((int)daliEvent.b1 << 8);
					newFeature = newFeature + ((int)daliEvent.b0);
					this.feature = newFeature;
					if ((this.feature & AccessRight.ShowCmdDataSyrovioInternal) != 0 || (this.feature & AccessRight.ShowCmdDataSyrovioPublic) != 0)
					{
						this.feature |= AccessRight.DaliBasic; // in the firmwre- Version V2.7 all of the commands are accecible with a feature access for the DaliBasic Command, however this is
						                                       // not the real meaning, therefore these lines are written
					}
					break;

				// Monitoring state events; the stored values match the texts in
				// GetDataItemStringObject and the test in SpyEnabled.
				case TypeDaliEventType.SpyOn:
					this.spy.ValidWert = 2;
					break;
				case TypeDaliEventType.SpyOnlySignal:
					this.spy.ValidWert = 1;
					break;
				case TypeDaliEventType.SpyOff:
					this.spy.ValidWert = 0;
					break;

				case TypeDaliEventType.Gtin:
					erg = 0;
					tmp32 = 0;
					tmp64 = 0;
					// Forms a 48-bit number with b0..bitSize as the low 32 bits and the low 16
					// bits of time above them, printed in decimal: time 0x0001 with all bytes 0
					// gives 4294967296.
					tmp32 = daliEvent.b0;
					tmp32 |= ((UInt32)daliEvent.b1 << 8);
					tmp32 |= ((UInt32)daliEvent.b2 << 16);
					tmp32 |= ((UInt32)daliEvent.bitSize << 24);

					tmp64 = daliEvent.time & 0x0000ffff;

					erg = tmp64 << 32 | tmp32;

					this.gtin.ValidText = erg.ToString();
					break;
				}
			}
			catch {}
		}

		/// <summary>
		/// Returns val as two uppercase hex digits; valid is only ever raised, so it accumulates
		/// over all bytes of one serial.
		/// </summary>
		private string FormatByte(byte val, ref bool valid)
		{
			string ret = "";
			valid = valid | ((val != 0) && (val != 255));
			ret = val.ToString("X2");
			return ret;
		}
	}
}
