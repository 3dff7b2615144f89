/*
 * Moves a byte buffer to or from device memory one packet at a time through the adapter, and can
 * ask the device for its memory size. Write and Read check that no other transfer runs, prepare
 * the progress bar and send the first packet. Each reply arrives in WriteDiskResult or
 * ReadDiskResult, which advance the offset and send the next packet until the buffer is done.
 * Finished ends every transfer: it resets the mode, releases the progress and reports the result
 * through the stored callback.
 */
using System;
using DaliCommunication.Adapter;
using Common;

namespace DaliCommunication
{
	public class Disk
	{
		private enum TypeMode
		{
			Nothing			= 0x00,
			Write			= 0x01,
			Read			= 0x02,
			UpdateSize		= 0x03
		}
		/// <summary>
		/// Payload per packet is PackageSize minus this; a request is PackageSize-1 bytes: opcode,
		/// 4 address bytes, 2 length bytes, then data from byte 7.
		/// </summary>
		const byte locConHeaderOffset = 8;
		
		public byte[]				data;
		private Adapter_Base		adapter;

		private Progress			progress;
		/// <summary>
		/// Nothing between transfers; any other value makes Write, Read and UpdataDiskSize refuse
		/// to start.
		/// </summary>
		private TypeMode			mode;
		private DlgDiskResult		dlgDiskResult;

		public CancelProgressEventHandler	dlgCancelProgressEventHandler;
		private bool								flagCancel;

		private int					actualAdressOffset;

		private uint				size;
		private uint				address;
		private uint				diskSize;

		public Disk()
		{
		}

		/// <summary>
		/// Changing the size drops the buffer and allocates a new zeroed one, or none for 0;
		/// setting the same size keeps the data.
		/// </summary>
		public UInt32 Size { get { return this.size; } set { if (this.size != value) { this.data = null; this.size = value; if (this.size > 0)	{ this.data = new byte[this.size]; } } } }
		public UInt32 Address { get { return this.address; } set { this.address = value; } }
		public UInt32 DiskSize { get { return this.diskSize; } }
		
		/// <summary>
		/// The callback runs last, after mode is back to Nothing, so a new transfer can be started
		/// from it.
		/// </summary>
		private void Finished(bool ok, TypeDiskError error)
		{
			this.actualAdressOffset = 0;
			this.mode = TypeMode.Nothing;
			if (this.progress != null)
			{
				this.progress.SetStepFinished(0);
				this.progress.OnCancelProgress -= dlgCancelProgressEventHandler;
				this.progress = null;
			}
			if (this.dlgDiskResult != null)
			{
				dlgDiskResult(ok, error);
			}
		}

		public void CancelProgress(bool inAnyCase)
		{
			// Only sets the flag; it is acted on when the next reply arrives, so the packet in
			// flight is not stopped.
			flagCancel = true;
		}

		/// <summary>
		/// Returns false without starting when busy, without adapter or data, or when the progress
		/// is already in use. The step count is the packet count rounded up: 1000 bytes with
		/// PackageSize 64 gives 56-byte packets, 17 full and one of 48, so 18 steps.
		/// </summary>
		public bool Write(Adapter_Base adapter, Progress progress, DlgDiskResult dlgDiskResult)
		{
			if ((mode != TypeMode.Nothing) || adapter == null || data == null || data.Length == 0) { return false; }
			// ok wir können

			if (progress != null)
			{
				if (!progress.IsFree()) { return false; }
				this.progress = progress;
				int tmp;
				tmp = data.Length / (adapter.PackageSize - locConHeaderOffset);
				if (tmp * (adapter.PackageSize - locConHeaderOffset) < data.Length) { tmp++; }
				this.progress.SetStepCount(0, (UInt32)tmp);
				this.progress.SetStep(0,0);
				// The handler is created once and reused so the same delegate can be removed again
				// in Finished.
				if (this.dlgCancelProgressEventHandler == null) { this.dlgCancelProgressEventHandler = new CancelProgressEventHandler(CancelProgress); }
				this.progress.OnCancelProgress += dlgCancelProgressEventHandler;
			}

			this.mode = TypeMode.Write;
			this.actualAdressOffset = 0;
			this.flagCancel = false;
			this.adapter = adapter;
			this.dlgDiskResult = dlgDiskResult;

			return WriteStep();
		}

