/*
 * Owns the ports of one unit and fans calls out to them: adapter assignment, going online or
 * offline, broadcasting events and sequences, and routing answers back by the port number they
 * carry. Going online resets every port and then runs a status scan that sends one query at a
 * time, with each answer triggering the next.
 */
using System;

using Common;

using DaliCommunication;
using DaliCommunication.Adapter;

namespace DaliCommunication 
{
	public class DaliPortContainer : Element
	{
		public DaliUnit_Base daliUnit;

		/// <summary>
		/// Steps of the status scan; Nothing is only the initial value.
		/// </summary>
		enum TypeStateScan {Nothing, Power, Supply, Serial, Gtin, Version, Feature, Spy};

		private TypeStateScan stateScan = TypeStateScan.Nothing;
		/// <summary>
		/// Port index the scan is currently querying.
		/// </summary>
		private byte stateScanPort = 0;


		public DaliPortContainer()
		{
			xmlName = "DaliPortContainer";
			name = "Ports";
		}

		public DaliPortContainer(byte portSize)
		{
			xmlName = "DaliPortContainer";
			name = "Ports";
			for (byte i = 0; i < portSize; i++)
			{
				DaliPort actualPort = new DaliPort(i, this);
				this.Add(actualPort, TypeMessageFilter.All);
			}
		}

		/// <summary>
		/// Creates ports 0 to portSize - 1, each with a back reference to this container; daliUnit
		/// lets the ports hand created items to the unit.
		/// </summary>
		public DaliPortContainer(byte portSize, DaliUnit_Base daliUnit)
		{
			xmlName = "DaliPortContainer";
			name = "Ports";
			this.daliUnit = daliUnit;
			for (byte i = 0; i < portSize; i++)
			{
				DaliPort actualPort = new DaliPort(i, this);
				this.Add(actualPort, TypeMessageFilter.All);
			}
		}

		public override string ToString()
		{
			if (container == null)
			{
				return "DALI-Port size: 0";
			}
			else
			{
				return "DALI-Port size: " + container.Count.ToString();
			}
		}

		/// <summary>
		/// All ports share one adapter; this must run before GoOnline, which sends through it.
		/// </summary>
		public void SetAdapter(Adapter_Base adapter)
		{
			foreach (DaliPort actualPort in container)
			{
				actualPort.adapter = adapter;
			}
		}

		public void GoOnline()
		{
			foreach (DaliPort actualPort in container)
			{
				actualPort.GoOnline();
			}
			ScanSendNext(true);
		}

		/// <summary>
		/// Answer callback for scan queries: the port itself processes the answer, and this only
		/// sends the next query.
		/// </summary>
		public void ScanReceiveDaliEventHandler(DaliEvent daliEvent, object parData)
		{
			ScanSendNext(false);
		}

		/// <summary>
		/// State machine driven by answers: port 0 is asked for power, supply, serial, GTIN,
		/// version, feature and spy state, every other port only for power and supply. With two
		/// ports the order is port 0 Power to Spy, then port 1 Power and Supply, after which
		/// stateScanPort is 2 and the scan stops. A start value of true restarts from port 0.
		/// </summary>
		private void ScanSendNext(bool start)
		{
			DaliEvent daliEvent = null;

			if (start == true)
			{
				stateScan = TypeStateScan.Power;
				stateScanPort = 0;
			}

			if (stateScanPort < this.Count)
			{
				switch (stateScan)
				{
					case TypeStateScan.Power:
						daliEvent = new DaliEvent(TypeDaliEventType.QueryPower);
						daliEvent.FlagPort = stateScanPort;
						stateScan = TypeStateScan.Supply;
						break;
					case TypeStateScan.Supply:
						daliEvent = new DaliEvent(TypeDaliEventType.QuerySupply);
						daliEvent.FlagPort = stateScanPort;
						if (stateScanPort > 0)
						{
							stateScan = TypeStateScan.Power;
							stateScanPort ++;
						}
						else
						{
							stateScan = TypeStateScan.Serial;
						}
						break;
					case TypeStateScan.Serial:
						daliEvent = new DaliEvent(TypeDaliEventType.QuerySerial);
						stateScan = TypeStateScan.Gtin;
						break;
					case TypeStateScan.Gtin:
						daliEvent = new DaliEvent(TypeDaliEventType.QueryGtin);
						stateScan = TypeStateScan.Version;
						break;
					case TypeStateScan.Version:
						daliEvent = new DaliEvent(TypeDaliEventType.QueryVersion);
						stateScan = TypeStateScan.Feature;
						break;
					case TypeStateScan.Feature:
						daliEvent = new DaliEvent(TypeDaliEventType.QueryFeature);
						stateScan = TypeStateScan.Spy;
						break;
					case TypeStateScan.Spy:
						daliEvent = new DaliEvent(TypeDaliEventType.QuerySpy);
						stateScan = TypeStateScan.Power;
						stateScanPort++;
						break;
				}
				// The query goes to the port named by FlagPort; only the power and supply queries
				// set it here.
				DaliPort daliPort = (DaliPort)container[daliEvent.FlagPort];
				if (daliPort != null)
				{
					daliPort.SendDaliEvent(daliEvent, new ReceiveDaliEventHandler(ScanReceiveDaliEventHandler));
				}
			}
		}

