/*
 * Keeps the list of lighting control devices found on the lines of a bus interface, keyed by line
 * number and short address, and keeps that list up to date with the bus. Search sends a query to
 * addresses 0 to 63 of each chosen line in blocks of eight, and adds or removes devices according
 * to the replies. Scan runs a search first if the list is empty, then hands the devices and the
 * chosen parameters to ScanManagerPorts. GetDaliItem, subscribed to every port, stores DTR values
 * seen on the bus and passes each frame to the devices it addresses. Search and Scan share one
 * Progress object, which must be free before either starts.
 */
using System;
using System.ComponentModel;
using Common;
using DaliCommunication;

namespace DaliControlGear
{
	/// <summary>
	/// Diese Containerklasse kann ueber die Scanfunktion die Geraete einer Leitung des DaliControlGear suchen lassen.
	/// </summary>
	public class ControlGearContainer : Element
	{
		/// <summary>
		/// Der DaliPortContainer ueber den gelesen und geschrieben wird
		/// </summary>
		public DaliPortContainer daliPortContainer;

		/// <summary>
		/// Ueber das dataChangeLog koennen die Aenderungen der Gerätedaten aufgezeichnet werden
		/// </summary>
		DataChangeLog dataChangeLog;

		/// <summary>
		/// A single delegate instance, so that the handler subscribed to each port is one object.
		/// </summary>
		ReceiveDaliItemEventHandler daliItemEventHandler;

		/// <summary>
		/// Last DTR, DTR1 and DTR2 bytes seen on the bus; every newly created device is seeded with
		/// them.
		/// </summary>
		byte dtr;
		byte dtr1;
		byte dtr2;
		
		/// <summary>
		/// Ueber progress kann der aktuelle Arbeitsschritt der Scan und Set Funkrionen abgefragt werden
		/// </summary>
		Progress progress;

		/// <summary>
		/// Ueber searchCancel kann die aktuelle Suche nach Geraeten abgebrochen werden
		/// </summary>
		bool searchCancel;
		bool searchRunning;
		/// <summary>
		/// Blocks answered so far and the total expected; each selected line gives eight blocks of
		/// eight addresses.
		/// </summary>
		uint searchActualStep;
		uint searchStepCount;
		ScanResultEventHandler searchResult;
		/// <summary>
		/// Created once and reused, so the removal in SearchFinished takes off the same instance
		/// that Search added.
		/// </summary>
		public CancelProgressEventHandler dlgSearchCancelProgressEventHandler;

		/// <summary>
		/// Set by Scan when it must search first; it stops Search from shrinking the progress to
		/// one slot.
		/// </summary>
		bool scanAfterSearch;
		UInt32 scanPortMask;
		DataItemDiscriptorList scanDataItemListList;
		ScanResultEventHandler scanResult;

		public Progress Progress
		{
			get
			{
				return progress;
			}
		}

		/// <summary>
		/// Die Intialisierungsfunktion fuer das  DaliControlGear.
		/// Diese Funktion wird bei der Erzeugung des Objektes implizit aufgerufen.
		/// </summary>
		/// <param name="daliPortContainer">Der DaliPortContainer ueber den alle Geraete eines DaliPorts angesprochen werden.</param>
		public void Init(DaliPortContainer daliPortContainer)
		{
			this.xmlName = "ControlGearContainer";
			this.name = "BallastContainer";		// Wird fuer die Anzeige benutzt.
			this.isOnlyContainer = true;		// Dieser Container enthaelt keine Elemente an die er Aenderungen weiter gibt.
			this.isClearable = true;
			this.progress = new Progress();		// Ueber diesen Progress werden die Anzeigemoeglichkeiten eines eventuell angezeigten Progress soweit geaendert dass die Anzahl der Geraete in einem Knoten angezeigt wird

			this.daliItemEventHandler = new ReceiveDaliItemEventHandler(GetDaliItem);	// Diese Funktion wird von Geraeten und DaliPortContainern aufgerufen.
			this.daliPortContainer = daliPortContainer;
			// Only elements that are DaliPort get the handler; frames from every line then reach
			// GetDaliItem.
			for (byte i = 0; i < daliPortContainer.Count; i++)
			{
				DaliPort daliPort = daliPortContainer.GetElement(i) as DaliPort;
				if (daliPort != null)
				{	// OnReceiveDaliItem ist die Event Funktion des DaliPorts fuer empfangene Daten
					daliPort.OnReceiveDaliItem += daliItemEventHandler;
				}
			}
		}
		/// <summary>
		/// Guards the check and add in GetNewDevice, so that two callers creating the same line and
		/// address get a single device.
		/// </summary>
		private object createLocker = new object();