		private bool WriteStep()
		{
			// With PackageSize 64 this is 63 bytes, and 7 header bytes plus 56 data bytes fill it
			// exactly.
			byte[] package = new byte[adapter.PackageSize - 1];

			if (this.mode != TypeMode.Write) { return true; }
			int actLocalSize;
			if (data.Length - actualAdressOffset > (adapter.PackageSize - locConHeaderOffset))
			{ actLocalSize = (adapter.PackageSize - locConHeaderOffset); }
			else		// es ist nur der Rest verblieben
			{
				actLocalSize = (ushort)(data.Length - actualAdressOffset);
			}

			if (actLocalSize <= 0)
			{ // Fertig
				Finished(true, TypeDiskError.NoError);
				return true;
			}
			package[0] = 0x00;		// OpCode
			Binary.SetUInt32(package, 1, (uint)actualAdressOffset + address);
			Binary.SetUInt16(package, 5, (UInt16)(actLocalSize));
			for (UInt16 i = 0; i < actLocalSize; i++) { package[i + 7] = data[actualAdressOffset + i]; }
			if (progress != null)
			{
				this.progress.SetStepNext(0);
			}
			// The return value only tells whether the packet could be sent; the outcome comes
			// later in WriteDiskResult.
			return adapter.DiskSend(package, WriteDiskResult, null);
		}

		/// <summary>
		/// The reply echoes opcode, address, length and the written bytes; the echoed bytes are
		/// compared with data before the offset moves on by the reported length.
		/// </summary>
		public void WriteDiskResult(byte[] package, Object parTag)
		{
			if (flagCancel)
			{
				Finished(false, TypeDiskError.WriteCancel);
				flagCancel = false;
				return;
			}

			if (package[0] != 0x00)
			{ Finished(false, TypeDiskError.WriteWrongAnswer); return; }

			UInt32 tmpAddress; // aktuellle Writeadresse
			// Address and length in the reply are read low byte first.
			tmpAddress = package[1];
			tmpAddress |= ((UInt32)package[2] << 8);
			tmpAddress |= ((UInt32)package[3] << 16);
			tmpAddress |= ((UInt32)package[4] << 24);

			UInt16 tmpLength; // aktuell geschriebene Länge
			tmpLength = package[5];
			tmpLength |= ((UInt16)(package[6] << 8));

			for (int i = 0; i < tmpLength; i++)
			{
				if ((i + (tmpAddress - address)) >= data.Length) { Finished(false, TypeDiskError.WriteWrongAnswer); return; }
				if (data[i + (tmpAddress - address)] != package[i + 7]) { Finished(false, TypeDiskError.WriteWrongAnswer); return; }
			}

			actualAdressOffset += tmpLength;
			WriteStep();
		}

		public bool Read(Adapter_Base adapter, Progress progress, DlgDiskResult dlgDiskResult)
		{
			if ((mode != TypeMode.Nothing) || adapter == null || data == null || data.Length == 0) { return false; }
			// ok wir können

			if (progress != null)
			{
				if (!progress.IsFree()) { return false; }
				this.progress = progress;
				int tmp;
				tmp = data.Length / (adapter.PackageSize - locConHeaderOffset);
				if (tmp * (adapter.PackageSize - locConHeaderOffset) < data.Length) { tmp++; }
				this.progress.SetStepCount(0, (UInt32)tmp);
				this.progress.SetStep(0, 0);
				if (this.dlgCancelProgressEventHandler == null) { this.dlgCancelProgressEventHandler = new CancelProgressEventHandler(CancelProgress); }
				this.progress.OnCancelProgress += dlgCancelProgressEventHandler;
			}

			this.mode = TypeMode.Read;
			this.actualAdressOffset = 0;
			this.flagCancel = false;
			this.adapter = adapter;
			this.dlgDiskResult = dlgDiskResult;

			return ReadStep();
		}

