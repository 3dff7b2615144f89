/*
 * Describes the memory banks of an input device and builds the bus commands that select a bank,
 * set an address within it and read its content. Only bank 0 gets a field layout, which maps named
 * items to byte offsets. Bank existence is not queried from the device. The scan step marks bank 0
 * as existing and leaves other banks unchanged.
 */
using System;
using Common;
using DaliCommunication;
using DaliInputDevice;
namespace DaliInputDevice
{
	public class MemoryBank_InputDevice : MemoryBank
	{
		public const byte constMidByte = 	0xC0;

		public MemoryBank_InputDevice(InputDevice inputDevice, byte bankNumber)
		{
			this.device = inputDevice;
			this.bankNumber = bankNumber;

			xmlName = "MemoryBank_InputDevice";
			name = "InputDevice, Bank " + this.bankNumber.ToString();

			switch (this.bankNumber)
			{
			case 0: 
				{
					AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("lastMemoryBank"), 0x02));
					// gtinText and gtin cover the same bytes 0x03 to 0x08 in two formats.
					// Likewise, firmwareVersion reads the same bytes as versionMajor and
					// versionMinor.
					AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("gtinText"), 0x03, 0x08, TypeMemoryBankFormat.GtinText));
					AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("gtin"), 0x03, 0x08));
					AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("versionMajor"), 0x09));
					AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("versionMinor"), 0x0A));
					AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("firmwareVersion"), 0x09, 0x0A, TypeMemoryBankFormat.Version));
					// The serial number spans the four bytes 0x0B to 0x0E.
					AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("serialNumber"), 0x0B, 0x0E));
					AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("currentConsumption"), 0x0F));
					AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("currentSupply"), 0x10));
					AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("deviceCount"),0x11));
					AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("deviceIndex"), 0x12));
				}
				break;
			}
		}
	
		public override int Port
		{
			get
			{
				InputDevice d = device as InputDevice;
				// Returns -2 when the owning device is not an InputDevice.
				if (d==null) return -2;
				return d.port.Wert;
			}
		}
		
		public override void AddCommandSetBank(DaliSequence daliSequence)
		{
			// The bank number is sent as the third byte of the command.
			daliSequence.AddThreeByteCommand(0xC3, 0xFF, bankNumber);
		}

		public override void AddCommandSetAddress(DaliSequence daliSequence, byte address)
		{
			daliSequence.AddThreeByteCommand(0xA3, 0xFF, address);
		}

		public override void AddCommandQueryContent(DaliSequence daliSequence)
		{
			// A device whose type is not exactly InputDevice adds no command. Otherwise the first
			// byte comes from that device's HighByteEins.
			if ( device!=null && device.GetType() != typeof(InputDevice)) return;

			InputDevice inputDevice = (InputDevice) device;
			daliSequence.AddThreeByteCommand(inputDevice.HighByteEins, constMidByte, 0xC5);
		}


		public override bool ScanStep_IfBankExisting(ScanManager_Base scanManager)
		{
			if (device.GetType() != typeof(InputDevice)) return false;
			InputDevice inpuDevice = (InputDevice)device;
			UpdateBankExist(inpuDevice);
			// Always returns false after updating bankExisting.
			return false;
		}

		// Analyses the received datagram IfBankExisting - normaly in ControlGear this will be asked with a special command
		// In this MemoryBank_Inputdevice it is impossible because every Inputdevice can have its own memory-bank-count
		public override void SetScanStepResult_IfBankExisting(ScanManager_Base scanManager, DaliSequence sequence)
		{
			if (device.GetType() != typeof(InputDevice)) return;

			InputDevice inputDevice = (InputDevice)device;

			// Makes the same update as the scan step, so the received sequence is not read.
			UpdateBankExist(inputDevice);
		}

		private void UpdateBankExist(InputDevice inputDevice)
		{
			if (bankNumber==0)
			{
				bankExisting.ValidWert = true;
			}
		}
	}
}