		/// <summary>
		/// Der Standardkonstrultor ist hier nicht vorhanden.
		/// Es gibt 2 weitere Constructoren
		/// </summary>
		/// <param name="daliPortContainer">Verkleinerte Version mit nicht identifizierbaren Geraeten.</param>
		public ControlGearContainer(DaliPortContainer daliPortContainer)
		{
			Init(daliPortContainer);
		}

		/// <summary>
		/// Hier wird eine vergroesserte Version gebildet mit der Datenaenderungen aufgezeichnet werden koennen.
		/// Darueber koennen z.B. Inbetriebnahmedaten automatisch oder von einem Benutzer genau dokumentiert werden.
		/// </summary>
		/// <param name="daliPortContainer"></param>
		/// <param name="dataChangeLog"></param>
		public ControlGearContainer(DaliPortContainer daliPortContainer, DataChangeLog dataChangeLog)
		{
			// Set before Init so that devices created later receive the change log.
			this.dataChangeLog = dataChangeLog;
			Init(daliPortContainer);
		}

		/// <summary>
		/// Bei C# muss die Funktion override sein wenn eine abgeleitete Klasse sie ersetzt.
		/// Hier ist der Unterschied des standard Elements zu diesem Modul das es mindestens ein Geraet gibt.
		/// </summary>
		/// <param name="list">
		/// DataItemDiscriptorList die die Struktur der Daten beschreibt.
		/// Die bei der Erzeugung der Instanz gefuellt oder angefordert werden muss.
		/// Wenn kein Geraet da ist wird ein Ersatzgerät eingefuegt.
		/// </param>
		/// <param name="onlyDefault">
		/// onlyDefault gibt an ob nur die Defaultdaten durchlaufen werden sollen wie sie beim bauen auf dem Rechner entsehen.
		/// Die anderen muessen von der Applikationsebene vorgegeben werden.
		/// </param>
		/// <param name="deep">Diese Variable enthaelt die Hierachiestufe in der sich der Container und somit auch die DataItemDiscriptorList befindet.</param>
		/// <param name="deepMax">Ist die Hierarchiestufe bis zu der die DataItemDiscriptorList gefuellt werden soll</param>
		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			// With no devices, the class-wide ControlGear description is added instead, so that
			// the structure can still be built.
			if (this.Count == 0)
			{
				// Only when the level below this container lies within 1..deepMax; the class
				// description is built once if it does not exist yet.
				if (deep - 1 <= deepMax && deep - 1 > 0)
				{
					if (ControlGear.dataItemList == null)
					{
						ControlGear.InitClass();
					}
					list.AddList(ControlGear.dataItemList);
				}
			}
			else
			{
				base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
			}
		}
		public override string  ToString()
		{
			 if (this.container == null || this.container.Count == 0)
			 {
				return "No ControlGear";
			 }
			 return "ControlGear count: " + this.container.Count.ToString();
		}


