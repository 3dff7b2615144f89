/*
 * Stand-in for the four DALI lines of the controller and the devices on them (not rebuilt): control
 * gear that answers DALI 102 frames (16 bit) and couplers (input devices) that answer the 24-bit
 * frames of the controller. Both take part in addressing (initialise, randomise, compare,
 * withdraw, search address, program and query short address) and answer the queries, DTR and
 * memory bank reads the controller software uses. A coupler's button or sensor sends its event as
 * a 24-bit frame through Signal. CreateDefault builds a small installation.
 */
using System;
using System.Collections.Generic;

namespace DaliCommunication.Adapter.USB
{
	public delegate void DaliSignalHandler(int port, byte[] frame);

	public class DaliBus
	{
		public readonly DaliLine[] Lines = { new DaliLine(0), new DaliLine(1), new DaliLine(2), new DaliLine(3) };

		public event DaliSignalHandler Signal;

		public DaliLine Line(int port)
		{
			return Lines[port & 3];
		}

		/// <summary>
		/// Line A: three LED drivers and a push button coupler (four buttons); line B: one switching
		/// device (type 7) and a sensor coupler (presence and brightness); lines C and D: one LED
		/// driver each. No device has a short address.
		/// </summary>
		public static DaliBus CreateDefault()
		{
			DaliBus bus = new DaliBus();
			Random random = new Random(4711);
			for (int i = 0; i < 3; i++)
				bus.Lines[0].Gear.Add(new ControlGear(random, 6));
			AddCouplerModule(bus.Lines[0], random, 4008321496461UL, 1, 1, 1, 1);
			bus.Lines[1].Gear.Add(new ControlGear(random, 7));
			AddCouplerModule(bus.Lines[1], random, 4008321379269UL, 2, 3);
			bus.Lines[2].Gear.Add(new ControlGear(random, 6));
			bus.Lines[3].Gear.Add(new ControlGear(random, 6));
			foreach (DaliLine line in bus.Lines)
				foreach (Coupler coupler in line.Couplers)
				{
					DaliLine owner = line;
					coupler.Send = frame => bus.OnSignal(owner.Port, frame);
				}
			return bus;
		}

		/// <summary>
		/// A coupler module: one input device of each plug and play type, all with the module's GTIN
		/// and serial number, told apart by their device index (memory bank 0, bytes 17 and 18).
		/// </summary>
		private static void AddCouplerModule(DaliLine line, Random random, ulong gtin, params byte[] types)
		{
			int first = line.Couplers.Count;
			for (int i = 0; i < types.Length; i++)
			{
				Coupler coupler = new Coupler(random, types[i], 1, gtin);
				Array.Copy(line.Couplers.Count > first ? line.Couplers[first].Bank0 : coupler.Bank0, 11, coupler.Bank0, 11, 4);
				coupler.Bank0[17] = (byte)types.Length;
				coupler.Bank0[18] = (byte)i;
				line.Couplers.Add(coupler);
			}
		}

		private void OnSignal(int port, byte[] frame)
		{
			if (Signal != null)
				Signal(port, frame);
		}
	}

	public class DaliLine
	{
		public readonly int Port;
		public bool Supply = true;
		public readonly List<ControlGear> Gear = new List<ControlGear>();
		public readonly List<Coupler> Couplers = new List<Coupler>();

		public DaliLine(int port)
		{
			Port = port;
		}

		/// <summary>
		/// Every device hears the frame; answers of several devices collide unless all are equal.
		/// </summary>
		public void Send(byte[] frame, out int? answer, out bool collision)
		{
			answer = null;
			collision = false;
			if (!Supply)
				return;
			List<int> answers = new List<int>();
			lock (this)
			{
				if (frame.Length == 2)
					foreach (ControlGear gear in Gear) { int? a = gear.Receive(frame[0], frame[1]); if (a.HasValue) answers.Add(a.Value); }
				else
					foreach (Coupler coupler in Couplers) { int? a = coupler.Receive(frame[0], frame[1], frame[2]); if (a.HasValue) answers.Add(a.Value); }
			}
			if (answers.Count > 0)
			{
				answer = answers[0];
				collision = answers.Exists(a => a != answers[0]);
			}
		}
	}

