/*
 * The adapter of the DALI Professional controller on USB (HID). Reports are 64 bytes after the
 * report id: the host writes [0, command, data...] (sendOffset 1), the controller answers with
 * [running number, command, data...] (receiveOffset 2 counted from the report id). Scanning lists
 * every interface with the controller's vendor id and the given product id; Open opens one,
 * passes every report to SetReceivedData and brings the unit online.
 */
using System;
using System.Collections.Generic;
using DaliCommunication.Adapter.USB;

namespace DaliCommunication.Adapter
{
	public class Adapter_USB : Adapter_Base
	{
		/// <summary>
		/// USB vendor id of the controller's HID interface.
		/// </summary>
		public const short VendorId = 0x1209;

		private UsbHid usbHid;
		private short productId;

		/// <summary>
		/// Adapter for scanning (open false) or connecting (open true) devices of one product id.
		/// </summary>
		public Adapter_USB(short pid, IntPtr hwnd, bool open)
		{
			Init();
			xmlName = Common.Const.XML_Adapter_USB;
			sendOffset = 1;
			receiveOffset = 2;
			productId = pid;
			usbHid = new UsbHid(VendorId, pid, hwnd);
		}

		/// <summary>
		/// Adapter for the device a scan found (connectData is its UsbDevice).
		/// </summary>
		public Adapter_USB(object connectData, IntPtr hwnd, bool open)
			: this(((UsbDevice)connectData).productId, hwnd, open)
		{
			UsbDevice device = (UsbDevice)connectData;
			usbHid = new UsbHid(device.serial, device.vendorId, device.productId, hwnd);
		}

		public override List<Adapter_BaseScan> ScanConnectedDevices()
		{
			List<Adapter_BaseScan> list = new List<Adapter_BaseScan>();
			foreach (UsbDevice device in usbHid.ScanDevices())
			{
				Adapter_BaseScan scan = new Adapter_BaseScan();
				scan.adapter = Common.Const.XML_Adapter_USB;
				scan.connectionType = Common.Const.Name_Adapter_USB;
				scan.unitType = (DaliUnit_Base.Unit_Type)productId;
				scan.ports = 4;
				scan.name = device.product;
				scan.serial = device.serial;
				scan.connectData = device;
				list.Add(scan);
			}
			return list;
		}

		public override bool Open(Adapter_BaseScan parDevice)
		{
			usbHid.OnReceiveReport -= SetReceivedData;
			usbHid.OnReceiveReport += SetReceivedData;
			if (!usbHid.OpenDevice(parDevice != null ? parDevice.connectData as UsbDevice : null))
			{
				return false;
			}
			base.Open(parDevice);
			isOnline.ValidWert = true;
			if (daliUnit != null)
			{
				daliUnit.GoOnline();
			}
			return true;
		}

		public override bool Open()
		{
			return Open(null);
		}

		public override bool TransmitRawData(byte[] data)
		{
			return usbHid.Write(data);
		}

		public override void Close()
		{
			base.Close();
			isOnline.ValidWert = false;
			usbHid.CloseDevice();
			usbHid.OnReceiveReport -= SetReceivedData;
		}
	}
}
