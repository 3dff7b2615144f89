/*
 * Drives one port of the bus interface, where single events and multi-step sequences each wait in
 * their own queue and only one of each is in flight at a time. Callers enqueue through
 * SendDaliEvent or SendSequence, which number the item and start it if the port is idle. The
 * adapter's answers come back through SetReceiveDaliEvent and SetReceiveDaliSequenceStep, which
 * finish the current item and start the next. A threading timer aborts and restarts a sequence
 * that gets no answer, and the synchronous variants block on static wait queues shared by every
 * port. Received events also update the port's voltage and supply state or become items for the
 * unit.
 */
using System;
using System.Collections;
using System.Threading;

using Common;
using DaliCommunication;
using DaliCommunication.Adapter;

namespace DaliCommunication
{
	public class DaliPort : Element
	{

		#region DataItemDiscriptorList
		/// <summary>
		/// Descriptor list shared by every port instance, built once by InitClass.
		/// </summary>
		private static DataItemDiscriptorList dataItemList = null;

		/// <summary>
		/// Lazy: a second call leaves the existing list untouched.
		/// </summary>
		public static void InitClass()
		{
			if (dataItemList == null)
			{
				dataItemList = new DataItemDiscriptorList();
				dataItemList.list.Add(new DataItemDiscriptor("port"));
				dataItemList.list.Add(new DataItemDiscriptor("daliVoltage"));
				dataItemList.list.Add(new DataItemDiscriptor("daliSupply"));
			}
		}
		#endregion

		public event ReceiveDaliItemEventHandler OnReceiveDaliItem;

		public ValidBool daliVoltage;
		public ValidDaliEventType daliSupply;
		public byte port;
		public Adapter_Base adapter = null;
		/// <summary>
		/// Back reference to the owning container, used to reach the unit's item container; it is
		/// null for ports built with the parameterless constructor.
		/// </summary>
		private DaliPortContainer daliPortContainer = null;

		/// <summary>
		/// Last number handed out by GetDaliEventNr; an answer is matched to the in-flight event by
		/// this number.
		/// </summary>
		private byte daliEventNr = 0;
		/// <summary>
		/// Event sent to the adapter and not yet answered; while it is non-null StartEvent sends
		/// nothing, so each port has at most one event in flight.
		/// </summary>
		private DaliEventBufferItem actualBufferItem;

		private byte sequenceNr = 0;
		/// <summary>
		/// Sequence currently being transferred; null when the port is idle, which lets
		/// StartSequence take the next one from sequenceQueue.
		/// </summary>
		private DaliSequence actualDaliSequence = null;

		private Queue sequenceQueue = new Queue();
		private object sequenceQueueLocker = new object();

		/// <summary>
		/// Static, so every port delivers synchronous sequence results into the same queue under
		/// the same lock, and ClearQueue on any port empties it.
		/// </summary>
		public static Queue sequenceWaitQueue = new Queue();
		public static object sequenceWaitQueueLocker = new object();

		private Queue eventQueue = new Queue();
		private object eventQueueLocker = new object();

		/// <summary>
		/// Static counterpart for single events, filled by DlgEventEnd and read by
		/// SendDaliEventSync.
		/// </summary>
		public static Queue eventWaitQueue = new Queue();
		public static object eventWaitQueueLocker = new object();

		/// <summary>
		/// Index of the next step of actualDaliSequence to send; reset to 0 on every start or
		/// restart.
		/// </summary>
		public byte sendPos = 0;
		private System.Threading.Timer sequenceTimeOutTimer = null;
		/// <summary>
		/// Timer ticks since the last received sequence step; SequenceTimeOut restarts the sequence
		/// once this passes 30.
		/// </summary>
		private byte sequenceTimeOutCount = 0;
		/// <summary>
		/// Restarts already done for the current sequence; after 3 the sequence ends with
		/// UnknownError.
		/// </summary>
		private byte sequenceTimeOutRepeat = 0;

		/// <summary>
		/// Updated by SendSequenceSync from the elapsed DateTime ticks of each call.
		/// </summary>
		public double maxTimeSendSequenceSync = 0;

		private DaliItemGenerator daliItemGenerator = new DaliItemGenerator();