	/// <summary>
	/// What gear and couplers share: the addressing state.
	/// </summary>
	public abstract class DaliDevice
	{
		public byte ShortAddress = 255;
		public uint RandomAddress;
		public byte Dtr0, Dtr1, Dtr2;
		protected bool initialised, withdrawn;
		protected uint searchAddress = 0xFFFFFF;
		protected readonly Random random;
		public readonly byte[] Bank0 = new byte[19];

		protected DaliDevice(Random random, ulong gtin)
		{
			this.random = random;
			RandomAddress = (uint)random.Next(0, 0xFFFFFF);
			Bank0[0] = 18;
			for (int i = 0; i < 6; i++)
				Bank0[3 + i] = (byte)(gtin >> (40 - 8 * i));
			Bank0[9] = 1;
			Bank0[10] = 0;
			for (int i = 11; i <= 14; i++)
				Bank0[i] = (byte)random.Next(256);
			Bank0[15] = 2;
			Bank0[17] = 1;
		}

		protected bool Addressed(byte a)
		{
			if (a == 0xFF || a == 0xFE)
				return true;
			if ((a & 0x80) == 0)
				return (a >> 1) == ShortAddress;
			return false;
		}

		/// <summary>
		/// The special commands of addressing (first byte 0xA1..0xBB); null when there is no answer.
		/// </summary>
		protected int? Special(byte command, byte data, out bool handled)
		{
			handled = true;
			switch (command)
			{
				case 0xA1: initialised = false; withdrawn = false; return null;
				case 0xA3: Dtr0 = data; return null;
				case 0xA5:
					if (data == 0 || (data == 0xFF && ShortAddress == 255) || data == ((ShortAddress << 1) | 1))
					{
						initialised = true;
						withdrawn = false;
					}
					return null;
				case 0xA7: if (initialised) RandomAddress = (uint)random.Next(0, 0xFFFFFF); return null;
				case 0xA9: return initialised && !withdrawn && RandomAddress <= searchAddress ? 0xFF : (int?)null;
				case 0xAB: if (initialised && RandomAddress == searchAddress) withdrawn = true; return null;
				case 0xB1: searchAddress = (searchAddress & 0x00FFFF) | ((uint)data << 16); return null;
				case 0xB3: searchAddress = (searchAddress & 0xFF00FF) | ((uint)data << 8); return null;
				case 0xB5: searchAddress = (searchAddress & 0xFFFF00) | data; return null;
				case 0xB7:
					if (initialised && RandomAddress == searchAddress)
						ShortAddress = data == 0xFF ? (byte)255 : (byte)((data >> 1) & 0x3F);
					return null;
				case 0xB9: return initialised && data == ((ShortAddress << 1) | 1) ? 0xFF : (int?)null;
				case 0xBB: return initialised && RandomAddress == searchAddress ? (ShortAddress == 255 ? 0xFF : (ShortAddress << 1) | 1) : (int?)null;
				case 0xC3: Dtr1 = data; return null;
				case 0xC5: Dtr2 = data; return null;
			}
			handled = false;
			return null;
		}

		protected int? ReadMemory()
		{
			if (Dtr1 != 0 || Dtr0 >= Bank0.Length)
				return null;
			return Bank0[Dtr0++];
		}
	}

	public class ControlGear : DaliDevice
	{
		public byte Level, MinLevel = 1, MaxLevel = 254, PhysicalMinLevel = 1, PowerOnLevel = 254, SystemFailureLevel = 254;
		public byte FadeTime, FadeRate = 7, DeviceType, EnabledDeviceType = 255;
		public ushort Groups;
		public readonly byte[] Scenes = new byte[16];

		public ControlGear(Random random, byte deviceType) : base(random, 4008321000000UL + deviceType)
		{
			DeviceType = deviceType;
			for (int i = 0; i < Scenes.Length; i++)
				Scenes[i] = 255;
		}

