/*
 * Holds the input channels either of one input device or of a bus-level view that gathers channels
 * from many devices, and runs device search and scan from that view. A search sends batches of
 * eight channel-number queries to each selected port; each reply batch creates, updates or deletes
 * devices in the linked device container and then queues the next batch, until all 64 short
 * addresses are covered. A scan runs that search first when no channels exist, then hands its
 * descriptor list to a port scan manager. The progress object, the stored callbacks and the
 * scanAfterSearch flag carry state between these asynchronous steps. Master values read from the
 * bus are copied to every channel.
 */
using System;
using System.Windows.Forms;

namespace DaliInputDevice
{
	/// <summary>
	/// Zusammenfassung für InputChannelContainer.
	/// </summary>
	public class InputChannelContainer : Common.Element
	{
		/// <summary>
		/// Set only by the device-bound constructor; SetChannelSize uses it as the owner of the
		/// channels it creates.
		/// </summary>
		private InputDevice inputDevice;
		public DaliCommunication.DaliPortContainer daliPortContainer;
		public InputDeviceContainer inputDeviceContainer;
		private Common.DataChangeLog dataChangeLog;
		private Common.Progress progress;
		public Common.Progress Progress
		{
			get{ return progress;}
		}

		#region Valid-Data
		/// <summary>
		/// Container-level master values; when one of them becomes valid and not the all-ones
		/// marker, the Master_ methods copy it into every channel.
		/// </summary>
		public Common.ValidByte plugAndPlayType=new Common.ValidByte();
		public Common.ValidByte resolution=new Common.ValidByte();
		public Common.ValidUInt16 configurationFeature=new Common.ValidUInt16();
		public Common.ValidUInt16 configurationId=new Common.ValidUInt16();
		public Common.ValidByte displayValue=new Common.ValidByte();
		public Common.ValidBool signalMode=new Common.ValidBool();
		#endregion

		public InputChannelContainer()
		{
			xmlName = "InputChannelContainer";
			name = "Channels";
			isOnlyContainer = true;
			isClearable=true;
		}
		/// <summary>
		/// The device-bound form always starts with channel 1, so a device never begins empty.
		/// </summary>
		public InputChannelContainer(InputDevice inputDevice ,Common.DataChangeLog dataChangeLog)
		{
			xmlName = "InputChannelContainer";
			name = "Channels";
			this.inputDevice = inputDevice;
			this.dataChangeLog = dataChangeLog;
			isOnlyContainer = true;

			InputChannel inputChannel=new InputChannel(inputDevice,1,dataChangeLog);
			Add(inputChannel);
		}
		/// <summary>
		/// Only this port-level form creates progress, so Search and Scan return false on the other
		/// forms.
		/// </summary>
		public InputChannelContainer(DaliCommunication.DaliPortContainer daliPortContainer)
		{
			xmlName = "InputChannelContainer";
			name = "Channels";
			this.daliPortContainer=daliPortContainer;
			isOnlyContainer = true;
			isClearable=true;
			progress=new Common.Progress();
		}

		/// <summary>
		/// Erzeugt Datenpunktebene "InputChannel" und hängt sie an.
		/// </summary>
		/// <param name="channelSize"></param>
		public void SetChannelSize(byte channelSize)	
		{
			// Shrinking never goes below one channel: a requested size of 0 is raised to 1 before
			// deleting.
			if (channelSize<container.Count)
			{
				if (channelSize==0)
				{
					channelSize=1;
				}

				// Deletes from the end. For example, 5 channels and size 2 delete indexes 4, 3 and
				// 2. Because channelSize is at least 1 here, the byte counter cannot wrap below
				// zero.
				for(byte i=(byte)(container.Count-1);i>=channelSize;i--)
				{
					Delete(container[i]);
				}
			}

			if (channelSize>container.Count)
			{
				// Growing is capped at 127 channels, the same upper bound that
				// GetInputDeviceChannel accepts for a channel number.
				if (channelSize>127)
				{
					channelSize=127;
				}

				for(byte i=(byte)container.Count;i<channelSize;i++)
				{
					// Channel numbers are 1-based, so index i gets number i+1. For example,
					// growing from 1 to 3 adds channels 2 and 3.
					InputChannel inputChannel=new InputChannel(inputDevice,(byte)(i+1),dataChangeLog);
					Add(inputChannel);
				}
			}
		}