		/// <summary>
		/// Shared setup for both constructors: makes sure the static descriptor list exists, then
		/// binds the voltage and supply values to their descriptors with the defaults off and
		/// SupplyOff.
		/// </summary>
		public void Construktor()
		{
			if (dataItemList == null)
			{
				InitClass();
			}

			xmlName = "DaliPort"; // immer der Name der Klasse !!!
			name = "Port";

			daliVoltage = new ValidBool(dataItemList.GetDataItemByName("daliVoltage"), this);
			daliVoltage.Wert = false;
			daliSupply = new ValidDaliEventType(dataItemList.GetDataItemByName("daliSupply"), this);
			daliSupply.Wert = TypeDaliEventType.SupplyOff;
		}

		public DaliPort()
		{
			Construktor();
		}

		/// <summary>
		/// port is this port's index in the container and is written into every step sent to the
		/// adapter.
		/// </summary>
		public DaliPort(byte port, DaliPortContainer daliPortContainer)
		{
			Construktor();
			this.port = port;
			this.daliPortContainer = daliPortContainer;
		}

		/// <summary>
		/// Adds this class's three descriptors only for depths 1 to deepMax, so depth 0 contributes
		/// just the base class entries.
		/// </summary>
		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			if ((deep <= deepMax) && (deep > 0))
			{
				list.AddList(dataItemList);
			}
			base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
		}

		/// <summary>
		/// Unknown descriptor names fall through to the base class.
		/// </summary>
		public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
		{
			switch (discriptor.Name)
			{
				case "port":
					return new StringObject(port.ToString());
				case "daliVoltage":
						if (daliVoltage.Wert) return new StringObject("On");
					else return new StringObject("Off");
				case "daliSupply":
					return daliSupply.ToStringObject();
			}
			return base.GetDataItemStringObject(discriptor);
		}


		public override string ToString()
		{
			return "Port: " + port.ToString();
		}


		/// <summary>
		/// Besides this port's own queues it empties the static wait queues, so a synchronous call
		/// waiting on another port loses any result already queued there.
		/// </summary>
		public void ClearQueue()
		{
			if (sequenceQueue != null) sequenceQueue.Clear();
			if (eventQueue != null) eventQueue.Clear();

			if (DaliPort.sequenceWaitQueue != null) DaliPort.sequenceWaitQueue.Clear();
			if (DaliPort.eventWaitQueue != null) DaliPort.eventWaitQueue.Clear();
		}

		/// <summary>
		/// Drops everything queued and tells the adapter to abort; the adapter must already be set,
		/// since AbortSequence uses it without a null check.
		/// </summary>
		public void GoOnline()
		{
			ClearQueue();
			AbortSequence();
		}

		/// <summary>
		/// Marks the port as having no voltage and no supply until new events arrive.
		/// </summary>
		public void GoOffline()
		{
			daliVoltage.ValidWert = false;
			daliSupply.ValidWert = TypeDaliEventType.SupplyOff;
		}


		/// <summary>
		/// Wraps from 255 to 1 and never returns 0: after 255 the increment gives 0, which is
		/// replaced by 1.
		/// </summary>
		public byte GetDaliEventNr()
		{
			daliEventNr++;
			if (daliEventNr == 0) daliEventNr = 1;
			return daliEventNr;
		}

		/// <summary>
		/// Numbering and enqueueing happen under one lock, so numbers follow queue order.
		/// </summary>
		private void AddEvent(DaliEvent daliEvent, ReceiveDaliEventHandler dlgAnswer, object dlgData)
		{
			lock (eventQueueLocker)
			{
				daliEvent.nr = GetDaliEventNr();
				// hier eine BufferItem auf dem event-Buffer ablegen
				DaliEventBufferItem bufferItem = new DaliEventBufferItem(daliEvent, dlgAnswer, dlgData);
				eventQueue.Enqueue(bufferItem);
			}
		}

		public void FreeBuffer()
		{
			actualBufferItem = null;
		}

		/// <summary>
		/// Sends the next queued event only if none is in flight; if the adapter is offline, the
		/// dequeued item is discarded rather than put back.
		/// </summary>
		private void StartEvent()
		{
			DaliEventBufferItem bufferItem = null;
			if (actualBufferItem == null)
			{
				// hier aus dem event-Buffer eine BufferItem entnehmen
				lock (eventQueueLocker)
				{
					if (eventQueue.Count > 0)
					{
						bufferItem = (DaliEventBufferItem)eventQueue.Dequeue();
					}
				}

				if (bufferItem != null)
				{
					if ((adapter != null) && adapter.isOnline.Wert)
					{
						actualBufferItem = bufferItem;
						adapter.SendDaliEvent(bufferItem.daliEvent);
					}
				}
			}
		}