		private bool AddressedGear(byte a)
		{
			if ((a & 0xE0) == 0x80)
				return (Groups & (1 << ((a >> 1) & 0x0F))) != 0;
			return Addressed(a);
		}

		public int? Receive(byte a, byte b)
		{
			bool handled;
			if (a >= 0xA1 && a <= 0xCB && (a & 1) == 1)
			{
				int? special = Special(a, b, out handled);
				if (a == 0xC1)
					EnabledDeviceType = b;
				return special;
			}
			if (!AddressedGear(a))
				return null;
			if ((a & 1) == 0)
			{
				if (b != 255)
					Level = b == 0 ? (byte)0 : Math.Max(MinLevel, Math.Min(MaxLevel, b));
				return null;
			}
			int? answer = Command(b);
			if (b < 224)
				EnabledDeviceType = 255;
			return answer;
		}

		private int? Command(byte c)
		{
			if (c >= 16 && c <= 31) { if (Scenes[c - 16] != 255) Level = Scenes[c - 16]; return null; }
			if (c >= 64 && c <= 79) { Scenes[c - 64] = Dtr0; return null; }
			if (c >= 80 && c <= 95) { Scenes[c - 80] = 255; return null; }
			if (c >= 96 && c <= 111) { Groups |= (ushort)(1 << (c - 96)); return null; }
			if (c >= 112 && c <= 127) { Groups &= (ushort)~(1 << (c - 112)); return null; }
			if (c >= 176 && c <= 191) return Scenes[c - 176];
			switch (c)
			{
				case 0: Level = 0; return null;
				case 1: case 3: if (Level != 0) Level = (byte)Math.Min(MaxLevel, Level + 1); return null;
				case 2: case 4: if (Level != 0) Level = (byte)Math.Max(MinLevel, Level - 1); return null;
				case 5: Level = MaxLevel; return null;
				case 6: Level = MinLevel; return null;
				case 7: Level = Level <= MinLevel ? (byte)0 : (byte)(Level - 1); return null;
				case 8: Level = Level == 0 ? MinLevel : (byte)Math.Min(MaxLevel, Level + 1); return null;
				case 32: Level = 254; Groups = 0; for (int i = 0; i < 16; i++) Scenes[i] = 255; return null;
				case 33: Dtr0 = Level; return null;
				case 42: MaxLevel = Dtr0; return null;
				case 43: MinLevel = Math.Max(PhysicalMinLevel, Dtr0); return null;
				case 44: SystemFailureLevel = Dtr0; return null;
				case 45: PowerOnLevel = Dtr0; return null;
				case 46: FadeTime = (byte)(Dtr0 & 15); return null;
				case 47: FadeRate = (byte)Math.Max(1, Dtr0 & 15); return null;
				case 128: ShortAddress = Dtr0 == 255 ? (byte)255 : (byte)((Dtr0 >> 1) & 0x3F); return null;
				case 144: return (Level != 0 ? 0x04 : 0) | (ShortAddress == 255 ? 0x40 : 0);
				case 145: return 0xFF;
				case 146: return null;
				case 147: return Level != 0 ? 0xFF : (int?)null;
				case 148: return null;
				case 149: return null;
				case 150: return ShortAddress == 255 ? 0xFF : (int?)null;
				case 151: return 1;
				case 152: return Dtr0;
				case 153: return DeviceType;
				case 154: return PhysicalMinLevel;
				case 155: return null;
				case 156: return Dtr1;
				case 157: return Dtr2;
				case 160: return Level;
				case 161: return MaxLevel;
				case 162: return MinLevel;
				case 163: return PowerOnLevel;
				case 164: return SystemFailureLevel;
				case 165: return (FadeTime << 4) | FadeRate;
				case 192: return Groups & 0xFF;
				case 193: return Groups >> 8;
				case 194: return (int)(RandomAddress >> 16) & 0xFF;
				case 195: return (int)(RandomAddress >> 8) & 0xFF;
				case 196: return (int)RandomAddress & 0xFF;
				case 197: return ReadMemory();
			}
			// switching device (device type 7) extension
			if (c >= 240 && c <= 247 && EnabledDeviceType == DeviceType && DeviceType == 7)
				return c == 241 ? (Level != 0 ? 1 : 0) : c == 247 ? 0 : 0xFF;
			if (c == 255 && EnabledDeviceType == DeviceType)
				return 1;
			return null;
		}
	}

