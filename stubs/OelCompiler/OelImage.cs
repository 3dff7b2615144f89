/*
 * Stand-in for the image part of the event-list compiler (outside code, not shipped): the
 * containers OelData.ToBinary writes, in this order, into the image the controller loads.
 *   event lists : "OEL2", u16 count, per list u16 first step, u16 step count
 *   steps       : u16 count, per step u8 opcode, u8 argument count, per argument u8 kind, i8 element, i32 value
 *   ballasts    : u8 count, per gear port, short address, groups 0-7, 8-15, min, max, power on,
 *                 system failure level, fade time, fade rate
 *   couplers    : u8 count, per coupler port, short address, u16 event list
 *   jump lists  : u8 count, per entry u16 event list
 *   UDP messages: u8 count (always 0)
 * OelData adds one 0xFF end byte. All numbers are little endian.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DaliControlGear;
using DaliInputDevice;
using OEL2;

namespace Bralatix
{
	public class Oel_EventListContainer
	{
		private readonly List<string> names = new List<string>();
		private readonly List<List<OelStep>> lists = new List<List<OelStep>>();
		private List<OelStep> program = new List<OelStep>();
		private readonly List<int> firstStep = new List<int>();

		public int Count { get { return names.Count; } }

		public void Clear()
		{
			names.Clear();
			lists.Clear();
			program = new List<OelStep>();
			firstStep.Clear();
		}

		public void AddEventList(string name, List<OelStep> steps)
		{
			names.Add(name);
			lists.Add(steps);
		}

		public void SetProgram(List<OelStep> steps)
		{
			program = steps;
		}

		public void MakeReady()
		{
			firstStep.Clear();
			foreach (List<OelStep> list in lists)
			{
				firstStep.Add(list.Count > 0 ? program.IndexOf(list[0]) : program.Count);
			}
		}

		public void WriteToMemoryStream(MemoryStream stream)
		{
			BinaryWriter w = new BinaryWriter(stream);
			w.Write(Encoding.ASCII.GetBytes("OEL2"));
			w.Write((ushort)names.Count);
			for (int i = 0; i < names.Count; i++)
			{
				w.Write((ushort)firstStep[i]);
				w.Write((ushort)lists[i].Count);
			}
			w.Flush();
		}

		public void WriteStepsToMemoryStream(MemoryStream stream)
		{
			BinaryWriter w = new BinaryWriter(stream);
			w.Write((ushort)program.Count);
			foreach (OelStep step in program)
			{
				w.Write(step.Opcode);
				w.Write((byte)step.Args.Count);
				foreach (OelArg arg in step.Args)
				{
					w.Write((byte)arg.Kind);
					w.Write(arg.Element);
					w.Write(arg.Value);
				}
			}
			w.Flush();
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < names.Count; i++)
				sb.AppendFormat("EventList {0} {1}: {2} steps\r\n", i, names[i], lists[i].Count);
			return sb.ToString();
		}
	}

	public class Oel_BallastContainer
	{
		private readonly List<ControlGearConfig102> gears = new List<ControlGearConfig102>();

		public void Clear()
		{
			gears.Clear();
		}

		public void MakeReady(ControlGearConfigContainer container)
		{
			if (container.container == null)
				return;
			foreach (Common.Element element in container.container)
			{
				ControlGearConfig102 gear = element as ControlGearConfig102;
				if (gear != null)
					gears.Add(gear);
			}
		}

		public void WriteToMemoryStream(MemoryStream stream)
		{
			stream.WriteByte((byte)gears.Count);
			foreach (ControlGearConfig102 g in gears)
			{
				byte[] data = { g.port.Wert, g.shortAddress.Wert, g.group0_7.Wert, g.group8_15.Wert, g.levelMin.Wert,
					g.levelMax.Wert, g.levelPowerOn.Wert, g.levelSysFailure.Wert, g.fadeTime.Wert, g.fadeRate.Wert };
				stream.Write(data, 0, data.Length);
			}
		}

		public override string ToString()
		{
			return string.Format("Ballasts: {0}\r\n", gears.Count);
		}
	}

	public class Oel_Coupler
	{
		public ushort eventListId;
		public byte port;
		public byte shortAddress;
	}

	public class Oel_CouplerContainer
	{
		private readonly List<Oel_Coupler> couplers = new List<Oel_Coupler>();

		public void Clear()
		{
			couplers.Clear();
		}

		public void AddCoupler(Oel_Coupler coupler)
		{
			couplers.Add(coupler);
		}

		/// <summary>
		/// Every coupler that starts an event list gets an entry in the jump list; an event list the
		/// program does not hold is an error.
		/// </summary>
		public void MakeReady(Oel_JumpListContainer jumpLists, InputDeviceChannelConfigContainer channels, Oel_EventListContainer eventLists)
		{
			jumpLists.Clear();
			foreach (Oel_Coupler coupler in couplers)
			{
				if (coupler.eventListId >= eventLists.Count)
					throw new InvalidOperationException(string.Format("Coupler {0}/{1}: event list {2} does not exist",
						coupler.port, coupler.shortAddress, coupler.eventListId));
				jumpLists.Add(coupler.eventListId);
			}
		}

		public void WriteToMemoryStream(MemoryStream stream)
		{
			BinaryWriter w = new BinaryWriter(stream);
			w.Write((byte)couplers.Count);
			foreach (Oel_Coupler c in couplers)
			{
				w.Write(c.port);
				w.Write(c.shortAddress);
				w.Write(c.eventListId);
			}
			w.Flush();
		}

		public override string ToString()
		{
			return string.Format("Couplers: {0}\r\n", couplers.Count);
		}
	}

	public class Oel_JumpListContainer
	{
		private readonly List<ushort> entries = new List<ushort>();

		public void Clear()
		{
			entries.Clear();
		}

		public void Add(ushort eventListId)
		{
			if (!entries.Contains(eventListId))
				entries.Add(eventListId);
		}

		public void MakeReady()
		{
			entries.Sort();
		}

		public void WriteToMemoryStream(MemoryStream stream)
		{
			BinaryWriter w = new BinaryWriter(stream);
			w.Write((byte)entries.Count);
			foreach (ushort id in entries)
				w.Write(id);
			w.Flush();
		}

		public override string ToString()
		{
			return string.Format("Jump lists: {0}\r\n", entries.Count);
		}
	}

	public class Oel_UdpMesageContainer
	{
		public void Clear()
		{
		}

		public void WriteToMemoryStream(MemoryStream stream)
		{
			stream.WriteByte(0);
		}

		public override string ToString()
		{
			return "";
		}
	}
}