		/// <summary>
		/// Syncs this aggregate view with one device. It drops that device's channels whose number
		/// exceeds the device's channelSize, then adds the device's own channels that are missing
		/// here.
		/// </summary>
		public void UpdateChannelSize(InputDevice inputDevice)	
		{
			if (container!=null&&container.Count>0)
			{
				int count=container.Count;
				// Walks backwards so that deleting an entry does not shift the indexes still to be
				// visited.
				for(int i=count-1;i>=0;i--)
				{
					InputChannel inputChannel=(InputChannel)GetElement(i);
					if (inputChannel.inputDevice==inputDevice)
					{
						if (inputChannel.channel>inputDevice.channelSize.Wert)
						{
							Delete(inputChannel);
						}
					}
				}
			}

			foreach (InputChannel inputChannel in inputDevice.inputChannelContainer.container)
			{
				if (container!=null)
				{
					if (!container.Contains(inputChannel))
					{
						Add(inputChannel);
					}
				}
				else
				{
					Add(inputChannel);
				}
			}

		}

		//this-Klasse darf gelöscht werden, alle unterlagerten Elemente jedoch nicht
		public override void ClearContainer()
		{
			// Clearing this view also clears the linked device container through its base method,
			// so that container's own override does not run again.
			base.ClearContainer();
			if (inputDeviceContainer!=null)	inputDeviceContainer.ClearContainerBase();
		}

		public void ClearContainerBase()
		{
			// Calls base.ClearContainer directly and skips the override, so the device container
			// is not cleared in turn.
			base.ClearContainer();
		}


		#region ToString
		public override string ToString()	//gibt an, was unter dem Element angezeigt wird
		{
			if (container==null || container.Count==0)
			{
				return "No Channels";
			}
			else
			{
				return "Channel count: "+container.Count.ToString();
			}
			
		}
		#endregion //ToString

		#region Search
		/// <summary>
		/// Public entry for a stand-alone search. It refuses to start without the device container,
		/// the port container and progress, or while progress is busy.
		/// </summary>
		public bool Search(uint portMask ,DaliCommunication.ScanResultEventHandler searchResult)
		{
			if (inputDeviceContainer==null || daliPortContainer==null	|| progress==null)
			{
				return false;
			}
			
			if (!progress.IsFree())
			{
				return false;
			}

			this.searchResult=searchResult;
			// A stand-alone search owns the whole progress object, so Search below resets it to a
			// single slot.
			scanAfterSearch=false;

			return Search(portMask);
		}

		public bool Search(uint portMask)
		{
			searchStepCount=0;
			byte i;
			// Counts the selected ports among the low 16 mask bits. For example, mask 0b101 gives
			// 2 ports.
			for(i=0;i<16;i++)
			{
				if ((portMask&(1<<i))!=0)
				{
					searchStepCount+=1;
				}
			}
			if (searchStepCount==0)
			{
				return false;
			}
			// Each port needs 8 batches of 8 queries to cover short addresses 0–63, so 2 ports
			// give 16 expected reply batches.
			searchStepCount*=8; 
			searchActualStep=0;

			// The delegate is created once and reused, so the -= in SearchFinished removes exactly
			// the handler added here.
			if (dlgSearchCancelProgressEventHandler==null)
			{
				dlgSearchCancelProgressEventHandler=new Common.CancelProgressEventHandler(SearchCancel);
			}
			progress.OnCancelProgress+=dlgSearchCancelProgressEventHandler;
			// When started from Scan, progress already has one slot per port plus slot 0, and only
			// slot 0 is used for the search.
			if (!scanAfterSearch)
			{
				progress.SetSize(1);
			}
			progress.SetStepCount(0,searchStepCount);
			progress.Start();
			searchCancel=false;
			searchRunning=true;


			byte deviceNr=0;
			// The tag holds the first short address of the batch; the reply handler uses it to map
			// reply index i to address tag+i.
			DaliCommunication.DaliSequence daliSequence=new DaliCommunication.DaliSequence(new DaliCommunication.DaliSequenceResultEventHandler(DlgSearchDevicesSequenceResult));
			daliSequence.tag=deviceNr;
			for(i=0; i<8;i++)
			{
				// The short address is shifted left with the low bit set. For example, address 5
				// becomes 11.
				daliSequence.AddThreeByteCommand((byte)((deviceNr<<1)|1),0xC0,154,null);		// Query channel number
				deviceNr+=1;
			}

			// The first batch goes to every selected port at once. If no port accepts it, the
			// search ends at once without calling the result callback.
			if (daliPortContainer.SendDaliSequence(daliSequence,portMask)==0) 
			{
				searchRunning=false;
				progress.Finished();
				progress.OnCancelProgress-=dlgSearchCancelProgressEventHandler;
				return false;
			}
			return true;
		}