	/// <summary>
	/// An input device: a push button (plug and play type 1), a presence detector (type 2) or a
	/// brightness sensor (type 3). Its LED is set from DTR0 and queried.
	/// </summary>
	public class Coupler : DaliDevice
	{
		public readonly byte PlugAndPlayType;
		public readonly byte Channels;
		public bool Led;
		public Action<byte[]> Send;

		public Coupler(Random random, byte plugAndPlayType, byte channels, ulong gtin) : base(random, gtin)
		{
			PlugAndPlayType = plugAndPlayType;
			Channels = channels;
		}

		/// <summary>
		/// The coupler reports an event of one of its channels (a button press, a movement) as a
		/// 24-bit frame: its short address, the channel and the event code.
		/// </summary>
		public bool Raise(byte channel, byte eventCode)
		{
			if (ShortAddress == 255 || Send == null)
				return false;
			Send(new byte[] { (byte)(ShortAddress << 1), channel, eventCode });
			return true;
		}

		public int? Receive(byte a, byte b, byte c)
		{
			bool handled;
			if (b == 0xFF && a >= 0xA1 && a <= 0xC5 && (a & 1) == 1)
				return Special(a, c, out handled);
			if (!Addressed(a) || (a & 1) == 0)
				return null;
			if (b != 0xC0)
			{
				switch (b)
				{
					case 0xC6: return 0;
					case 0xC7: return PlugAndPlayType;
					case 0xC8: return 8;
					case 0xC9: return 0;
					case 0xC3: Led = Dtr0 != 0; return null;
					case 0xC4: return Led ? 1 : 0;
					case 0xD0: case 0xD1: return null;
				}
				return null;
			}
			switch (c)
			{
				case 0x27: case 0x28: return null;
				case 0x90: return 0;
				case 0x97: return 8;
				case 0x98: return 0;
				case 0x99: return PlugAndPlayType;
				case 0x9A: return Channels;
				case 0x9B: return 8;
				case 0x9E: return 0;
				case 0xC2: return (int)(RandomAddress >> 16) & 0xFF;
				case 0xC3: return (int)(RandomAddress >> 8) & 0xFF;
				case 0xC4: return (int)RandomAddress & 0xFF;
				case 0xC5: return ReadMemory();
			}
			return null;
		}
	}

	/// <summary>
	/// Checks the layout of an event-list image (as the compiler stand-in writes it) before the
	/// controller starts it; the text says what is wrong, empty when it is fine.
	/// </summary>
	public static class OelImageCheck
	{
		public static string Check(byte[] memory)
		{
			try
			{
				if (memory[0] != 'O' || memory[1] != 'E' || memory[2] != 'L' || memory[3] != '2')
					return "no event-list image";
				int p = 4;
				int lists = BitConverter.ToUInt16(memory, p); p += 2;
				int[] first = new int[lists], count = new int[lists];
				for (int i = 0; i < lists; i++) { first[i] = BitConverter.ToUInt16(memory, p); count[i] = BitConverter.ToUInt16(memory, p + 2); p += 4; }
				int steps = BitConverter.ToUInt16(memory, p); p += 2;
				for (int i = 0; i < lists; i++)
					if (first[i] + count[i] > steps) return "event list " + i + " outside the steps";
				for (int i = 0; i < steps; i++) { int args = memory[p + 1]; p += 2 + args * 6; }
				int ballasts = memory[p++]; p += ballasts * 10;
				int couplers = memory[p++];
				for (int i = 0; i < couplers; i++) { if (BitConverter.ToUInt16(memory, p + 2) >= lists) return "coupler " + i + " without event list"; p += 4; }
				int jumps = memory[p++]; p += jumps * 2;
				int udp = memory[p++];
				return memory[p] == 0xFF ? "" : "no end mark";
			}
			catch (IndexOutOfRangeException)
			{
				return "image too long";
			}
		}
	}
}