		private bool ReadStep()
		{
			byte[] package = new byte[adapter.PackageSize - 1];

			if (this.mode != TypeMode.Read) { return true; }
			int actLocalSize;
			if (data.Length - this.actualAdressOffset > (adapter.PackageSize - locConHeaderOffset))
			{ actLocalSize = (adapter.PackageSize - locConHeaderOffset); }
			else		// es ist nur der Rest verblieben
			{
				actLocalSize = (ushort)(data.Length - this.actualAdressOffset);
			}

			if (actLocalSize <= 0)
			{ // fertig
				Finished(true, TypeDiskError.NoError);
				return true;
			}
			package[0] = 0x01;		// OpCode
			Binary.SetUInt32(package, 1, (UInt32)(actualAdressOffset + address));
			Binary.SetUInt16(package, 5, (UInt16)(actLocalSize));
			if (this.progress != null)
			{
				this.progress.SetStepNext(0);
			}
			return this.adapter.DiskSend(package, ReadDiskResult, null);
		}
		
		/// <summary>
		/// A read reply must also carry opcode 0x00; its bytes are copied into data at the reported
		/// address before the next request goes out.
		/// </summary>
		public void ReadDiskResult(byte[] package, Object parTag)
		{
			if (this.flagCancel)
			{
				Finished(false, TypeDiskError.ReadCancel);
				this.flagCancel = false;
				return;
			}

			if (package[0] != 0x00)  // OpCode des Reuqest stimmt nicht
			{ Finished(false, TypeDiskError.ReadWrongAnswer); return; }

			UInt32 tmpAddress;  // Byte 1-4
			tmpAddress = package[1];
			tmpAddress |= ((UInt32)package[2] << 8);
			tmpAddress |= ((UInt32)package[3] << 16);
			tmpAddress |= ((UInt32)package[4] << 24);

			UInt16 tmpLength; // Byte 5-6
			tmpLength = package[5];
			tmpLength |= ((UInt16)(package[6] << 8));

			for (int i = 0; i < tmpLength; i++)
			{
				if ((i + (tmpAddress - address)) >= data.Length) { Finished(false, TypeDiskError.ReadWrongAnswer); return; }
				data[i + (tmpAddress - address)] = package[i + 7];
			}

			this.actualAdressOffset += tmpLength;
			ReadStep();
		}

		public bool UpdataDiskSize(Adapter_Base adapter, DlgDiskResult dlgDiskResult)
		{
			if (mode != TypeMode.Nothing || adapter == null) { return false; }
			// ok wir können

			this.mode = TypeMode.UpdateSize;
			this.adapter = adapter;
			this.dlgDiskResult = dlgDiskResult;

			byte[] package = new byte[adapter.PackageSize - 1];
			package[0] = 0x04; // OpCode

			return adapter.DiskSend(package, ReadDiskSize, null);
		}

		/// <summary>
		/// Mode is cleared before the check, so the Disk is free again whatever the reply; the
		/// answer must carry opcode 0x03 and the size in bytes 1..4.
		/// </summary>
		public void ReadDiskSize(byte[] package, Object parTag)
		{
			this.mode = TypeMode.Nothing;
			if (package[0] != 0x03) { Finished(false, TypeDiskError.SizeWrongAnswer); return; }  // OpCode stimmt nicht -> error
			this.diskSize = Binary.GetUInt32(package, 1);
			Finished(true, TypeDiskError.NoError);
		}
	}
}