		/// <summary>
		/// True means the event was queued, not that it was answered; the answer reaches dlgAnswer
		/// later through SetReceiveDaliEvent.
		/// </summary>
		public bool SendDaliEvent(DaliEvent daliEvent, ReceiveDaliEventHandler dlgAnswer)
		{
			if ((daliEvent != null) && (adapter != null) && (adapter.isOnline.Wert))
			{
				AddEvent(daliEvent, dlgAnswer, null);
				StartEvent();
				return true;
			}
			else
			{
				return false;
			}
		}

		public bool SendDaliEvent(DaliEvent daliEvent, ReceiveDaliEventHandler dlgAnswer, object dlgData)
		{
			if ((daliEvent != null) && (adapter != null) && (adapter.isOnline.Wert))
			{
				AddEvent(daliEvent, dlgAnswer, dlgData);
				StartEvent();
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Sends with DlgEventEnd as the handler and waits once, at most 1000 ms, for it to deliver
		/// the answer; if the answer arrives in time, dlgAnswer runs on this thread with null data.
		/// Returns true whenever the event was accepted, even after a timeout.
		/// </summary>
		public bool SendDaliEventSync(DaliEvent daliEvent, ReceiveDaliEventHandler dlgAnswer)
		{
			if ((daliEvent != null) && (adapter != null) && (adapter.isOnline.Wert))
			{
				ReceiveDaliEventHandler dlgSave = dlgAnswer;
				DaliPort.eventWaitQueue.Clear();
				this.SendDaliEvent(daliEvent, new ReceiveDaliEventHandler(this.DlgEventEnd));

				DaliEvent daliEventReturn = null;
				lock (DaliPort.eventWaitQueueLocker)
				{
					while (DaliPort.eventWaitQueue.Count == 0)
					{
						// Either outcome leaves the loop; a timeout simply leaves the wait queue
						// empty.
						if (Monitor.Wait(DaliPort.eventWaitQueueLocker, 1000) == true) break;
						break;
					}

					if (DaliPort.eventWaitQueue.Count > 0)
					{
						daliEventReturn = (DaliEvent)DaliPort.eventWaitQueue.Dequeue();
					}
					if (daliEventReturn != null)
					{
						dlgSave(daliEventReturn, null);
					}
				}
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// First finishes the in-flight event if the numbers match, calling its handler and
		/// starting the next queued event; then applies the event to the port state whether or not
		/// it matched.
		/// </summary>
		public void SetReceiveDaliEvent(DaliEvent daliEvent)
		{
			if ((actualBufferItem != null) && (actualBufferItem.daliEvent.nr == daliEvent.nr))
			{
				// hier den Empfang nach oben melden
				if (actualBufferItem.dlgAnswer != null)
				{
					actualBufferItem.dlgAnswer.Invoke(daliEvent, actualBufferItem.dlgData);
				}
				actualBufferItem = null;
				// hier die Sendung des naechsten Events anstossen
				StartEvent();
			}

			if (daliEvent != null)
			{
				// Logik des Ports
				switch (daliEvent.type)
				{
					case TypeDaliEventType.PowerOff:
						daliVoltage.ValidWert = false;
						break;
					case TypeDaliEventType.PowerOn:
						daliVoltage.ValidWert = true;
						break;
					case TypeDaliEventType.SupplyOff:
					case TypeDaliEventType.SupplyOn:
					case TypeDaliEventType.SupplyOnHigh:
					case TypeDaliEventType.SupplyOnLow:
					case TypeDaliEventType.SupplyGoOn:
					case TypeDaliEventType.SupplyShortCircuit:
					case TypeDaliEventType.OverVoltage:
						daliSupply.ValidWert = daliEvent.type;
						break;
						// alle Typen, die direkt an die Unit-Eigenschaften weitergereicht werden
					case TypeDaliEventType.Version:
					case TypeDaliEventType.SpyOn:
					case TypeDaliEventType.SpyOff:
					case TypeDaliEventType.SpyOnlySignal :
					case TypeDaliEventType.Serial:
					case TypeDaliEventType.Feature:
					case TypeDaliEventType.Gtin:
						if ((adapter != null) && (adapter.daliUnit != null)) adapter.daliUnit.daliUnitProperties.SetReceiveDaliEvent(daliEvent);
						// These types stop here, so no DaliItem is made for them.
						return;
				}

				// Daliitems erzeugen
				DaliItem daliItem = daliItemGenerator.MakeDaliItem(daliEvent);
				if (daliItem != null)
				{
					if ((daliPortContainer != null) && (daliPortContainer.daliUnit != null) && (daliPortContainer.daliUnit.daliItemContainer != null))
					{
						daliPortContainer.daliUnit.daliItemContainer.AddDaliItem(daliItem);
					}
					// Timing log only for events flagged with port 0.
					if (daliEvent.FlagPort == 0) TimeTest.LocTime("Receive Dali Event " + daliItem.cmdAdressValue.ToString());
					if (OnReceiveDaliItem != null) OnReceiveDaliItem(daliItem);
				}
			}

		}

		/// <summary>
		/// Looks only at the waiting queue; a sequence still being transferred does not make this
		/// false.
		/// </summary>
		public bool CheckSequenceBuffeEmpty()
		{
			if (sequenceQueue.Count == 0) return true;
			else return false;
		}

		public byte GetSequenceNr()
		{
			sequenceNr++;
			if (sequenceNr == 0) sequenceNr = 1;
			return sequenceNr;
		}

		/// <summary>
		/// Rejects an empty sequence or an offline adapter with false; otherwise the sequence gets
		/// its number and starts at once if the port is idle.
		/// </summary>
		public bool SendSequence(DaliSequence sequence)
		{
			if ((adapter != null) && (adapter.isOnline.Wert) && (sequence.Count != 0))
			{
				AddSequence(sequence);
				StartSequence();
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Redirects the sequence's result handler to DlgSequenceEnd, sends the sequence and blocks
		/// until that handler queues a result or MaxTime ms pass; the caller's original handler is
		/// then called on this thread. The sequence keeps DlgSequenceEnd as its handler afterward.
		/// </summary>
		public TypeSequenceResult SendSequenceSync(DaliSequence sequence)
		{
			TypeSequenceResult returnResult = TypeSequenceResult.UnknownError;
			DaliSequenceData returnSequenceData = null;
			int MaxTime = 0;
			lock (DaliPort.sequenceWaitQueueLocker)
			{
				DaliSequenceResultEventHandler dlgSave = sequence.dlgResult;
				sequence.dlgResult = new DaliSequenceResultEventHandler(this.DlgSequenceEnd);
				sequenceWaitQueue.Clear();
				// Timeout erhoehen, wg. secuencen mit 49 Daten-Events
				MaxTime = (int)(Math.Round((double)sequence.Count * 51.0d * 5.0d * 1.1d  * 10.0d));

				// MaxTime grows linearly with the step count: 2 steps give 2 × 51 × 5 × 1.1 × 10 =
				// 5610 ms.
				DateTime startTime = DateTime.Now;
				long startTicks = startTime.Ticks;
				SendSequence(sequence);
				while (sequenceWaitQueue.Count == 0)
				{
					// A pulse ends the wait; a timeout yields a NoBusAccess result with no
					// sequence, which also happens when SendSequence refused the sequence.
					if (Monitor.Wait(DaliPort.sequenceWaitQueueLocker, MaxTime) == true) break;
					returnSequenceData = new DaliSequenceData();
					returnSequenceData.port = port;
					returnSequenceData.result = TypeSequenceResult.NoBusAccess;
					returnSequenceData.daliSequence = null;
					break;
				}

				if (DaliPort.sequenceWaitQueue.Count > 0)
				{
					returnSequenceData = (DaliSequenceData)DaliPort.sequenceWaitQueue.Dequeue();
				}
				long stopTicks = DateTime.Now.Ticks;
				long deltaTicks = (stopTicks-startTicks);
				if (((double)deltaTicks/(double)sequence.Count) > maxTimeSendSequenceSync)  maxTimeSendSequenceSync = deltaTicks;
				
				if (returnSequenceData != null)
				{
					returnResult = returnSequenceData.result;
					if (dlgSave != null)
					{
						dlgSave.Invoke(returnSequenceData.port, returnSequenceData.result, returnSequenceData.daliSequence);
					}
				}
			}
			return returnResult;
		}

		/// <summary>
		/// Runs on whichever thread finishes the sequence; it queues the result and wakes the
		/// waiting SendSequenceSync.
		/// </summary>
		private void DlgSequenceEnd(byte port, TypeSequenceResult result, DaliSequence daliSequence)
		{
			lock (DaliPort.sequenceWaitQueueLocker)
			{
				DaliSequenceData data = new DaliSequenceData();
				data.port = port;
				data.result = result;
				data.daliSequence = daliSequence;
				sequenceWaitQueue.Enqueue(data);
				Monitor.PulseAll(DaliPort.sequenceWaitQueueLocker);
			}
		}
		/// <summary>
		/// Same hand-off for SendDaliEventSync.
		/// </summary>
		private void DlgEventEnd(DaliEvent daliEvent, object parData)
		{
			lock (DaliPort.eventWaitQueueLocker)
			{
				eventWaitQueue.Enqueue(daliEvent);
				Monitor.PulseAll(DaliPort.eventWaitQueueLocker);
			}
		}


		/// <summary>
		/// The number is assigned under the queue lock, and the adapter echoes it back in Finish
		/// steps.
		/// </summary>
		private void AddSequence(DaliSequence sequence)
		{
			lock (sequenceQueueLocker)
			{
				sequence.Nr = GetSequenceNr();
				sequenceQueue.Enqueue(sequence);
			}
		}

		/// <summary>
		/// Starts the next queued sequence only when none is active: resets the send position and
		/// timeout counters and sends a Start step carrying the number and priority. The 80 ms
		/// timer is created once per port and keeps ticking; SequenceTimeOut ignores ticks while
		/// idle.
		/// </summary>
		private void StartSequence()
		{
			if (actualDaliSequence == null)
			{
				lock (sequenceQueueLocker)
				{
					if (sequenceQueue.Count > 0)
					{
						actualDaliSequence = (DaliSequence)sequenceQueue.Dequeue();
					}
				}

				if (actualDaliSequence != null)
				{
					sendPos = 0;
					if (sequenceTimeOutTimer == null) this.sequenceTimeOutTimer = new System.Threading.Timer(new TimerCallback(SequenceTimeOut), null, 80, 80);
					sequenceTimeOutCount = 0;
					sequenceTimeOutRepeat = 0;
					DaliSequenceStep step = new DaliSequenceStep(port, TypeDaliSequenceStepType.Start, actualDaliSequence.Nr,(byte)actualDaliSequence.Priority);
					adapter.SendDaliSequenceStep(step);
				}
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread every 80 ms. After more than 30 ticks without a received
		/// step, about 2.5 s, the sequence is aborted and restarted from step 0 with the same
		/// number; the fourth such timeout ends it with UnknownError. The next queued sequence is
		/// not started here.
		/// </summary>
		public void SequenceTimeOut(Object state)
		{
			if (actualDaliSequence != null)
			{
				sequenceTimeOutCount++;
				if (sequenceTimeOutCount > 30)
				{
					if (sequenceTimeOutRepeat < 3)
					{ // 3 mal einen Retry
						DaliSequenceStep step = null;
						step = new DaliSequenceStep(port, TypeDaliSequenceStepType.Abort, (byte)0);
						adapter.SendDaliSequenceStep(step);

						if (actualDaliSequence != null)
						{
							sendPos = 0;
							sequenceTimeOutCount = 0;
							sequenceTimeOutRepeat++;
							step = new DaliSequenceStep(port, TypeDaliSequenceStepType.Start, actualDaliSequence.Nr, (byte)actualDaliSequence.Priority);
							adapter.SendDaliSequenceStep(step);
						}
					}
					else
					{ // fertig, zurueckliefern mit UnknownError
						if (actualDaliSequence != null)
						{
							if (actualDaliSequence.dlgResult != null)
							{
								actualDaliSequence.dlgResult.Invoke(port, TypeSequenceResult.UnknownError, actualDaliSequence);
							}
							actualDaliSequence = null;
						}
					}
				}
			}
		}

		/// <summary>
		/// Handshake for the current sequence: Start_Ok and each Data_Ack release the next step,
		/// and after the last step a Finish is sent. With two steps, Start_Ok sends step 0,
		/// Data_Ack sends step 1, and the next Data_Ack sends Finish. Any received step resets the
		/// timeout count, even one arriving while no sequence is active.
		/// </summary>
		public void SetReceiveDaliSequenceStep(DaliSequenceStep daliSequenceStep)
		{
			sequenceTimeOutCount = 0;
			if (actualDaliSequence != null)
			{
				switch(daliSequenceStep.type)
				{
					// Start refused: reported as Blocked, and the next queued sequence is started.
					case TypeDaliSequenceStepType.Start_Cancel:
						if (actualDaliSequence.dlgResult != null)
						{
							actualDaliSequence.dlgResult.Invoke(port, TypeSequenceResult.Blocked, actualDaliSequence);
						}
						actualDaliSequence = null;
						StartSequence();
						break;
					case TypeDaliSequenceStepType.Start_Ok:
					case TypeDaliSequenceStepType.Data_Ack:
						if (sendPos < actualDaliSequence.Count)
						{
							DaliSequenceStep step = actualDaliSequence.GetDaliSequenceStep(sendPos);
							step.port = port;
							adapter.SendDaliSequenceStep(step);
							sendPos++;
						}
						else
						{
							adapter.SendDaliSequenceStep(new DaliSequenceStep(port, TypeDaliSequenceStepType.Finish, (byte)0));
						}
						break;
					case TypeDaliSequenceStepType.Finish:
						// The adapter echoes the sequence number in param_0 and the trial count in
						// param_1.
						if (actualDaliSequence.Nr == daliSequenceStep.param_0)
						{
							actualDaliSequence.Trials = daliSequenceStep.param_1;
							// hier nichts weitermachen - erst nach empf.Event.Block weitermachen
						}
						break;
					// Cancelled by the adapter: reported as UnknownError; unlike Start_Cancel,
					// this does not start the next queued sequence.
					case TypeDaliSequenceStepType.Cancel:
						if (actualDaliSequence.dlgResult != null)
						{
							actualDaliSequence.dlgResult.Invoke(port, TypeSequenceResult.UnknownError, actualDaliSequence);
						}
						actualDaliSequence = null;
						break;
						case TypeDaliSequenceStepType.Answer: 
						case TypeDaliSequenceStepType.AnswerBlock:
						// SetAnswer returns true once the sequence has all its answers; only then
						// does the port move on.
						if (actualDaliSequence.SetAnswer(daliSequenceStep) == true)
						{
							actualDaliSequence = null; // fertig
							StartSequence();
						}
						break;
				}
			}
		}

		/// <summary>
		/// Packs as many steps as fit into one StartDataBlock, (PackageSize - 6) / 4 of them, so a
		/// package size of 64 gives 14. With flagStart the block also carries the number and
		/// priority, and bit 0x80 of param_1 is set when the sequence runs out before the block is
		/// full.
		/// </summary>
		private void PrepareStartDataBlock(bool flagStart)
		{
			if (sendPos < actualDaliSequence.Count)
			{
				int stepCount = ((adapter.PackageSize - 6) / 4);
				DaliSequenceStep blockStep = new DaliSequenceStep(port, TypeDaliSequenceStepType.StartDataBlock, (byte)0);
				byte step = 0;
				if (flagStart == true)
				{
					blockStep.param_0 = actualDaliSequence.Nr;
					blockStep.param_1 = (byte)actualDaliSequence.Priority;
				}
				while (true)
				{
					DaliSequenceStep actualStep = actualDaliSequence.GetDaliSequenceStep(sendPos);
					blockStep.AddBlockStep(sendPos, actualStep);
					sendPos++;
					step++;
					if (step < stepCount)
					{
						if (sendPos >= actualDaliSequence.Count)
						{
							blockStep.param_1 = (byte)(blockStep.param_1 | (byte)0x80);
							break;
						}
					}
					else break;
				}
				adapter.SendDaliSequenceStep(blockStep);
			}
		}

		/// <summary>
		/// Sends Abort and drops the queued and current sequences without calling their result
		/// handlers; the adapter must be set.
		/// </summary>
		public void AbortSequence()
		{
			DaliSequenceStep step = new DaliSequenceStep(port, TypeDaliSequenceStepType.Abort, (byte)0);
			adapter.SendDaliSequenceStep(step);
			sequenceQueue.Clear();
			actualDaliSequence = null;
		}
	}
}