		//Event vom User 
		private bool searchCancel=false;
		private bool searchRunning=false;
		/// <summary>
		/// With inAnyCase the search ends immediately; otherwise only a flag is set, and the next
		/// reply batch ends the search.
		/// </summary>
		public void SearchCancel(bool inAnyCase)
		{
			if (inAnyCase)
			{
				searchCancel=true;
				SearchFinished(false);
			}
			else
			{
				searchCancel=true;
			}
		}

		//aktuelle anzahl der empfangenen Replys
		private uint searchActualStep=0;
		private uint searchStepCount=0;
		private DaliCommunication.ScanResultEventHandler searchResult;
		public Common.CancelProgressEventHandler dlgSearchCancelProgressEventHandler=null;
		public void DlgSearchDevicesSequenceResult(byte port, DaliCommunication.TypeSequenceResult result ,DaliCommunication.DaliSequence sequence)
		{
			// A failed batch or a pending cancel ends the whole search as unsuccessful, for all
			// ports.
			if (result!=DaliCommunication.TypeSequenceResult.Ok || searchCancel)
			{
				SearchFinished(false);
				return;
			}


			byte newNr=0;
			try
			{
				// If the tag cannot be read as a byte, the batch is ignored.
				newNr=(byte)sequence.tag;
			}
			catch
			{
				return;
			}

			searchActualStep++;
			if (progress!=null)
			{
				progress.SetStep(0,searchActualStep);
			}

			InputDevice inputDevice;
			// Each of the eight replies belongs to short address newNr+i on the replying port.
			for(byte i=0;i<8;i++)
			{
				switch(sequence.GetReplyType(i))
				{
					// A value reply means a device answered: it is found or created, and the reply
					// gives its channel count.
					case Common.TypeReply.Value:
					{
						inputDevice=inputDeviceContainer.GetDevice(port,(byte)(newNr+i));
						if (inputDevice==null)
						{
							inputDevice=inputDeviceContainer.GetNewDevice(port,(byte)(newNr+i));
						}
						if (inputDevice!=null)
						{
							inputDevice.SetChannelSize(sequence.GetReplyValue(i));
						}
						break;
					}
					// An invalid reply still shows that something answered, so the device is kept
					// or created but its channel count is left unchanged.
					case Common.TypeReply.Invalid:
					{
						inputDevice=inputDeviceContainer.GetDevice(port,(byte)(newNr+i));
						if (inputDevice==null)
						{
							inputDevice=inputDeviceContainer.GetNewDevice(port,(byte)(newNr+i));
						}
						break;
					}
					// Any other reply type counts as no device at that address, so an existing
					// entry is removed.
					default:
					{
						inputDevice=inputDeviceContainer.GetDevice(port,(byte)(newNr+i));
						if (inputDevice!=null)
						{
							inputDeviceContainer.Delete(inputDevice);
						}
						break;
					}
				}
			}
			

			// Tags run 0, 8, … 56; the batch tagged 56 is the last for its port, so no further
			// batch is queued.
			if (newNr<55)
			{
				newNr+=8;
				DaliCommunication.DaliSequence daliSequenceNeu=new DaliCommunication.DaliSequence(new DaliCommunication.DaliSequenceResultEventHandler(DlgSearchDevicesSequenceResult));
				daliSequenceNeu.tag=newNr;
	
				for(int i=0; i<8;i++)
				{
					daliSequenceNeu.AddThreeByteCommand((byte)((newNr<<1)|1),0xC0,154,null);		// Query channel number
					newNr+=1;
				}

				// Follow-up batches go only to the port that replied, so each port walks its own
				// address range independently.
				DaliCommunication.DaliPort daliPort=(DaliCommunication.DaliPort)daliPortContainer.GetElement(port);
				if (daliPort!=null)
				{
					daliPort.SendSequence(daliSequenceNeu);
				}


			}
			else
			{
				// The search finishes only when every port has delivered all of its batches.
				if (searchActualStep>=searchStepCount) 
				{
					SearchFinished(true);
				}
				
			}
		}

		

		/// <summary>
		/// Order matters: progress is finished before the callback runs, so a callback such as
		/// StartScanAfterSearch can start the scan on a free progress.
		/// </summary>
		private void SearchFinished(bool ok)
		{
			if (!searchRunning)
			{
				return;
			}
			searchRunning=false;
			progress.Finished();
			if (searchResult!=null)
			{
				searchResult(ok);
			}
			progress.OnCancelProgress-=dlgSearchCancelProgressEventHandler;
		}
		#endregion //Search