		/// <summary>
		/// Mit der Search Funktion kann ueber die Ports eines  DaliControlGear nach Geraeten gesucht werden.
		/// </summary>
		/// <param name="portMask">Gibt an welche Ports gefragt werden sollen</param>
		/// <param name="searchResult">Diese Funktion wird aufgerufen wenn die Suche beendet ist</param>
		public bool Search(uint portMask, ScanResultEventHandler searchResult)
		{
			if (progress.IsFree())
			{
				this.searchResult = searchResult;
				this.scanAfterSearch = false;
				return Search(portMask);
			}
			return false;
		}
		public bool Search(uint portMask)
		{
			this.searchStepCount = 0;
			// Counts the selected lines in the low 16 bits only; for example, mask 0x5 gives 2
			// lines, and so 16 steps.
			for (byte i = 0; i < 16; i++)
			{
				if ((portMask & (1 << i)) != 0)
				{
					this.searchStepCount++;
				}
			}
			if (this.searchStepCount == 0)
			{
				return false;
			}
			this.searchStepCount = this.searchStepCount*8;
			this.searchActualStep = 0;
			if (this.dlgSearchCancelProgressEventHandler == null)
			{
				this.dlgSearchCancelProgressEventHandler = new CancelProgressEventHandler(this.SearchCancel);
			}
			// Subscribed on every search; SearchFinished removes it again.
			this.progress.OnCancelProgress += this.dlgSearchCancelProgressEventHandler;

			if (!scanAfterSearch)
			{
				this.progress.SetSize(1);
			}
			this.progress.SetStepCount(0, this.searchStepCount);
			this.progress.Start();
			searchCancel = false;
			searchRunning = true;
			/* Query Control Gear: 0xA!
			 * Das Geraet antwortet mit seiner kurzen Adresse.
			 * Jedes Geraet kann den Befehl sehen der wird in der 2. Runde abgefragt.
			 */
			byte addr = 0;
			DaliSequence seq = new DaliSequence(this.DlgSearchDevicesSequenceResult);
            // The tag holds the first address of the block; the result handler reads it to know
            // which addresses the eight replies belong to. The value is 0 here because it is boxed
            // before the loop counts addr up.
            seq.tag = addr;
			for (byte i = 0; i < 8; i++)
			{
				// The address byte is the short address shifted left with the low bit set, which
				// marks a command frame rather than a direct level.
				seq.AddTwoByteCommand((byte)((addr << 1) | 0x01), 0xA0, null);
				addr++;		// 0xff! 
			}
			// The same first block goes to every line in the mask; each line then carries on by
			// itself in the result handler. A zero return ends the progress at once.
			if (daliPortContainer.SendDaliSequence(seq, portMask) != 0)
			{
				return true;
			}
			else
			{
                this.searchRunning = false;
                this.progress.Finished();
                this.progress.OnCancelProgress -= this.dlgSearchCancelProgressEventHandler;
			}
			return false;
		}

		public void SearchCancel(bool inAnyCase)
		{
			if (inAnyCase)
			{
				this.searchCancel = true;
				this.SearchFinished(false);
			}
			else
			{
				this.searchCancel = true;
			}
		}

        public void DlgSearchDevicesSequenceResult(byte port, TypeSequenceResult result, DaliSequence sequence)
        {
            // One failed block on any line, or a pending cancel, ends the whole search with false.
            if (result != TypeSequenceResult.Ok || this.searchCancel)
            {
                this.SearchFinished(false);
                return;
            }
            ControlGear ballast;
            byte addr;
            try
            {
                // If the tag is not a boxed byte, the result is dropped without finishing the
                // search.
                addr = (byte)sequence.tag;
            }
            catch
            {
                return;
            }
            searchActualStep++;
            if (this.progress != null )
            {
                this.progress.SetStep(0, searchActualStep);
            }
            for (byte i = 0; i < 8; i++)
            {
                // A valid reply creates the device if needed and stores the reply as its level. An
                // invalid reply still means something answered, so the device is kept or created.
                // No reply deletes a device known at that address.
                switch (sequence.GetReplyType(i))
                {
                    case TypeReply.Value:
                        ballast = GetDevice(port, (byte)(addr + i));
                        if (ballast == null)
                        {
                            ballast = GetNewDevice(port, (byte)(addr + i));
                        }
                        if (ballast != null)
                        {
                            ballast.level.ValidWert = sequence.GetReplyValue(i);
                        }
                        break;
                    case TypeReply.Invalid:
                        ballast = GetDevice(port, (byte)(addr + i));
                        if (ballast == null)
                        {
                            ballast = GetNewDevice(port, (byte)(addr + i));
                        }
                        break;
                    default:
                        ballast = GetDevice(port, (byte)(addr + i));
                        if (ballast != null)
                        {
                            this.Delete(ballast);
                        }
                        break;
                }
            }
            // Blocks start at 0, 8, …, 56; any start below 55 still has a next block, so the block
            // at 56 (addresses 56..63) is the last. The next block is sent only to the line that
            // answered.
            if (addr < 55)
            {
                addr = (byte)(addr + 8);
                DaliSequence seq = new DaliSequence(this.DlgSearchDevicesSequenceResult);
                seq.tag = addr;
                for (byte i = 0; i < 8; i++)
                {
                    seq.AddTwoByteCommand((byte)((addr << 1) | 0x01), 0xA0, null);
                    addr++;		// 0xff! 
                }
                if (this.daliPortContainer.GetElement(port) as DaliPort != null)
                {
                    ((DaliPort)this.daliPortContainer.GetElement(port)).SendSequence(seq);
                }
            }
            else
            {
                // A line that finishes early just stops. For example, with two lines the search
                // ends only when the sixteenth block is counted.
                if (searchActualStep >= searchStepCount)
                {
                    this.SearchFinished(true); 
                }
            }
        }

