/*
 * One HID interface found by UsbHid.ScanDevices: its path, the strings it reports and its ids.
 * The received report items (UsbInItem) carry the report bytes with the time they came in.
 */
using System;

namespace DaliCommunication.Adapter.USB
{
	public class UsbDevice
	{
		public String devicePathName;
		public String manufacturer = "";
		public String serial = "";
		public String product = "";
		public Int16 vendorId;
		public Int16 productId;
		public Guid classGuid;
	}

	public class UsbInItem
	{
		public byte[] data;
		public DateTime time = DateTime.Now;
	}
}