		#region Scan
		private bool scanAfterSearch=false;
		private uint scanPortMask=0;
		Common.DataItemDiscriptorList scanDataItemListList;
		DaliCommunication.ScanResultEventHandler scanResult=null;
		/// <summary>
		/// Used as the search callback when Scan has to find devices first. A failed search ends
		/// progress without scanning.
		/// </summary>
		private void StartScanAfterSearch(bool ok)
		{
			if (ok)
			{
				StartScan();
			}
			else
			{
				progress.Finished();
			}
		}

		/// <summary>
		/// Sets up progress with slot 0 for a possible search and slot 1+port for each selected
		/// port, then either searches first or scans at once.
		/// </summary>
		public bool Scan(uint portMask, Common.DataItemDiscriptorList scanDataItemListList ,DaliCommunication.ScanResultEventHandler scanResult)
		{
			if (progress==null || !progress.IsFree())
			{
				return false;
			}

			if (inputDeviceContainer==null)
			{
				return false;
			}

			if ((daliPortContainer==null) || daliPortContainer.daliUnit==null || daliPortContainer.daliUnit.adapter==null || !daliPortContainer.daliUnit.adapter.isOnline.Wert)
			{
				return false;
			}

			if (scanDataItemListList==null ||scanDataItemListList.Count==0)
			{
				return false;
			}

			scanPortMask=portMask;
			this.scanDataItemListList=scanDataItemListList;
			this.scanResult=scanResult;
			
			
			progress.SetSize((byte)(daliPortContainer.Count+1));
			progress.Clear();
			byte portCount=0;
			for(byte port=0;port<daliPortContainer.Count;port++)
			{
				if ((portMask&(1<<port))!=0) //Falls Bit bei Port gesetzt ist...
				{
					portCount+=1;
					// Each port slot expects one step per descriptor per short address. For
					// example, 3 descriptors give 192 steps.
					progress.SetStepCount((byte)(1+port),(uint)(scanDataItemListList.Count*64));
				}
			}
			if (portCount==0)
			{
				progress.Clear();
				return false;
			}


			// With no channels known, a search runs first. Its callback is replaced only after the
			// first batch has been sent.
			if (Count==0)
			{
				scanAfterSearch=true;
				if (Search(scanPortMask))
				{
					searchResult=new DaliCommunication.ScanResultEventHandler(StartScanAfterSearch);
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				scanAfterSearch=false;
				StartScan();
				return true;
			}
		}

		public void StartScan()
		{
			// Does nothing while the container is empty, for example when the preceding search
			// found no channels.
			if (Count!=0)
			{
				DaliCommunication.ScanManagerPorts scanManager=new DaliCommunication.ScanManagerPorts(scanDataItemListList, this, daliPortContainer, scanPortMask,scanResult,progress,1);
				scanManager.Start();
			}
		}
		#endregion //Scan




		#region Set/SetWert
		#region with change log
		#region Aktiviert Parameter
		
		/// <summary>
		/// Writes the same display value, with the given time, to every channel's change log.
		/// </summary>
		public void SetMaster_DisplayValue_SetWertWithChangeLog(uint time ,byte wert)
		{
			foreach (InputChannel inputChannel in container)
			{
				inputChannel.displayValue.SetWertWithChangeLog(time,wert);
			}
		}

		public void SetMaster_ConfigurationId_SetWertWithChangeLog(uint time,ushort wert)
		{
			foreach (InputChannel inputChannel in container)
			{
				inputChannel.configurationId.SetWertWithChangeLog(time, wert);
			}
		}
		#endregion


		/// <summary>
		/// A reply equal to 0xFF, or any invalid reply, updates only the master value and leaves
		/// the channels unchanged.
		/// </summary>
		public void Master_PlugAndPlayType_ClearSetReplayWithChangeLog(uint time ,Common.TypeReply replyType ,byte replyValue)
		{
			plugAndPlayType.ClearSetReplayWithChangeLog(time ,replyType ,replyValue);
			
			if (plugAndPlayType.Valid&&plugAndPlayType.Wert!=0xFF)
			{
				foreach (InputChannel input in container)
				{
					input.plugPlayType.ValidWert=plugAndPlayType.Wert;
				}
			}				
		}

		public void Master_Resolution_ClearSetReplayWithChangeLog(uint time ,Common.TypeReply replyType ,byte replyValue)
		{
			resolution.ClearSetReplayWithChangeLog(time ,replyType ,replyValue);
			if (resolution.Valid && resolution.Wert!=0xFF)
			{
				foreach (InputChannel input in container)
				{
					input.resolution.ValidWert=resolution.Wert;
				}
			}
		}
		/// <summary>
		/// The high-byte call only stores into the master value; channels are updated in the
		/// low-byte method once the combined value is valid and not 0xFFFF.
		/// </summary>
		public void Master_ConfigurationFeature_ClearSetReplayHighWithChangeLog(uint time ,Common.TypeReply replyType ,byte replyValue)
		{
			configurationFeature.ClearSetReplayHighWithChangeLog(time ,replyType ,replyValue);
		}
		public void Master_ConfigurationFeature_ClearSetReplayLowWithChangeLog(Common.TypeReply replyType ,byte replyValue)
		{
			configurationFeature.SetReplayLowWithChangeLog(replyType,replyValue);
			if (configurationFeature.Valid && configurationFeature.Wert!=0xffff)
			{
				foreach (InputChannel input in container)
				{
					input.configurationFeature.ValidWert=configurationFeature.Wert;
				}
			}
		}
		public void Master_ConfigurationId_ClearSetReplayHighWithChangeLog(uint time ,Common.TypeReply replyType ,byte replyValue)
		{
			configurationId.ClearSetReplayHighWithChangeLog(time ,replyType ,replyValue);
		}
		public void Master_ConfigurationId_ClearSetReplayLowWithChangeLog(Common.TypeReply replyType ,byte replyValue)
		{
			configurationId.SetReplayLowWithChangeLog(replyType,replyValue);
			if (configurationId.Valid && configurationId.Wert!=0xffff)
			{
				foreach (InputChannel input in container)
				{
					input.configurationId.ValidWert=configurationId.Wert;
				}
			}
		}
		public void Master_DisplayValue_ClearSetReplayWithChangeLog(uint time ,Common.TypeReply replyType ,byte replyValue)
		{
			displayValue.ClearSetReplayWithChangeLog(time ,replyType ,replyValue);
			if (displayValue.Valid && displayValue.Wert!=0xFF)
			{
				foreach (InputChannel input in container)
				{
					input.displayValue.ValidWert=displayValue.Wert;
				}
			}
		}
		public void Master_SignalMode_ClearSetReplayWithChangeLog(uint time ,Common.TypeReply replyType ,byte replyValue)
		{
			signalMode.ClearSetReplayWithChangeLog(time ,replyType ,replyValue);
			if (signalMode.Valid)
			{
				foreach (InputChannel input in container)
				{
					input.signalMode.ValidWert=signalMode.Wert;
				}
			}
		}
		#endregion

		#region without change log
		/// <summary>
		/// Same propagation as the change-log variant, but without recording the change.
		/// </summary>
		public void Master_PlugAndPlayType_ClearSetReplay(Common.TypeReply replyType ,byte replyValue)
		{
			plugAndPlayType.ClearSetReplay(replyType ,replyValue);
			//"global Wert" gültig setzen
			if (plugAndPlayType.Valid && plugAndPlayType.Wert!=0xFF)
			{
				foreach (InputChannel input in container)
				{
					input.plugPlayType.ValidWert=plugAndPlayType.Wert;
				}
			}
		}

		public void Master_Resolution_ClearSetReplay(Common.TypeReply replyType ,byte replyValue)
		{
			resolution.ClearSetReplay(replyType ,replyValue);
			//"global Wert" gültig setzen
			if (resolution.Valid && resolution.Wert!=0xFF)
			{
				foreach (InputChannel input in container)
				{
					input.resolution.ValidWert=resolution.Wert;
				}
			}
		}
		/// <summary>
		/// Like the change-log variant, the high byte alone never updates the channels;
		/// SetReplayLow does that.
		/// </summary>
		public void Master_ConfigurationFeature_ClearSetReplayHigh(Common.TypeReply replyType ,byte replyValue ,bool changeMessage)
		{	
			configurationFeature.ClearSetReplayHigh(replyType,replyValue,changeMessage);
		}
		public void Master_ConfigurationFeature_SetReplayLow(Common.TypeReply replyType ,byte replyValue)
		{
			configurationFeature.SetReplayLow(replyType,replyValue);
			//"global Wert" gültig setzen
			if (configurationFeature.Valid && configurationFeature.Wert!=0xffff)
			{
				foreach (InputChannel input in container)
				{
					input.configurationFeature.ValidWert=configurationFeature.Wert;
				}
			}
		}




				
		#endregion

		#endregion //Set/SetWert
	}
}