		/// <summary>
		/// Ends the progress first, then reports to the caller, then removes the cancel handler.
		/// </summary>
		private void SearchFinished(bool ok)
		{
			if (!this.searchRunning)
			{
				return;
			}
			this.searchRunning = false;
			this.progress.Finished();
			if (this.searchResult != null)
			{
				this.searchResult(ok);
			}
			this.progress.OnCancelProgress -= this.dlgSearchCancelProgressEventHandler;
		}
		/// <summary>
		/// Mit der Search Funktion kann ueber die Ports eines  DaliControlGear planmaessig nach Geraeten gesucht werden
		/// Wenn das ok ist wird anschliessend der Scan ausgefuehrt.
		/// </summary>
		/// <param name="ok">Gibt an ob die Suche beendet werden konnte.</param>
		private void StartScanAfterSearch(bool ok)
		{
			// Runs as searchResult when Scan had to search first; a failed search only closes the
			// progress, so no scan follows.
			if (ok)
			{
				StartScan();
			}
			else
			{
				this.progress.Finished();
			}
		}

		/// <summary>
		/// Mit der Scan Funktion kann ueber die Ports eines  DaliControlGear nach Geraeten gesucht werden.
		/// Der Search muss dafuer vorher ausgefuehrt sein.
		/// </summary>
		/// <param name="portMask">Gibt an welche Ports gefragt werden sollen</param>
		/// <param name="scanDataItemListList">Die Liste enthaelt die Parameter die abgefragt werden sollen.</param>
		/// <param name="scanResult">Diese Funktion wird aufgerufen wenn der Scan beendet ist</param>
		public bool Scan(uint portMask, DataItemDiscriptorList scanDataItemListList, ScanResultEventHandler scanResult)
		{
			if (!this.progress.IsFree())
			{
				return false;
			}
			// Scanning needs the adapter to be present and online.
			if (this.daliPortContainer == null ||
				this.daliPortContainer.daliUnit == null ||
				this.daliPortContainer.daliUnit.adapter == null ||
				!this.daliPortContainer.daliUnit.adapter.isOnline.Wert)
			{
				return false;
			}
			if (scanDataItemListList == null || scanDataItemListList.Count == 0)
			{
				return false;
			}
			this.scanPortMask = portMask;
			this.scanDataItemListList = scanDataItemListList;
			this.scanResult = scanResult;

			// Slot 0 is for the search and slots 1..n for the lines. Clear resets the display from
			// element mode back to control gear mode.
			this.progress.SetSize((byte)(daliPortContainer.Count + 1));
			// Ueber progress kann der Anzeigemodus von SequenceProgress wieder von Element auf Control Gear zurueck gestellt werden.
			this.progress.Clear();
			byte portCount = 0;
			for (byte i = 0; i < this.daliPortContainer.Count; i++)
			{
				if ((portMask & (1 << i)) != 0)
				{
					portCount++;
					// Wie viele Schritte muessen an den Leitungen gemacht werden?
					this.progress.SetStepCount((byte)(1+i), (UInt32)(this.scanDataItemListList.Count*64));
				}
			}
			// Mask bits at or above the port count are ignored here, so a mask naming no existing
			// line is rejected.
			if (portCount == 0)
			{
				this.progress.Clear();
				return false;
			}
			// With an empty list the devices must be found first. The scan then starts from
			// StartScanAfterSearch when the search finishes.
			if (this.Count == 0)
			{
				this.scanAfterSearch = true;
				// Search braucht einen ScanResult Handler
				if (!this.Search(scanPortMask))
				{
					return false;
				}
				// Assigned after Search has sent its first blocks; the search end then calls
				// StartScanAfterSearch.
				this.searchResult = this.StartScanAfterSearch;
			}
			else
			{
				this.scanAfterSearch = false;
				this.StartScan();
			}
			return true;
		}