		public void GoOffline()
		{
			foreach (DaliPort actualPort in container)
			{
				actualPort.GoOffline();
			}
		}

		/// <summary>
		/// Broadcasts to every port, checking only port 0's adapter; later ports get copies because
		/// each port writes its own event number into the event it queues.
		/// </summary>
		public bool SendDaliEvent(DaliEvent daliEvent, ReceiveDaliEventHandler dlgAnswer)
		{
			if (container.Count == 0) return false;
			else
			{
				DaliPort actualPort = (DaliPort)container[0];
				if ((actualPort.adapter == null) || (actualPort.adapter.isOnline.Wert == false)) return false;

				actualPort.SendDaliEvent(daliEvent, dlgAnswer);

				for (int i = 1; i < container.Count; i++)
				{
					DaliEvent daliEventCopy = daliEvent.MakeCopy();
					actualPort = (DaliPort)container[i];
					actualPort.SendDaliEvent(daliEventCopy, dlgAnswer);
				}
				return true;
			}
		}

		/// <summary>
		/// Routes an adapter answer to the port in FlagPort; events for ports beyond the container
		/// are ignored.
		/// </summary>
		public void SetReceivedDaliEvent(DaliEvent daliEvent)
		{
			if ((daliEvent != null) && (container != null) && (daliEvent.FlagPort < container.Count))
			{
				DaliPort daliPort = (DaliPort)container[daliEvent.FlagPort];
				daliPort.SetReceiveDaliEvent(daliEvent);
			}
		}

		/// <summary>
		/// True only when no port has a queued sequence.
		/// </summary>
		public bool CheckSequenceBuffeEmpty()
		{
			foreach (DaliPort actualPort in container)
			{
				if (actualPort.CheckSequenceBuffeEmpty() == false) return false;
			}
			return true;
		}

		/// <summary>
		/// Sends to every port, giving ports after the first a copy because each port writes its
		/// own number into the sequence; returns the port count whether or not each port accepted.
		/// </summary>
		public byte SendDaliSequence(DaliSequence daliSequence)
		{
			if ((container != null) && (container.Count > 0))
			{
				DaliPort actualPort = (DaliPort)container[0];
				actualPort.SendSequence(daliSequence);

				for (int i = 1; i < container.Count; i++)
				{
					DaliSequence daliSequenceCopy = daliSequence.MakeCopy();

					actualPort = (DaliPort)container[i];
					actualPort.SendSequence(daliSequenceCopy);
				}
			}
			return (byte)container.Count;
		}

		/// <summary>
		/// Bit i of portMask selects port i, so mask 5 (binary 101) sends to ports 0 and 2. The
		/// original goes out until one port accepts it, later ports get copies, and the return
		/// value counts the ports that accepted.
		/// </summary>
		public byte SendDaliSequence(DaliSequence daliSequence, uint portMask)
		{
			byte actualSequence = 0;
			for (byte i = 0; i < container.Count; i++)
			{
				if ((portMask & (uint)(1 << i)) != 0)
				{
					DaliPort actualPort = (DaliPort)container[i];
					if (actualSequence == 0)
					{
						if (actualPort.SendSequence(daliSequence) == true) actualSequence++;
					}
					else
					{
						DaliSequence daliSequenceCopy = daliSequence.MakeCopy();
						actualPort = (DaliPort)container[i];
						if (actualPort.SendSequence(daliSequenceCopy) == true) actualSequence++;
					}
				}
			}
			return actualSequence;
		}

		/// <summary>
		/// Routes a sequence step to the port in its port field; steps for ports beyond the
		/// container are ignored.
		/// </summary>
		public void SetReceivedDaliSequenceStep(DaliSequenceStep daliSequenceStep)
		{
			if ((daliSequenceStep != null) && (container != null) && (daliSequenceStep.port < container.Count))
			{
				DaliPort daliPort = (DaliPort)container[daliSequenceStep.port];
				daliPort.SetReceiveDaliSequenceStep(daliSequenceStep);
			}
		}
	}
}
