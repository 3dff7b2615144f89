/*
 * Stand-in for the DALI Professional controller behind its USB HID adapter (a device, not
 * rebuilt). It takes the host's output reports ([report id, 0, command, data...]) and answers
 * with input reports ([report id, running number, command, data...]) as the controller would:
 *   0   DALI events: queries of power, supply, version, serial, GTIN, feature and the bus monitor
 *       mode; DALI frames, which go onto the simulated line and come back as reply or timeout
 *   1   relay text commands "R n On|Off|Query State" -> "R n Set State 0|1"
 *   3   firmware updater: info, data, checksum, start
 *   5   DALI sequences: start, data, finish -> one answer per frame, abort
 *   8   configuration memory: size, stop, write, read, read and start (checks the image), variable
 *   254 ping
 * Frames of the line that the host did not send itself (coupler signals) and, with the monitor
 * on, every frame are reported as events too.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace DaliCommunication.Adapter.USB
{
	/// <summary>
	/// Takes host output reports through WriteReport, which copies the bytes from index 3 onward
	/// into a 65-byte buffer and picks a handler by the command byte at index 2; every answer goes
	/// through Send, which stamps a byte counter that wraps at 255 and queues the report under a
	/// lock. ReadReport waits on that queue with Monitor.Wait until a report arrives or CancelRead
	/// runs, and gives null after a cancel with nothing queued. The constructor subscribes to the
	/// bus's Signal event, so coupler frames are queued on whatever thread raises them. Sequence
	/// frames are held per port and only go onto the line, with one answer each, when the finish
	/// step arrives. Starting the configuration memory runs OelImageCheck over the whole memory and
	/// sets ProgramRunning only when it returns an empty text.
	/// </summary>
	public class DaliController4
	{
		public const short ReportLength = 65;
		public const short DefaultVendorId = 0x1209;
		public const short DefaultProductId = 0x0048;

		public short VendorId = DefaultVendorId;
		public short ProductId = DefaultProductId;
		public string Manufacturer = "DALI stand-in";
		public string Product = "DALI Controller-4";
		public string Serial;
		public string DevicePath;
		public readonly DaliBus Bus;
		public byte VersionMajor = 2;
		public byte VersionMinor = 12;
		public byte HardwareId = 4;
		public byte ProductKind = 2;
		public ulong Gtin = 4008321957001;
		/// <summary>
		/// 0 off, 1 signals of the couplers only, 2 every frame.
		/// </summary>
		public byte SpyMode;
		public readonly bool[] Relays = new bool[4];
		/// <summary>
		/// The configuration memory (the compiled event-list image) and whether it runs.
		/// </summary>
		public readonly byte[] Memory = new byte[0x10000];
		public bool ProgramRunning;
		public string LastImageError = "";
		public readonly Dictionary<ushort, ushort> PersistentVariables = new Dictionary<ushort, ushort>();

		private readonly Queue<byte[]> reports = new Queue<byte[]>();
		private byte reportNumber;
		private bool cancelRead;
		private readonly Dictionary<int, List<byte[]>> sequences = new Dictionary<int, List<byte[]>>();
		private readonly Dictionary<int, byte> sequenceNr = new Dictionary<int, byte>();
		private byte[] firmware;
		private int firmwareReceived;
		private byte firmwareMajor, firmwareMinor;
		private readonly DateTime started = DateTime.Now;

		public DaliController4(string serial, DaliBus bus)
		{
			Serial = serial;
			DevicePath = @"\\?\hid#vid_1209&pid_0048#" + serial;
			Bus = bus;
			Bus.Signal += OnBusSignal;
		}

		#region reports
		internal byte[] ReadReport()
		{
			lock (reports)
			{
				cancelRead = false;
				while (reports.Count == 0 && !cancelRead)
					Monitor.Wait(reports);
				return reports.Count > 0 ? reports.Dequeue() : null;
			}
		}

		internal void CancelRead()
		{
			lock (reports)
			{
				cancelRead = true;
				Monitor.PulseAll(reports);
			}
		}

		private void Send(byte command, byte[] data)
		{
			byte[] report = new byte[ReportLength];
			lock (reports)
			{
				report[1] = ++reportNumber;
				report[2] = command;
				Array.Copy(data, 0, report, 3, Math.Min(data.Length, ReportLength - 3));
				reports.Enqueue(report);
				Monitor.PulseAll(reports);
			}
		}

		internal void WriteReport(byte[] report)
		{
			byte[] data = new byte[ReportLength];
			Array.Copy(report, 3, data, 0, Math.Max(0, Math.Min(report.Length - 3, data.Length)));
			switch (report[2])
			{
				case 0: DaliEvent(data); break;
				case 1: Text(Encoding.ASCII.GetString(data).Split('\0')[0]); break;
				case 3: Updater(data); break;
				case 5: SequenceStep(data); break;
				case 8: Configuration(data); break;
				case 254:
				case 255: Send(report[2], data); break;
			}
		}
		#endregion

		#region DALI events (command 0)
		// event types (first byte of an event)
		private const byte Reply = 2, ReplyTimeOut = 3, ReplyError = 4, TwoByte = 5, Syrovio = 6, ThreeByte = 7;
		private const byte QueryPower = 30, PowerOn = 31, QueryVersion = 50, Version = 51, QuerySerial = 52, SerialNr = 53,
			QueryFeature = 55, Feature = 56, QueryGtin = 61, GtinNr = 62, QuerySpy = 70, SpyOn = 71, SpyOff = 72, SpyOnlySignal = 73,
			QuerySupply = 80, SupplyOn = 82, UnknownCommand = 255;

		private byte[] Event(byte type, byte port, byte nr, byte b0, byte b1, byte b2, byte bitSize, uint time)
		{
			byte[] e = { type, b0, b1, b2, (byte)(port << 4), nr, bitSize, 0, (byte)time, (byte)(time >> 8), (byte)(time >> 16), (byte)(time >> 24) };
			return e;
		}

		/// <summary>
		/// The controller's clock in hundredths of a second.
		/// </summary>
		private uint Time
		{
			get { return (uint)((DateTime.Now - started).TotalMilliseconds / 10); }
		}

		private void DaliEvent(byte[] e)
		{
			byte type = e[0], port = (byte)(e[4] >> 4), nr = e[5];
			uint serialLow = (uint)Serial.GetHashCode();
			switch (type)
			{
				case QueryPower: Send(0, Event(PowerOn, port, nr, 0, 0, 0, 0, Time)); break;
				case QuerySupply: Send(0, Event(Bus.Line(port).Supply ? SupplyOn : (byte)81, port, nr, 0, 0, 0, 0, Time)); break;
				case QueryVersion:
					Send(0, Event(Version, port, nr, VersionMinor, 0, VersionMajor, 0, HardwareId | ((uint)ProductKind << 16)));
					break;
				case QuerySerial: Send(0, Event(SerialNr, port, nr, (byte)serialLow, (byte)(serialLow >> 8), 0x10, 0x20, 0x00010203u)); break;
				case QueryFeature: Send(0, Event(Feature, port, nr, 0xFF, 0xFF, 0xFF, 0x7F, Time)); break;
				case QueryGtin:
					Send(0, Event(GtinNr, port, nr, (byte)Gtin, (byte)(Gtin >> 8), (byte)(Gtin >> 16), (byte)(Gtin >> 24), (uint)(Gtin >> 32)));
					break;
				case QuerySpy: Send(0, Event(SpyMode == 2 ? SpyOn : SpyMode == 1 ? SpyOnlySignal : SpyOff, port, nr, 0, 0, 0, 0, Time)); break;
				case SpyOn: case SpyOff: case SpyOnlySignal:
					SpyMode = (byte)(type == SpyOn ? 2 : type == SpyOnlySignal ? 1 : 0);
					Send(0, Event(type, port, nr, 0, 0, 0, 0, Time));
					break;
				case TwoByte: case Syrovio: case ThreeByte:
					int? answer;
					bool collision;
					byte[] frame = type == ThreeByte ? new[] { e[1], e[2], e[3] } : new[] { e[1], e[2] };
					Transfer(port, frame, out answer, out collision);
					Send(0, ReplyEvent(port, nr, answer, collision));
					break;
				default: Send(0, Event(UnknownCommand, port, nr, type, 0, 0, 0, Time)); break;
			}
		}

		private byte[] ReplyEvent(byte port, byte nr, int? answer, bool collision)
		{
			if (collision)
				return Event(ReplyError, port, nr, 0, 0, 0, 8, Time);
			return answer.HasValue ? Event(Reply, port, nr, (byte)answer.Value, 0, 0, 8, Time) : Event(ReplyTimeOut, port, nr, 0, 0, 0, 0, Time);
		}

		/// <summary>
		/// Puts a frame of the host on the line; with the monitor on, the frame and its answer are
		/// reported as well.
		/// </summary>
		private void Transfer(byte port, byte[] frame, out int? answer, out bool collision)
		{
			Bus.Line(port).Send(frame, out answer, out collision);
			if (SpyMode == 2)
			{
				Send(0, FrameEvent(port, frame, 1));
				Send(0, ReplyEvent(port, 0, answer, collision));
			}
		}

		private byte[] FrameEvent(byte port, byte[] frame, byte self)
		{
			byte[] e = Event(frame.Length == 3 ? ThreeByte : TwoByte, port, 0, frame[0], frame[1], frame.Length == 3 ? frame[2] : (byte)0,
				(byte)(frame.Length * 8), Time);
			e[4] |= self;
			return e;
		}

		/// <summary>
		/// A frame a device of the line sent by itself (a coupler's signal).
		/// </summary>
		private void OnBusSignal(int port, byte[] frame)
		{
			if (SpyMode != 0)
				Send(0, FrameEvent((byte)port, frame, 0));
		}
		#endregion

		#region text (command 1)
		private void Text(string text)
		{
			string[] words = text.Split(' ');
			int relay;
			if (words.Length >= 3 && words[0] == "R" && int.TryParse(words[1], out relay) && relay >= 1 && relay <= Relays.Length)
			{
				string command = string.Join(" ", words, 2, words.Length - 2);
				if (command == "On")
					Relays[relay - 1] = true;
				else if (command == "Off")
					Relays[relay - 1] = false;
				else if (command != "Query State")
					return;
				SendText(string.Format("R {0} Set State {1}", relay, Relays[relay - 1] ? 1 : 0));
			}
		}

		private void SendText(string text)
		{
			byte[] data = new byte[61];
			byte[] bytes = Encoding.ASCII.GetBytes(text);
			Array.Copy(bytes, data, Math.Min(bytes.Length, 60));
			Send(1, data);
		}
		#endregion

		#region sequences (command 5)
		// step types
		private const byte Start = 1, Data = 2, Abort = 4, StartOk = 129, DataAck = 131, Finish = 132, Answer = 134, AbortOk = 135;

		private void SequenceStep(byte[] s)
		{
			byte type = s[0], port = s[1];
			switch (type)
			{
				case Start:
					sequences[port] = new List<byte[]>();
					sequenceNr[port] = s[2];
					Send(5, new byte[] { StartOk, port, s[2], 0, 0, 0 });
					break;
				case Data:
					if (!sequences.ContainsKey(port))
						return;
					sequences[port].Add(new[] { s[2], s[3], s[4], s[5] });
					Send(5, new byte[] { DataAck, port, (byte)(sequences[port].Count - 1), 0, 0, 0 });
					break;
				case 3:
				case Finish:
					List<byte[]> items;
					if (!sequences.TryGetValue(port, out items))
						return;
					sequences.Remove(port);
					Send(5, new byte[] { Finish, port, sequenceNr[port], 1, 0, 0 });
					for (int i = 0; i < items.Count; i++)
					{
						byte[] item = items[i];
						byte[] frame = item[0] == 0x38 ? new[] { item[1], item[2], item[3] } : new[] { item[1], item[2] };
						int? answer;
						bool collision;
						Transfer(port, frame, out answer, out collision);
						byte replyType = collision ? (byte)4 : answer.HasValue ? (byte)2 : (byte)3;
						Send(5, new byte[] { Answer, port, (byte)i, replyType, (byte)(answer ?? 0), 0 });
					}
					break;
				case Abort:
					sequences.Remove(port);
					Send(5, new byte[] { AbortOk, port, 0, 0, 0, 0 });
					break;
			}
		}
		#endregion

		#region configuration memory (command 8)
		private void Configuration(byte[] c)
		{
			uint address = BitConverter.ToUInt32(c, 1);
			ushort count = BitConverter.ToUInt16(c, 5);
			switch (c[0])
			{
				case 0:
					if (address + count > Memory.Length)
						return;
					Array.Copy(c, 7, Memory, address, count);
					Send(8, Slice(c, 0, 7 + count));
					break;
				case 1:
					byte[] reply = new byte[7 + count];
					reply[0] = 0;
					Array.Copy(c, 1, reply, 1, 6);
					Array.Copy(Memory, address, reply, 7, Math.Min(count, Memory.Length - (int)address));
					Send(8, reply);
					break;
				case 4:
					byte[] size = new byte[5];
					size[0] = 3;
					BitConverter.GetBytes((uint)Memory.Length).CopyTo(size, 1);
					Send(8, size);
					break;
				case 5:
					ProgramRunning = false;
					Send(8, new byte[] { 5 });
					break;
				case 6:
					LastImageError = OelImageCheck.Check(Memory);
					ProgramRunning = LastImageError.Length == 0;
					Send(8, new byte[] { (byte)(ProgramRunning ? 6 : 0xFF) });
					break;
				case 7:
					PersistentVariables[BitConverter.ToUInt16(c, 1)] = BitConverter.ToUInt16(c, 3);
					Send(8, new byte[] { 7 });
					break;
			}
		}

		private static byte[] Slice(byte[] data, int start, int length)
		{
			byte[] r = new byte[length];
			Array.Copy(data, start, r, 0, length);
			return r;
		}
		#endregion

		#region firmware updater (command 3)
		private void Updater(byte[] u)
		{
			switch (u[0])
			{
				case 0:
					firmware = new byte[BitConverter.ToUInt32(u, 1)];
					firmwareReceived = 0;
					firmwareMajor = u[5];
					firmwareMinor = u[6];
					Send(3, Slice(u, 0, 7));
					break;
				case 1:
					if (firmware == null)
						return;
					int length = Math.Min(56, firmware.Length - firmwareReceived);
					Array.Copy(u, 5, firmware, firmwareReceived, Math.Max(0, length));
					firmwareReceived += Math.Max(0, length);
					Send(3, u);
					break;
				case 2:
					uint sum = 0;
					for (int i = 0; i < firmwareReceived; i++)
						sum += firmware[i];
					byte[] reply = new byte[5];
					reply[0] = 2;
					BitConverter.GetBytes(sum).CopyTo(reply, 1);
					Send(3, reply);
					break;
				case 6:
					if (firmware != null && firmwareReceived == firmware.Length)
					{
						VersionMajor = firmwareMajor;
						VersionMinor = firmwareMinor;
					}
					break;
			}
		}
		#endregion
	}
}