		/// <summary>
		/// Mit der StartScan Funktion kann ueber die Ports eines  DaliControlGear nach Geraeten geScan werden
		/// </summary>
		public void StartScan()
		{
			// Starts only when devices exist, for example after a search found at least one.
			if (this.Count != 0)
			{
				ScanManagerPorts scanManager = new ScanManagerPorts(this.scanDataItemListList, this, daliPortContainer, this.scanPortMask, scanResult, progress, 1);
				scanManager.Start();
			}
		}

		
		/// <summary>
		/// Mit der  GetDevice Funktion kann ein Geraet im ControlGear gesucht werden ueber den der Port und die kurze Adresse bekannt ist. 
		/// </summary>
		/// <param name="port">Die Ueber die das Geraet errreichbar ist</param>
		/// <param name="shortAddress">Die kurze Adresse des Geraetes die an dem Port abgefragt werden kann</param>
		/// <returns>Entweder das gefundenen Geraet oder null wenn es keinees gibt</returns>
        public ControlGear GetDevice(byte port, byte shortAddress)
		{
            // Linear search by line and short address; returns null when there is no container or
            // no match.
            if (this.container != null)
            {
                foreach (ControlGear element in this.container)
                {
                    if (element.port.Wert == port && element.shortAddress.Wert == shortAddress)
                    {
                        return element;
                    }
                }
            }
			return null;
		}


		/// <summary>
		/// Mit der  GetNewBallast Funktion kann ein Geraet im ControlGear identifiziert werden.
		/// Wenn das Geraet noch nicht existiert wird es neu erzeugt.
		/// </summary>
		/// <param name="port">Die Ueber die das Geraet errreichbar ist.</param>
		/// <param name="shortAddress">Die kurze Adresse des Geraetes die an dem Port abgefragt werden kann.</param>
		/// <returns>Das neue oder ein vorhandenes Konstroll Geraet</returns>
        public ControlGear GetNewDevice(byte port, byte shortAddress)
		{
			ControlGear ballast = null;
            // The lookup is repeated inside the lock, so a device added by another caller in the
            // meantime is returned instead of a duplicate.
            lock (createLocker)
            {
                if (this.container != null)
                {
                    foreach (ControlGear element in this.container)
                    {
                        if (element.port.Wert == port && element.shortAddress.Wert == shortAddress)
                        {
                            ballast = element;
                            break;
                        }
                    }
                }
                if (ballast == null)
                {
                    ballast = new ControlGear(this, this.dataChangeLog);
                    ballast.port.ValidWert = port;
                    ballast.shortAddress.ValidWert = shortAddress;
                    ballast.dtr.Wert = this.dtr;
                    ballast.dtr1.Wert = this.dtr1;
                    ballast.dtr2.Wert = this.dtr2;
                    this.Add(ballast);
                }
            }
			return ballast;
		}

		/// <summary>
		/// Diese Funktion wird aufgerufen wenn das ControlGear an das Geraet geschrieben werden kann wenn es einen Wert geaendert hat.
		/// </summary>
		/// <param name="daliItem">Das Kommando und die Antwort der Leitung mit Nummern</param>
		public override void GetDaliItem(DaliItem daliItem)
		{
			// Only two-byte frames are handled; everything else is ignored.
			if (daliItem.type != TypDaliItemTyp.TwoByte)
			{
				return;		// no reply on Powersupply writing
			}
			switch (daliItem.cmdAdressTyp)
			{
				case TypCmdAdress.All:
					// For all-addressed items only group value 0 is handled. The three commands
					// store the data byte as the container's DTR, DTR1 or DTR2 and copy it into
					// every known device on that line.
					if ((byte)daliItem.group == 0)
					{	// reply
						switch (daliItem.cmdNr)
						{
							case TypeCmdNr.Cmd_257:
								dtr = daliItem.lowByte;
								if (this.container != null)
								{
									// Walks all 64 short addresses of the frame's line; addresses
									// with no device are skipped.
									for (byte i = 0; i < 64; i++)
									{
										ControlGear mg = GetDevice(daliItem.port, i);
										if (mg != null)
										{
											mg.dtr.ValidWert = daliItem.lowByte;
										}
									}
								}
								break;
							case TypeCmdNr.Cmd_273:
								dtr1 = daliItem.lowByte;
								if (this.container != null)
								{
									for (byte i = 0; i < 64; i++)
									{
										ControlGear mg = GetDevice(daliItem.port, i);
										if (mg != null)
										{
											mg.dtr1.ValidWert = daliItem.lowByte;
										}
									}
								}
								break;
							case TypeCmdNr.Cmd_274:
								dtr2 = daliItem.lowByte;
								if (this.container != null)
								{
									for (byte i = 0; i < 64; i++)
									{
										ControlGear mg = GetDevice(daliItem.port, i);
										if (mg != null)
										{
											mg.dtr2.ValidWert = daliItem.lowByte;
										}
									}
								}
						break;
						}
					}
					break;
				case TypCmdAdress.Broadcast:
					// Broadcast frames go to every known device on the frame's line.
					if (this.container != null)
					{
						for (byte i = 0; i < 64; i++)
						{
							ControlGear mg = GetDevice(daliItem.port, i);
							if (mg != null)
							{
								mg.GetDaliItem(daliItem);
							}
						}
					}
					break;
				case TypCmdAdress.Address:
					ControlGear ballast = GetDevice(daliItem.port, daliItem.cmdAdressValue);
					if (ballast != null)
					{
						ballast.GetDaliItem(daliItem);
					}
					else
					{
						// Only a reply that did not time out creates a device; commands to an
						// unknown address are ignored.
						if (daliItem.group == TypDaliItemGroup.Reply && !daliItem.replyTimeout)
						{		// Teilnehmer wird erzeugt
							ballast = GetNewDevice(daliItem.port, daliItem.cmdAdressValue);
							if (ballast != null)
							{
								ballast.GetDaliItem(daliItem);
							}
						}
					}
					break;
				case TypCmdAdress.Group:
					if (this.container != null)
					{
						for (byte i = 0; i < 64; i++)
						{
							ControlGear mg = GetDevice(daliItem.port, i);
							// Group frames go only to devices on that line that report membership
							// in the addressed group.
							if (mg != null && mg.InGroup(daliItem.cmdAdressValue))
							{
								mg.GetDaliItem(daliItem);
							}
						}
					}
					break;
			}
		}


		/// <summary>
		/// Diese Funktion gibt entweder das angegebene existierende ControlGear Geraet zurueck oder ein neues wenn es noch nicht existiert
		/// </summary>
		/// <param name="port">Die Port Nummer</param>
		/// <param name="shortAddress">Die Short Adresse</param>
		/// <returns>Das gesuchte oder eventuell neue ControlGear Geraet</returns>
		public ControlGear GetMakeControlGear(byte port, byte shortAddress)
		{
			ControlGear ballast = null;
			ballast = GetDevice(port, shortAddress);
			// A device is created only for an existing line and a short address in 0..63;
			// otherwise null is returned when none exists.
			if (ballast == null && port < this.daliPortContainer.Count && shortAddress < 64)
			{
				//		Baustein nicht vorhanden, Wert von der Leitung muss erst gelesen werden.
				ballast = GetNewDevice(port, shortAddress);
			}
			return ballast;
		}
		
	}
}
