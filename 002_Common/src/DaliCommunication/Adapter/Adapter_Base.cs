/*
 * Shared base for DALI adapters. Each Send method puts a command byte at sendOffset, adds its
 * payload and queues the packet. A sender worker takes packets off that queue and passes them to
 * TransmitRawData, which a derived adapter overrides. Bytes from the adapter enter through
 * SetReceivedData into a second queue. A receiver worker hands them to SetReceivedDataEx, which
 * switches on the command byte at receiveOffset and forwards to the DaliUnit or to the callback
 * and tag stored by the matching Send call. Open starts both workers, Close and AdapterTerminate
 * stop them, and nearly every send needs isOnline to be true. Firmware images can be built into an
 * OFW file, or read from one and streamed to the adapter as a request/response chain in
 * SetUpdateData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Common;
using System.IO;


namespace DaliCommunication.Adapter
{
    /// <summary>
    /// Klasse Adapter_Base ist eine virtuelle Klasse, denn von der abgeleitene Adapter bereitgestellt sind.
    /// In dieser Klasse werden Informationen zum aktuellen Adapter (offline/online, Log enable) und der
    /// jeweilige aktuelle Status der HW empfangen und verwaltet.
    /// Es wird unterschieden in drei Gruppen von Informationen:
    /// 
    ///   - Direkt zur DALI Ansteuerung gehörende Informationen
    ///       Empfangene Daten werden direkt an den DaliPortContainer der DaliUnit weitergeleitet.
    ///       
    ///   - Generelle Informationen, die den Adapter direkt betreffen (Software Version des EEPROM).
    ///       Diese Daten werden an den jeweils registrierten Callback übergeben.
    ///       
    ///   - Textmeldungen 
    ///       Diese Infornationen werden an die DaliUnit übergeben und, wenn die Protokollierung aktiv ist,
    ///       als Log-Eintrag hinterlegt.
    ///       
    /// </summary>
    public class Adapter_Base : Common.Element, IDisposable
    {
        #region Nested Classes
        /// <summary>
        /// Delegate-Klasse für das Senden von UpdateDaten.
        /// </summary>
        public delegate void UpdateWrite(UpdateStep parUpdateStep, int parData, string parTxt);
        /// <summary>
        /// Progress codes passed to the UpdateWrite callback. SendCount carries the total number of
        /// packets and SendStep the current packet index. ResetCount and ResetStep carry the length
        /// of the reset wait and the progress through it. Checksum and Error carry a text in
        /// parTxt, and Finished closes a successful run.
        /// </summary>
        public enum UpdateStep
        {
            None = 0,
            SendCount = 1,
            SendStep = 2,
            ResetCount = 3,
            ResetStep = 4,
            Error = 5,
            Checksum = 6,
            ChecksumOK = 7,
            Finished = 8,
            Disconnect = 9
        };
        #endregion


        #region Member Variables
        /// <summary>
        /// Static and shared by all adapter instances. InitClass creates it once with the
        /// descriptors "isOnline" and "logEnable", and Init uses it to bind the two ValidBool
        /// members. FillDataItemDiscriptorList hands the same list to the GUI.
        /// </summary>
        static private DataItemDiscriptorList dataItemList_base;
        public DaliUnit_Base daliUnit;
        /// <summary>
        /// Holds byte[] packets waiting to be transmitted. It is only touched inside
        /// lock(sendQueueLocker), and that same object is the monitor the sender worker waits on.
        /// </summary>
        private Queue sendQueue = new System.Collections.Queue();
        private object sendQueueLocker = new object();
        /// <summary>
        /// Holds raw byte[] packets from the adapter until the receiver worker dispatches them. It
        /// is guarded by receiveQueueLocker, which is also that worker's wait monitor.
        /// </summary>
        private Queue receiveQueue = new System.Collections.Queue();
        private object receiveQueueLocker = new object();
        protected byte packageSize = 62;                                        //!< max. Anzahl Bytes im Datenpacket; dieser Wert muß von der abgeleiteteten Klasse auf den richtigen Wert gesetzt werden
        protected byte sendOffset;                                              //!< Offset des Send-Arrays, je nach Adapter kann der HW-Adapter weitere Datenbytes am Anfang des Arrays benötigen
        protected byte receiveOffset;                                           //!< Offset des Receive-Arrays, je nach Adapter kann der HW-Adapter weitere Datenbytes am Anfang des Arrays liefern
        public ValidBool isOnline;                                              //!< Anzeige, ob der Adapter online gegangen ist
        public ValidBool logEnable;                                             //!< Anzeige, ob aktuell die Log-Funktion zu Test-Zwecken aktiv sein soll 
        private Firmware ofwCreate = new Firmware();                            //!< Firmware-Image Datei erstellen
        private Firmware ofwUpdate = new Firmware();                            //!< Firmware Daten für Update
        private int resetSteps = 100;                                           //!< Anzahl der Reset Schritte               100 * 100ms = 10 Sek.
        /// <summary>
        /// Each reply callback and its tag hold only the latest registration. A new Send of the
        /// same kind overwrites both, so a reply reaches whoever sent last of that command number.
        /// </summary>
        private DlgSetUpdateData dlgSetUpdateData;                              //!< Adresse des Update-Callback
        private DlgSetClockData dlgSetClockData;                                //!< Adresse des Callback für "Clock" Nachricht 
        private DlgSetOptionData dlgSetOptionData;                              //!< Adresse des Callback für "Option" Nachricht 
        private DlgSetDiskData dlgSetDiskData;                                  //!< Adresse des Callback für "Disk" Nachricht 
        private object dlgSetDiskTag;
        private object dlgSetClockTag;
        private object dlgSetOptionTag;
        private DlgSetTesterData dlgSetTesterData;                              //!< Adresse des Callback für "Tester" Nachricht
        private object dlgSetTesterTag;
        private DlgSetConfigurationData dlgSetConfigurationData;
        private object dlgSetConfigurationTag;
        /// <summary>
        /// Both worker fields are filled by ThreadEx.StartThread through ref in StartWorker and
        /// cleared the same way in StopWorker.
        /// </summary>
        private ThreadEx thread_Send;
        private ThreadEx thread_Receive;

        /// <summary>
        /// Progress callback for a running firmware update. FirmwareUpdateStart sets it, and it is
        /// only invoked through UpdateWriteCall, which tolerates null.
        /// </summary>
        private UpdateWrite dlgFirmwareUpdate;
        /// <summary>
        /// Counts the data packets acknowledged during a firmware update. FirmwareUpdateStart sets
        /// it to 0 and SetUpdateData raises it by one per Data reply before reporting it as
        /// SendStep.
        /// </summary>
        private int sendStep;
        #endregion


        #region Construction
        /// <summary>
        /// Only sets the XML name. Init must run before the first send or ToString, because
        /// isOnline and logEnable stay null until then.
        /// </summary>
        public Adapter_Base()
        {
            xmlName = "Adapter_Base";
        }
        #endregion


        #region IDispose
        /// <summary>
        /// Stops the workers through the virtual AdapterTerminate and swallows any exception, so an
        /// override that throws cannot break disposal.
        /// </summary>
        public void Dispose()
        {
            try
            {
                AdapterTerminate();
            }
            catch { }
        }
        #endregion


        #region Thread

        /// <summary>
        /// Existing workers are stopped first, so a second Open does not leave two sender/receiver
        /// pairs waiting on the same queues. StartThread fills the ref fields, which is why Name
        /// and DoSleep can only be set afterwards, on the new instances.
        /// </summary>
        private void StartWorker()
        {
            StopWorker();
            ThreadEx.StartThread(ref thread_Send, new ThreadEx.ThreadStartEx(ThreadSend));
            thread_Send.Name = "Adapter-Sender";
            ThreadEx.StartThread(ref thread_Receive, new ThreadEx.ThreadStartEx(ThreadReceive));
            thread_Receive.Name = "Adapter-Receiver";
            thread_Send.DoSleep = false;
            thread_Receive.DoSleep = false;
        }

        /// <summary>
        /// Each worker is stopped with the same locker object it uses in Monitor.Wait, the sender's
        /// first and then the receiver's. Packets still in either queue are not removed here.
        /// </summary>
        private void StopWorker()
        {
            ThreadEx.StopThread(ref thread_Send, sendQueueLocker);
            ThreadEx.StopThread(ref thread_Receive, receiveQueueLocker);
        }


        //! Thread für Normaltransfer und Log taggen

        private void ThreadSend(Object sender)
        {
            // Each call takes at most one packet. Under the lock it waits until the queue has data
            // or the thread is told to terminate. TransmitRawData then runs outside the lock, so
            // producers can keep queueing during a slow transfer. An exception is swallowed, and
            // the packet that was dequeued is lost.
            try
            {
                ThreadEx thread = (ThreadEx)sender;
                byte[] data = null;
                lock (sendQueueLocker)
                {
                    while ((sendQueue.Count == 0) && (!thread.Terminate)) // loop against spurious wakeups
                        Monitor.Wait(sendQueueLocker);

                    if (sendQueue.Count > 0)
                    {
                        data = (byte[])sendQueue.Dequeue();
                    }
                }
                // A packet already dequeued when Terminate is set is dropped instead of
                // transmitted, so nothing goes out after a stop request.
                if ((data != null) && (!thread.Terminate))
                {
                    TransmitRawData(data);
                }

            }
            catch { }
        }

        /// <summary>
        /// Mirrors ThreadSend for incoming data. SetReceivedDataEx runs synchronously on this
        /// worker, so every DaliUnit call and every Disk, Clock, Option, Tester, Configuration or
        /// update callback runs on the receiver thread, not on the Windows Forms UI thread.
        /// </summary>
        private void ThreadReceive(Object sender)
        {
            TimeTest.LocTime("Tread Anfang");
            try
            {
                ThreadEx thread = (ThreadEx)sender;
                byte[] data = null;
                lock (receiveQueueLocker)
                {
                    while ((receiveQueue.Count == 0) && (!thread.Terminate)) // loop against spurious wakeups
                        Monitor.Wait(receiveQueueLocker);

                    if (receiveQueue.Count > 0)
                    {
                        data = (byte[])receiveQueue.Dequeue();
                    }
                }
TimeTest.LocTime("Tread vor Ex");
                // As on the send side, a packet dequeued after Terminate was set is discarded
                // without being dispatched.
                if ((data != null) && (!thread.Terminate))
                {
                    SetReceivedDataEx(data);

                }
            }
            catch { }
TimeTest.LocTime("Tread Ende");
        }
        #endregion


        #region Properties

        /// <summary>
        /// Read by FirmwareUpdateStart to size the update payload, one byte less than this value.
        /// </summary>
        public byte PackageSize
        {
            get { return (packageSize); }
        }

        /// <summary>
        /// The larger of the two offsets, for example sendOffset 1 and receiveOffset 2 give 2. The
        /// Send methods add it to packageSize when they allocate a buffer, so the command byte and
        /// payload still fit when the adapter prepends bytes.
        /// </summary>
        public byte MaxOffset
        {
            get { return (sendOffset > receiveOffset) ? sendOffset : receiveOffset; }
        }
        #endregion


        #region Init
        /// <summary>
        /// Later calls return without change. The descriptor names added here must match the names
        /// switched on in GetDataItemStringObject and checked in SendMessage.
        /// </summary>
        static public void InitClass()
        {
            if (dataItemList_base == null)
            {       // nur beim ersten Mal Instanz einer Adapter_Base-Klasse erzeugen
                dataItemList_base = new DataItemDiscriptorList();
                dataItemList_base.list.Add(new DataItemDiscriptor("isOnline"));
                dataItemList_base.list.Add(new DataItemDiscriptor("logEnable"));
            }
        }

        /// <summary>
        /// Must run before any send, receive dispatch or ToString. It sets up the static descriptor
        /// lists of this class and of two log-entry classes, then creates both flags as false, so a
        /// new adapter starts offline with logging off.
        /// </summary>
        public void Init()
        {
            InitClass();
            AdapterLog_DaliSequenceStep.InitClass();
            AdapterLog_TextMesssage.InitClass();

            isOnline = new Common.ValidBool(dataItemList_base.GetDataItemByName("isOnline"), this);
            isOnline.ValidWert = false;
            logEnable = new Common.ValidBool(dataItemList_base.GetDataItemByName("logEnable"), this);
            logEnable.ValidWert = false;
        }
        #endregion




        #region Communication
        /// <summary>
        /// die Nachricht wird weitergeleitet und wenn isOnline verändert wurde, 
        /// wird eine weitere Nachricht "toString" weitergeleitet.
        /// </summary>
        /// <param name="message"></param>
        public override void SendMessage(ChangeMessage message)
        {
            // When this adapter's own isOnline value changes, an extra "toString" change message
            // goes out before the original is forwarded. ToString depends on isOnline, so viewers
            // can refresh the Online/Offline text. The name is compared case-insensitively.
            if ((message.element == (Element)this) && (message.type == TypeMessage.ChangeValue))
            {
                if ((string.Compare(message.name, "isOnline", true) == 0))
                {
                    SendChangeMessage("toString");
                }
            }
            base.SendMessage(message);
        }
        #endregion




        #region Datenhaltung

        #region DataItemDiscriptorList

        /// <summary>
        /// diese Funktion stellt eine Liste (discriptor abgleitet von Dataitem) von Informationen zur Verfügung, die u.a. für eine
        /// Ansicht (GUI) notwendig sind.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="onlyDefault"></param>
        /// <param name="deep"></param>
        /// <param name="deepMax"></param>
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            // Descriptors of this level are added only when deep is between 1 and deepMax. With
            // deep 0 nothing is added here, but base is still called with the same values.
            if ((deep <= deepMax) && (deep > 0))
            {
                list.AddList(dataItemList_base);
            }
            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        /// <summary>
        /// ermitteln der Daten für den Eintrag im Baum als String
        /// </summary>
        /// <param name="discriptor"></param>
        /// <returns></returns>
        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            // Only the two descriptors registered in InitClass are handled here. Any other name
            // goes to the base implementation.
            switch (discriptor.Name)
            {
                case "isOnline": return isOnline.ToStringObject();
                case "logEnable": return logEnable.ToStringObject();
            }
            return base.GetDataItemStringObject(discriptor);
        }

        public override string ToString()
        {
            // Gives "<name>: Online" or "<name>: Offline" from the current isOnline value. That is
            // the text refreshed by the extra "toString" message in SendMessage.
            if (isOnline.Wert)
                return name + ": Online";
            return name + ": Offline";
        }
        #endregion
















        /// <summary>
        /// Stores the unit that Open, Close and the receive dispatch use. Null is accepted;
        /// SetReceivedDataEx then drops every incoming packet, including replies that registered
        /// callbacks are waiting for.
        /// </summary>
        public virtual void SetDaliUnit(DaliUnit_Base daliUnit)
        {
            if (daliUnit != null)
            {
                DaliPortContainer dpc = daliUnit.daliPortContainer;
            }
            this.daliUnit = daliUnit;
        }
        #endregion


        #region Open, Close
        /// <summary>
        /// Ausbauausnahme, von der abgeleiteten Klasse muß eine übernommen werden.
        /// diese Ausnahme kann man von der abgeleiteten Klasse nutzen um in der Funktion die 
        /// Überschreibung zu starten und die Methode zu übernehmen.
        /// </summary>
        /// <returns>true bei erfolgreichem starten und offen sein des Adapters</returns>
        public virtual bool Open()
        {
            // Calls baseOpen, whose result is always false, so a true result can only come from an
            // override.
            return baseOpen();
        }
        /// <summary>
        /// Ausbauausnahme, von der abgeleiteten Klasse muß eine übernommen werden.
        /// diese Ausnahme kann man von der abgeleiteten Klasse nutzen um in der Funktion die 
        /// Überschreibung zu starten und die Methode zu übernehmen.
        /// </summary>
        /// <param name="parDevice">Device Objekt mit, dem verbunden werden soll</param>
        /// <returns>true bei erfolgreichem starten und offen sein des Adapters</returns>
        public virtual bool Open(Adapter_BaseScan parDevice)
        {
            // parDevice is not used at this level. The call resets the DaliUnit communication and
            // starts the workers exactly like the parameterless overload.
            return baseOpen();
        }

        /// <summary>
        /// Setzt die Kommunikation der DaliUnit zurück und startet die Worker-Threads.
        /// </summary>
        /// <returns>immer false</returns>
        private bool baseOpen()
        {
            // The DaliUnit's communication state is cleared before the workers start, so it is
            // reset before any dispatch from the new receiver worker.
            if (daliUnit != null)
            {
                daliUnit.ClearCommunication();
            }
            StartWorker();
            return false;
        }

        /// <summary>
        /// Stoppt die Worker-Threads und setzt die DaliUnit offline.
        /// Sie sollte am besten am Ende in jeder Überschreibung aufgeruffen werden.
        /// </summary>
        public virtual void Close()
        {
            // Workers are stopped before the DaliUnit goes offline, so no dispatch runs while the
            // unit switches state. Packets still in the queues are not discarded.
            StopWorker();
            if (daliUnit != null)
            {
                daliUnit.GoOffline();
            }
        }
        /// <summary>
        /// Die Funktion stoppt den Workerthread
        /// </summary>
        public virtual void AdapterTerminate()
        {
            // Unlike Close, this only stops the worker threads and leaves the DaliUnit's online
            // state alone. Dispose and ScanDevices use it.
            StopWorker();
        }

        #region static functions

        /// <summary>
        /// Builds one combined list. For each product id selected by the flags, a temporary
        /// Adapter_USB is created, its devices are appended through ScanAdapter, and its workers
        /// are then stopped. The list is empty when no flag group matches or nothing is found.
        /// </summary>
        public static List<Adapter_BaseScan> ScanDevices(AdapterDevice parDeviceToScan)
        {
            List<Adapter_BaseScan> AllDevices = new List<Adapter_BaseScan>();
            Adapter_Base Scanner = null;
            unsafe
            {
                // A flag value that holds every bit of All scans both groups. Otherwise a group is
                // scanned only when all of its own flag bits are set. The Professional group tries
                // two product ids in turn.
                if ((AdapterDevice.All == (parDeviceToScan & AdapterDevice.All)) ||
                    (AdapterDevice.Professional == (parDeviceToScan & AdapterDevice.Professional)))
                {
                    short[] pidList = { 0x0048, 0x4001 };
                    foreach (short pid in pidList)
                    {
                        Scanner = new Adapter_USB(pid, IntPtr.Zero, false);
                        if (Scanner != null)
                        {
                            Scanner.ScanAdapter(AllDevices);
                            Scanner.AdapterTerminate();
                        }

                    }
                }

                if ((AdapterDevice.All == (parDeviceToScan & AdapterDevice.All)) ||
                    (AdapterDevice.Magic == (parDeviceToScan & AdapterDevice.Magic)))
                {
                    Scanner = new Adapter_USB(0x49, IntPtr.Zero, false);
                    if (Scanner != null)
                    {
                        Scanner.ScanAdapter(AllDevices);
                        Scanner.AdapterTerminate();
                    }
                }

                if (AdapterDevice.All != (parDeviceToScan & AdapterDevice.All))
                {

                }
            }
            return AllDevices;

        }

        /// <summary>
        /// The base returns a new empty list. ScanAdapter calls this method through virtual
        /// dispatch, so the devices come from the derived adapter's override.
        /// </summary>
        public virtual List<Adapter_BaseScan> ScanConnectedDevices()
        {
            return new List<Adapter_BaseScan>();
        }
        /// <summary>
        /// Scanne an einem Adapter nach allen erreichbaren Devices des Adapters 
        /// und füge es an die übergebende Liste.
        /// </summary>
        /// <param name="parAllDevices">Liste an der alle gefunden devices gehängt werden sollen</param>
        private void ScanAdapter(List<Adapter_BaseScan> parAllDevices)
        {
            // Any exception during scanning or copying is swallowed. A failing adapter therefore
            // adds nothing, or only the devices copied before the failure, and ScanDevices carries
            // on with the next product id.
            try
            {
                List<Adapter_BaseScan> actualDevices = new List<Adapter_BaseScan>();
                actualDevices = ScanConnectedDevices();
                foreach (Adapter_BaseScan device in actualDevices)
                {
                    parAllDevices.Add(device);
                }
            }
            catch
            {

            }
        }

        #endregion



        /// <summary>
        /// Verbinde mit einem Device.
        /// Das Device muss ein von Adapter_BaseScan abgeleitetes Device sein
        /// </summary>
        /// <param name="parDeviceToConnect">contains all Information that must be know to build a connection</param>
        /// <returns>A Adapter_Base Object that contains the Adapter to communicate with the Device</returns>
        static public Adapter_Base ConnectToDevice(Adapter_BaseScan parDeviceToConnect)
        {
            // The adapter is chosen by its class-name string. Only "Adapter_USB" is handled; a
            // null device or any other name returns null. It passes connectData and true, where
            // the scan path passes a product id and false.
            Adapter_Base connectAdapter = null;
            unsafe
            {
                if (parDeviceToConnect != null)
                {
                    switch (parDeviceToConnect.adapter)
                    {
                        case "Adapter_USB":
                            Adapter_USB usbAdapter = new Adapter_USB(parDeviceToConnect.connectData, IntPtr.Zero, true);
                            connectAdapter = usbAdapter;
                            break;
                    }
                }
            }
            return connectAdapter;
        }

        #endregion


        #region Base-Communication
        /// <summary>
        /// Funktion zum Senden eines DALI-Events zur Ansteuerung der DALI-Teilnehmer.
        /// Es wird ein Paket mit der Kommandonummer "0" und den Daten des Events gefüllt und in den Sendebuffer gelegt.
        /// Ist die Option "LogAktiv" gezogen (am Baum Knoten rechte Maustaste) wird durch Hinterlegung eines Log-Eintrags
        /// in der Klasse Liste dafür gesorgt, daß die Information im Log vom Anwender gesehen werden kann.
        /// Wird der Versand erfolgreich weitergegeben wird eine "true" zurück gelieftert, bei einem Fehler ein "false".
        /// </summary>
        /// <param name="daliEvent">Informationen über das Event</param>
        /// <returns></returns>
        public bool SendDaliEvent(DaliEvent daliEvent)
        {
            // Packet layout: command 0 at sendOffset, event bytes written by ToBinary from
            // sendOffset+1. There is no isOnline check here, but PutDataIntoSendBuffer refuses
            // while offline, so the method then returns false without logging.
            byte[] data = new byte[packageSize];
            data[sendOffset] = 0;
            daliEvent.ToBinary(data, (byte)(sendOffset + 1));
            // A log entry is created only after the packet has been queued, so the log never shows
            // a send that was refused.
            if (PutDataIntoSendBuffer(data))
            {
                if (logEnable.Wert)
                {
                    AdapterLog_DaliEvent adapterLog = new AdapterLog_DaliEvent(daliEvent, CommunicationDirection.Send);
                    Add(adapterLog);
                }
                return true;
            }
            return false;
        }


        /// <summary>
        /// Funktion zum Senden eines DALI-Sequencer-Schritts zur Ansteuerung des DALI-Sequencers.
        /// Es wird ein Paket mit der Kommandonummer "5" und den Daten des Schritts gefüllt und in den Sendebuffer gelegt.
        /// Ist die Option "LogAktiv" gezogen (am Baum Knoten rechte Maustaste) wird durch Hinterlegung eines Log-Eintrags
        /// in der Klasse Liste dafür gesorgt, daß die Information im Log vom Anwender gesehen werden kann.
        /// Wird der Versand erfolgreich weitergegeben wird eine "true" zurück gelieftert, bei einem Fehler ein "false".
        /// </summary>
        /// <param name="daliSequenceStep">Information zum Sequencer Event</param>
        /// <returns></returns>
        public virtual bool SendDaliSequenceStep(DaliSequenceStep daliSequenceStep)
        {
            // Returns false without building a packet when the adapter is offline or the step is
            // null. Command 5 packets go to the adapter's sequencer.
            if (isOnline.Wert && (daliSequenceStep != null))
            {
                byte[] data = new byte[packageSize];
                data[sendOffset] = 5;
                daliSequenceStep.ToBinary(data, (byte)(sendOffset + 1));
                if (PutDataIntoSendBuffer(data))
                {
                    if (logEnable.Wert)
                    {
                        AdapterLog_DaliSequenceStep adapterLog = new AdapterLog_DaliSequenceStep(daliSequenceStep, CommunicationDirection.Send);
                        Add(adapterLog);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Die Funktion sendet eine Textmeldung zum Adapter. 
        /// Die Daten werden für das Senden aufbereitet, in den Buffer gelegt 
        /// und beim erfolgreichen senden ein True zurück gegeben.
        /// Ist die Option "LogAktiv" gezogen (am Baum Knoten rechte Maustaste) wird durch Hinterlegung eines Log-Eintrags
        /// in der Klasse Liste dafür gesorgt, daß die Information im Log vom Anwender gesehen werden kann.
        /// </summary>
        /// <param name="text">zu sendender String</param>
        /// <returns></returns>
        public virtual bool SendTextMessage(string text)
        {
            if (isOnline.Wert && (text != null) && (text.Length > 0))
            {
                // The buffer is packageSize + MaxOffset long. With the default 62 and both offsets
                // 0 that is 62 bytes: command 1 at index 0 and the text from index 1.
                byte[] data = new byte[packageSize + MaxOffset];
                data[sendOffset] = 1;
                // StringToBinary refuses text that does not leave room. With 62 bytes and offset 1
                // the text may have at most 60 characters, and a longer text makes the method
                // return false without sending.
                if (StringToBinary(text, data, (byte)(sendOffset + 1)))
                {
                    if (PutDataIntoSendBuffer(data))
                    {
                        if (logEnable.Wert)
                        {
                            AdapterLog_TextMesssage adapterLog = new AdapterLog_TextMesssage(text, CommunicationDirection.Send);
                            Add(adapterLog);
                        }
                        return true;
                    }
                }
            }
            return false;

        }


        /// <summary>
        /// Funktion zum Senden einer Datenpaket für den Disk-Zugriff.
        /// Auf Grund der unterschiedlichen Befehlslänge wird ein Datenbuffer hier in der Funktion
        /// erstellt, dafür muß data[] vorher schon soweit reduziert sein wie die Information tatsächlich hat.
        /// Als Kommandonummer wird die "4" gesetzt.
        /// Callback und Tag werden für den Empfang der Antwort gemerkt, die durch die Funktion "DiskSetReceive" verarbeitet wird.
        /// </summary>
        /// <param name="data">Daten mit Ansteuerbyte(s)</param>
        /// <param name="dlgSetDiskData">callback für die Daten notwendig, hier ist die Adresse einzutragen</param>
        /// <param name="parTag">Information vom Aufrufer, die an den Callback zurück gegeben wird (nötig zur jeweiligen Zuordnung auf dem Aufrufer)</param>
        /// <returns>true wenn der Aufrug erfolgreich gesendet wurde</returns>
        public virtual bool DiskSend(byte[] data, DlgSetDiskData dlgSetDiskData, object parTag)
        {
            // The caller's bytes follow the command byte 4 unchanged. data must be no longer than
            // the buffer minus sendOffset minus 1, or the copy loop throws
            // IndexOutOfRangeException, which is not caught here.
            if (isOnline.Wert)
            {
                byte[] tempData = new byte[packageSize + MaxOffset];
                tempData[sendOffset] = 4;
                for (int i = 0; i < data.Length; i++)
                    tempData[sendOffset + 1 + i] = data[i];

                // Callback and tag are stored before the packet is queued, so they are in place
                // before any reply can be dispatched. They stay stored even when queueing fails.
                this.dlgSetDiskData = dlgSetDiskData;
                this.dlgSetDiskTag = parTag;

                if (PutDataIntoSendBuffer(tempData))
                {
                    if (logEnable.Wert)
                    {
                        AdapterLog_Disk adapterLog = new AdapterLog_Disk(data, CommunicationDirection.Send);
                        Add(adapterLog);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Funktion um Daten für einen Diskzugriff bereitzustellen.
        /// Die Daten hinter Offset und Kommandonummer werden in einen Buffer kopiert
        /// und an dlgSetDiskData übergeben.
        /// </summary>
        /// <param name="package">aktuelle Daten inklusive Ansteuerbyte</param>
        private void DiskSetReceive(byte[] package)
        {
            // Copies everything after the receive offset and command byte. For a 64-byte package
            // with receiveOffset 1, bytes 2..63 go to tempData[0..61]. A package longer than
            // packageSize + receiveOffset + 1 throws, and ThreadReceive swallows that. The
            // callback gets a fresh array on every call.
            byte[] tempData = new byte[packageSize];
            for (int i = 0; i < package.Length - receiveOffset - 1; i++)
                tempData[i] = package[receiveOffset + 1 + i];
            if (logEnable.Wert)
            {
                AdapterLog_Disk adapterLog = new AdapterLog_Disk(tempData, CommunicationDirection.Receive);
                Add(adapterLog);
            }
            if (dlgSetDiskData != null)
                dlgSetDiskData(tempData, dlgSetDiskTag);
        }


        /// <summary>
        /// Funktion zum Senden einer Datenpaket für den Update-Vorgang.
        /// Zu den Steuerbytes kommt noch der Offset, der für die eigentlichen Kommandos nicht berücksichtigt wird. Als Kommandonummer
        /// wird die "3" gesetzt.
        /// Der Callback wird für den Empfang der Antwort gemerkt, die durch die Funktion "UpdaterSetReceive" verarbeitet wird.
        /// Hinweis: Das Update an sich wird übergreifend von der Funktion "FirmwareUpdateStart" koordiniert.
        /// </summary>
        /// <param name="data">Daten mit Ansteuerbyte(s)</param>
        /// <param name="dlgSetUpdateData">callback für die Daten notwendig, hier ist die Adresse einzutragen</param>
        /// <returns>true wenn der Aufrug erfolgreich gesendet wurde</returns>
        public virtual bool UpdaterSend(byte[] data, DlgSetUpdateData dlgSetUpdateData)
        {
            // There is one update callback and no tag. The log entry keeps only data[0], the
            // updater command byte, so data must hold at least one byte when logging is on.
            // FirmwareUpdateStart and SetUpdateData are the callers that drive this sequence.
            if (isOnline.Wert)
            {
                byte[] tempData = new byte[packageSize + MaxOffset];
                tempData[sendOffset] = 3;
                for (int i = 0; i < data.Length; i++)
                    tempData[sendOffset + 1 + i] = data[i];
                this.dlgSetUpdateData = dlgSetUpdateData;
                if (PutDataIntoSendBuffer(tempData))
                {
                    if (logEnable.Wert)
                    {
                        AdapterLog_Updater adapterLog = new AdapterLog_Updater(data[0], CommunicationDirection.Send);
                        Add(adapterLog);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Funktion um Daten des Updaters bereitzustellen.
        /// Die Daten hinter Offset und Kommandonummer werden in einen Buffer kopiert
        /// und an dlgSetUpdateData übergeben.
        /// </summary>
        /// <param name="package">aktuelle Daten inklusive Ansteuerbyte</param>
        private void UpdaterSetReceive(byte[] package)
        {
            // Same copy rule as DiskSetReceive. The logged value and the first byte the callback
            // sees are the updater reply command at tempData[0].
            byte[] tempData = new byte[packageSize];
            for (int i = 0; i < package.Length - receiveOffset - 1; i++)
                tempData[i] = package[receiveOffset + 1 + i];
            if (logEnable.Wert)
            {
                AdapterLog_Updater adapterLog = new AdapterLog_Updater(tempData[0], CommunicationDirection.Receive);
                Add(adapterLog);
            }
            if (dlgSetUpdateData != null)
                dlgSetUpdateData(tempData);
        }

        /// <summary>
        /// Funktion zum Senden einer Datenpaket für den Clock-Zugriff.
        /// Als Kommandonummer wird die "2" gesetzt.
        /// Callback und Tag werden für den Empfang der Antwort gemerkt, die durch die Funktion "ClockSetReceive" verarbeitet wird.
        /// </summary>
        /// <param name="data">Daten mit Ansteuerbyte(s)</param>
        /// <param name="dlgSetClockData">callback für die Daten notwendig, hier ist die Adresse einzutragen</param>
        /// <param name="parTag">Information vom Aufrufer, die an den Callback zurück gegeben wird (nötig zur jeweiligen Zuordnung auf dem Aufrufer)</param>
        /// <returns>true wenn der Aufrug erfolgreich gesendet wurde</returns>
        public virtual bool ClockSend(byte[] data, DlgSetClockData dlgSetClockData, object parTag)
        {
            // Same packet pattern as DiskSend, with command number 2. The callback and tag are
            // kept for ClockSetReceive.
            if (isOnline.Wert)
            {
                byte[] tempData = new byte[packageSize + MaxOffset];
                tempData[sendOffset] = 2;
                for (int i = 0; i < data.Length; i++)
                    tempData[sendOffset + 1 + i] = data[i];

                this.dlgSetClockData = dlgSetClockData;
                dlgSetClockTag = parTag;

                if (PutDataIntoSendBuffer(tempData))
                {
                    if (logEnable.Wert)
                    {
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Funktion um Daten für einen Clockzugriff bereitzustellen.
        /// Die Daten hinter Offset und Kommandonummer werden in einen Buffer kopiert
        /// und an dlgSetClockData übergeben.
        /// </summary>
        /// <param name="package">aktuelle Daten inklusive Ansteuerbyte</param>
        private void ClockSetReceive(byte[] package)
        {
            // Copies the payload the same way as the other receive handlers and gives it, with the
            // tag stored by ClockSend, to the clock callback on the receiver thread.
            byte[] tempData = new byte[packageSize];
            for (int i = 0; i < package.Length - receiveOffset - 1; i++)
                tempData[i] = package[receiveOffset + 1 + i];
            if (logEnable.Wert)
            {
            }
            if (dlgSetClockData != null)
                dlgSetClockData(tempData, dlgSetClockTag);
        }


        /// <summary>
        /// Funktion zum Senden einer Datenpaket für den Option-Zugriff.
        /// Als Kommandonummer wird die "6" gesetzt.
        /// Callback und Tag werden für den Empfang der Antwort gemerkt, die durch die Funktion "OptionSetReceive" verarbeitet wird.
        /// </summary>
        /// <param name="data">Daten mit Ansteuerbyte(s)</param>
        /// <param name="dlgSetOptionData">callback für die Daten notwendig, hier ist die Adresse einzutragen</param>
        /// <param name="parTag">Information vom Aufrufer, die an den Callback zurück gegeben wird (nötig zur jeweiligen Zuordnung auf dem Aufrufer)</param>
        /// <returns>true wenn der Aufrug erfolgreich gesendet wurde</returns>
        public virtual bool OptionSend(byte[] data, DlgSetOptionData dlgSetOptionData, object parTag)
        {
            // Command number 6. The callback and tag are kept for OptionSetReceive and are
            // overwritten by the next OptionSend.
            if (isOnline.Wert)
            {
                byte[] tempData = new byte[packageSize + MaxOffset];
                tempData[sendOffset] = 6;
                for (int i = 0; i < data.Length; i++)
                    tempData[sendOffset + 1 + i] = data[i];

                this.dlgSetOptionData = dlgSetOptionData;
                dlgSetOptionTag = parTag;

                if (PutDataIntoSendBuffer(tempData))
                {
                    if (logEnable.Wert)
                    {
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Funktion um Daten für einen Optionzugriff bereitzustellen.
        /// Die Daten hinter Offset und Kommandonummer werden in einen Buffer kopiert
        /// und an dlgSetOptionData übergeben.
        /// </summary>
        /// <param name="package">aktuelle Daten inklusive Ansteuerbyte</param>
        private void OptionSetReceive(byte[] package)
        {
            // Same copy and callback pattern as ClockSetReceive. Nothing is delivered if
            // OptionSend has not registered a callback yet.
            byte[] tempData = new byte[packageSize];
            for (int i = 0; i < package.Length - receiveOffset - 1; i++)
                tempData[i] = package[receiveOffset + 1 + i];
            if (logEnable.Wert)
            {
            }
            if (dlgSetOptionData != null)
                dlgSetOptionData(tempData, dlgSetOptionTag);
        }

        /// <summary>
        /// Funktion zum Senden einer Datenpaket für den Tester-Zugriff.
        /// Als Kommandonummer wird die "7" gesetzt.
        /// Callback und Tag werden für den Empfang der Antwort gemerkt, die durch die Funktion "TesterSetReceive" verarbeitet wird.
        /// </summary>
        /// <param name="data">Daten mit Ansteuerbyte(s)</param>
        /// <param name="dlgSetTesterData">callback für die Daten notwendig, hier ist die Adresse einzutragen</param>
        /// <param name="parTag">Information vom Aufrufer, die an den Callback zurück gegeben wird (nötig zur jeweiligen Zuordnung auf dem Aufrufer)</param>
        /// <returns>true wenn der Aufrug erfolgreich gesendet wurde</returns>
        public virtual bool TesterSend(byte[] data, DlgSetTesterData dlgSetTesterData, object parTag)
        {
            // Command number 7. Only the first payload byte goes into the log entry, so data must
            // not be empty while logEnable is set.
            if (isOnline.Wert)
            {
                byte[] tempData = new byte[packageSize + MaxOffset];
                tempData[sendOffset] = 7;
                for (int i = 0; i < data.Length; i++)
                    tempData[sendOffset + 1 + i] = data[i];
                this.dlgSetTesterData = dlgSetTesterData;
                this.dlgSetTesterTag = parTag;

                if (PutDataIntoSendBuffer(tempData))
                {
                    if (logEnable.Wert)
                    {
                        AdapterLog_Tester adapterLog = new AdapterLog_Tester(data[0], CommunicationDirection.Send);
                        Add(adapterLog);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Funktion um Daten des Testers bereitzustellen.
        /// Die Daten hinter Offset und Kommandonummer werden in einen Buffer kopiert
        /// und an dlgSetTesterData übergeben.
        /// </summary>
        /// <param name="package">aktuelle Daten inklusive Ansteuerbyte</param>
        private void TesterSetReceive(byte[] package)
        {
            // The log entry records tempData[0], the first byte after the command. The whole
            // copied buffer goes to the tester callback together with its tag.
            byte[] tempData = new byte[packageSize];
            for (int i = 0; i < package.Length - receiveOffset - 1; i++)
                tempData[i] = package[receiveOffset + 1 + i];
            if (logEnable.Wert)
            {
                AdapterLog_Tester adapterLog = new AdapterLog_Tester(tempData[0], CommunicationDirection.Receive);
                Add(adapterLog);
            }
            if (dlgSetTesterData != null)
                dlgSetTesterData(tempData, dlgSetTesterTag);
        }


        /// <summary>
        /// Funktion zum Senden einer Datenpaket für den Configuration-Zugriff.
        /// Als Kommandonummer wird die "8" gesetzt, dient der Kommunikation auf den EEPROM.
        /// Callback und Tag werden für den Empfang der Antwort gemerkt, die durch die Funktion "ConfigurationSetReceive" verarbeitet wird.
        /// </summary>
        /// <param name="data">Daten mit Ansteuerbyte(s)</param>
        /// <param name="dlgSetConfigurationData">callback für die Daten notwendig, hier ist die Adresse einzutragen</param>
        /// <param name="parTag">Information vom Aufrufer, die an den Callback zurück gegeben wird (nötig zur jeweiligen Zuordnung auf dem Aufrufer)</param>
        /// <returns>true wenn der Aufrug erfolgreich gesendet wurde</returns>
        public virtual bool ConfigurationSend(byte[] data, DlgSetConfigurationData dlgSetConfigurationData, object parTag)
        {
            // Command number 8. Unlike the tester and updater logs, the whole caller array is
            // stored in the log entry.
            if (isOnline.Wert)
            {
                byte[] tempData = new byte[packageSize + MaxOffset];
                tempData[sendOffset] = 8;
                for (int i = 0; i < data.Length; i++)
                    tempData[sendOffset + 1 + i] = data[i];

                this.dlgSetConfigurationData = dlgSetConfigurationData;
                dlgSetConfigurationTag = parTag;

                if (PutDataIntoSendBuffer(tempData))
                {
                    if (logEnable.Wert)
                    {
                        AdapterLog_Configuration adapterLog = new AdapterLog_Configuration(data, CommunicationDirection.Send);
                        Add(adapterLog);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Funktion um Daten für einen Configurationzugriff bereitzustellen.
        /// Die Daten hinter Offset und Kommandonummer werden in einen Buffer kopiert
        /// und an dlgSetConfigurationData übergeben.
        /// </summary>
        /// <param name="package">aktuelle Daten inklusive Ansteuerbyte</param>
        private void ConfigurationSetReceive(byte[] package)
        {
            // The log entry holds the full packageSize copy, including trailing zeros beyond the
            // received payload.
            byte[] tempData = new byte[packageSize];
            for (int i = 0; i < package.Length - receiveOffset - 1; i++)
                tempData[i] = package[receiveOffset + 1 + i];
            if (logEnable.Wert)
            {
                AdapterLog_Configuration adapterLog = new AdapterLog_Configuration(tempData, CommunicationDirection.Receive);
                Add(adapterLog);
            }
            if (dlgSetConfigurationData != null)
                dlgSetConfigurationData(tempData, dlgSetConfigurationTag);
        }

        /// <summary>
        /// Funktion um einen Datenpacket mit dem Kommando Ping (254) zum Adapter senden zu können.
        /// Dient zu Testzwecken.
        /// </summary>
        /// <param name="number">Pingnummer</param>
        /// <returns>true bei Erfolg</returns>
        public virtual bool SendPing(byte number)
        {
            // Sends command 254 followed by the ping number in a packageSize buffer. A reply with
            // command 254 is only logged; no callback is involved.
            if (isOnline.Wert)
            {
                byte[] data = new byte[packageSize];

                data[sendOffset] = 254;
                data[sendOffset + 1] = number;
                if (PutDataIntoSendBuffer(data))
                {
                    if (logEnable.Wert)
                    {
                        AdapterLog_Ping adapterLog = new AdapterLog_Ping(number, CommunicationDirection.Send);
                        Add(adapterLog);
                    }
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Die Funktion stellt die Daten in den SendBuffer (ggf. existiert bereits ein Buffer).
        /// Der Thread nimmt sich den Buffer automatisch vor um an den Adapter zu senden.
        /// Zurück geliefert wird "true" (OK bearbeitet) oder "false" (Problem aufgetreten und abgelehnt).
        /// </summary>
        /// <param name="data">Datenpaket zum Versand über eine Adapteranbindung</param>
        /// <returns>true bei Erfolg</returns>
        public bool PutDataIntoSendBuffer(byte[] data)
        {
            // The only place where packets enter the send queue. It refuses while offline.
            // PulseAll wakes the sender worker blocked in Monitor.Wait. The array itself is
            // queued, since the cast does not copy, so the caller must not change it afterwards.
            // Exceptions are reported and give false.
            bool ok = false;
            try
            {
                if (isOnline.Wert)
                {
                    lock (sendQueueLocker)
                    {
                        sendQueue.Enqueue(data);
                        Monitor.PulseAll(sendQueueLocker);
                    }
                    ok = true;
                }
            }
            catch (Exception e)
            {
                errorOut.Report(e, errorOut.ShowType.ErrorDebug);
            }
            return ok;
        }


        /// <summary>
        /// diese Funktion muß von der abgeleiteten Klasse implementiert werden, um das Datenpaket
        /// tatsächlich an den Adapter zu übertragen.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public virtual bool TransmitRawData(byte[] data)
        {
            // The base transmits nothing and returns false. ThreadSend ignores the return value,
            // so a failed transmission is not reported back to the sending method.
            return false;
        }



        /// <summary>
        /// Diese Funktion wird aufgerufen, wenn Daten vom Adapter empfangen wurden.
        /// Die Daten werden in den Empfangsbuffer gelegt und der Empfangs-Thread wird per Monitor.PulseAll
        /// benachrichtigt, da diese Funktion von einem anderen Thread aufgerufen wird.
        /// </summary>
        /// <param name="data"></param>
        public void SetReceivedData(byte[] data)
        {
            // Accepts packets whatever the isOnline state. The array reference is queued, so the
            // producer must hand over a buffer it no longer writes to. The lock and PulseAll pair
            // with the Wait in ThreadReceive.
            try
            {
                lock (receiveQueueLocker)
                {
                    receiveQueue.Enqueue(data);
                    Monitor.PulseAll(receiveQueueLocker);
                }
            }
            catch (Exception e)
            {
                errorOut.Report(e, errorOut.ShowType.ErrorDebug);
            }
        }

        /// <summary>
        /// Die Funktion entscheidet ob Dali oder Dali-Event oder ... es ist.
        /// </summary>
        /// <param name="data"></param>
        private void SetReceivedDataEx(byte[] data)
        {
            // Without a DaliUnit every packet is dropped, including replies that Disk, Clock or
            // update callbacks are waiting for. Command numbers not listed fall through the switch
            // and are ignored.
            if (daliUnit != null)
            {
                switch (data[receiveOffset])                 // Zuordnung per Kommandonummer, die von allen Adaptern bzw. ihrer 
                {                                            // entsprechenden Software einheitlich vergeben sind
                    case 0:                                                           // DaliEvent
                        // The event is parsed and logged even when the port container is null.
                        // Only the forwarding step is skipped in that case.
                        DaliEvent daliEvent = new DaliEvent(data, (byte)(receiveOffset + 1));
                        if (logEnable.Wert)
                        {
                            AdapterLog_DaliEvent adapterLog = new AdapterLog_DaliEvent(daliEvent, CommunicationDirection.Receive);
                            Add(adapterLog);
                        }
                        if (daliUnit.daliPortContainer != null)
                        {
                            daliUnit.daliPortContainer.SetReceivedDaliEvent(daliEvent);
                        }
                        break;
                    case 1:                                                             // Textmeldung vom Adapter
                        string text = BinaryToString(data, (byte)(receiveOffset + 1));
                        if (logEnable.Wert)
                        {
                            AdapterLog_TextMesssage adapterLog = new AdapterLog_TextMesssage(text, CommunicationDirection.Receive);
                            Add(adapterLog);
                        }
                        // Text from the adapter goes to the DaliUnit whether or not logging is on.
                        // Logging only adds a copy to the log.
                        daliUnit.ReceiveTextMessage(text);
                        break;
                    case 2:                                                             // Clock
                        ClockSetReceive(data);
                        break;
                    case 3:                                                             // Update: beim Update-Befehlen
                        UpdaterSetReceive(data);
                        break;
                    case 4:                                                             // Diskzugriff
                        DiskSetReceive(data);
                        break;
                    case 5:                                                             // DaliSequenz im Adapter
                        // Unlike case 0, a sequence step is neither parsed nor logged without a
                        // port container. The whole case is skipped.
                        if (daliUnit.daliPortContainer != null)
                        {
                            DaliSequenceStep daliSequenceStep = new DaliSequenceStep(data, (byte)(receiveOffset + 1));
                            if (logEnable.Wert)
                            {
                                AdapterLog_DaliSequenceStep adapterLog = new AdapterLog_DaliSequenceStep(daliSequenceStep, CommunicationDirection.Receive);
                                Add(adapterLog);
                            }
                            daliUnit.daliPortContainer.SetReceivedDaliSequenceStep(daliSequenceStep);
                        }
                        break;
                    case 6:                                                             // Option
                        OptionSetReceive(data);
                        break;
                    case 7:                                                             // Tester
                        TesterSetReceive(data);
                        break;
                    case 8:
                        ConfigurationSetReceive(data);                                  // Configuration, für Kommunikation mit EEPROM
                        break;
                    // A ping reply is only recorded in the log. Its number is the byte right after
                    // the command.
                    case 254:                                                           // Ping: dient zu Testzwecken
                        if (logEnable.Wert)
                        {
                            AdapterLog_Ping adapterLog = new AdapterLog_Ping(data[receiveOffset + 1], CommunicationDirection.Receive);
                            Add(adapterLog);
                        }
                        break;

                }
            }
        }


        /// <summary>
        /// Funktion zur Umsetzung eines Strings nach Binär für die Übertragung zum Adapter
        /// </summary>
        /// <param name="s"></param>
        /// <param name="data"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public bool StringToBinary(string s, byte[] data, byte offset)
        {
            // Each char is cut to its low 8 bits by the byte cast, so characters above 255 arrive
            // changed. Example: "ABC" with offset 1 fills data[1..3]. The zero goes into the last
            // element; bytes between the text and that element keep their value, which is zero in
            // SendTextMessage's new buffer, so the text ends right after the C.
            if (s == null || data == null || s.Length >= data.Length - offset)
                return false;
            char[] ch = s.ToCharArray();
            for (int i = 0; i < s.Length; i++)
                data[i + offset] = (byte)ch[i];
            data[data.Length - 1] = 0;  //das Nullbyte wird ohne weitere Reduktion auch an den Empfänger gesendet (hilft bei der Umsetzung auf der Empfängerseite)

            return true;
        }

        /// <summary>
        /// Funktion zur Umsetzung eines Characterarrays nach string für die Übertragung vom Adapter
        /// </summary>
        /// <param name="data"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public string BinaryToString(byte[] data, byte offset)
        {
            // Reads from offset up to the first zero byte or the end of the array. Each byte
            // becomes the char with the same code. An offset at or past the array length, or a
            // null array, gives an empty string.
            StringBuilder sb = new StringBuilder();
            if (data != null && data.Length > offset)
            {
                for (int i = offset; i < data.Length; i++)
                {
                    if (data[i] == 0) break;
                    sb.Append((char)data[i]);
                }
            }

            return sb.ToString();
        }

        #endregion


        #region Firmware

        #region FirmwareFileCreate

        /// <summary>
        /// Sind die erstellten Firmwaredaten gültig, werden sie in die *.OFW Datei geschrieben.
        /// Das Zielverzeichnis wird bei Bedarf angelegt.
        /// <returns>true wenn es geklappt hat ansonsten false</returns>
        // Verwendung: daDisplayActualData: EEPROM-Update
        /// </summary>
        public bool FirmwareFileCreateStart(string parFileNameOfw)
        {
            // Writes only when the image built by FirmwareFileCreateDataSet passes isValid(false).
            // Any exception from directory creation or writing turns into false.
            bool ok = false;
            try
            {
                if (ofwCreate.isValid(false))
                {

                    // For a bare file name GetDirectoryName returns an empty string. No directory
                    // is created then, and the file is written relative to the current directory.
                    string path = Path.GetDirectoryName(parFileNameOfw);
                    if (!string.IsNullOrEmpty(path) && !Directory.Exists(path))                    //Prüfung vorhandenes Zielverzeichnis
                        Directory.CreateDirectory(path);
                    ofwCreate.Write2File(parFileNameOfw);
                    ok = true;
                }
            }
            catch
            {
                ok = false;
            }
            return ok;
        }
        /// <summary>
        /// Informiert über die Gültigkeit der aktuellen Firmware
        /// </summary>
        /// <returns>True wenn die Daten im Programmspeicher gültig sind</returns>
		// Verwendung: daDisplayActualData: EEPROM-Update
        public bool FirmwareFileCreateDataIsValid() { return ofwCreate.isValid(false); }

        /// <summary>
        /// Erstellt eine Hardwareabhängige Entry in ofwCreate.
        /// Es wird darauf verzichtet die entsprechende Hardware für ein Produkt zu testen,
        /// da das effektiv auch zu keinem Nutzen führt, da man auch ein Image ohne irgend
        /// eine Hardware erstellen kann.
        /// </summary>
        /// <param name="parFe">enthält Daten für Produkthardware und Dateinamen</param>
		// Verwendung: daDisplayActualData: EEPROM-Update
        /// <returns></returns>
        public bool FirmwareFileCreateDataSet(FirmwareEntry parFe)
        {
            // ofwCreate is reset before anything else, so an earlier image is discarded even if
            // this call fails. Hardware entries with idHw 0, a missing .bin file, or a loaded size
            // of 0 are skipped. The result needs at least one added entry and isValid(false). The
            // single & always runs the validity check.
            bool ok = false;
            ofwCreate.Reset();
            ofwCreate.VersionMajor = parFe.versionMajor;
            ofwCreate.VersionMinor = parFe.versionMinor;
            ofwCreate.Comment = parFe.comment;
            ofwCreate.IdProduct = parFe.idProduct;
            try
            {
                foreach (FirmwareEntryHardware feHW in parFe.entryHW)
                {
                    if (feHW.idHw != 0 && File.Exists(feHW.fileNameBin))
                    {
                        FirmwareEntryHardware fe = new FirmwareEntryHardware();
                        fe.idHw = feHW.idHw;
                        fe.BufferFromFile(feHW.fileNameBin);
                        if (fe.size != 0)
                        {
                            ofwCreate.firmwareEntry.entryHW.Add(fe);
                           
                        }
                    }
                }
                ok = !(ofwCreate.firmwareEntry.entryHW.Count == 0);
            }

            catch { ok = false; }
            return ok & ofwCreate.isValid(false);
        }
        #endregion


        #region FirmwareUpdate

        /// <summary>
        /// Die Funktion öffnet die angegebene OFW Datei, Zwischenspeichert alle Daten konsequent.
        /// Liefert true wenn die Datei geöffnet werden konnte eine Firmware ist und prinzipiell gültige
        /// Daten enthält (checksumme)
        /// </summary>
        /// <param name="parFilenameOfw"></param>
        /// <param name="parProduct"></param>
        /// <param name="parHardware"></param>
        /// <returns>Datei einlesen erfolgreich ?</returns>
		// Verwendung: daDisplayFirmware: Laden einer HEX-Datei
        public bool FirmwareUpdateFileRead(string parFilenameOfw, Firmware.Product parProduct, Firmware.Hardware parHardware)
        {
            // ReadFromFile replaces whatever ofwUpdate held before. The product/hardware entry is
            // selected only when the file passes isValid(false), and any exception while reading
            // or selecting returns false.
            bool ok = false;
            try
            {

                ofwUpdate.ReadFromFile(parFilenameOfw);
                if (ofwUpdate.isValid(false))
                {
                    ok = ofwUpdate.SelectFirmwareEntry(parProduct, parHardware);
                    ok = true;
                }
            }
            catch
            {
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// These read-only views always show the image last loaded by FirmwareUpdateFileRead, and
        /// SendMode changes while an update is running.
        /// </summary>
        public string FirmwareUpdateComment { get { return (ofwUpdate.Comment); } }
        public string FirmwareUpdateDate { get { return (ofwUpdate.Dt.ToString()); } }
        public string FirmwareUpdateVersion { get { return (ofwUpdate.Version); } }
        public Firmware.Hardware FirmwareUpdateHW { get { return (ofwUpdate.IdHw); } }
        public Firmware.UpdaterSendMode FirmwareUpdateSendMode { get { return (ofwUpdate.SendMode); } }
        public Firmware.Product FirmwareUpdateProduct { get { return (ofwUpdate.IdProduct); } }
        public int FirmwareUpdateSize { get { return (ofwUpdate.Size); } }

        /// <summary>
        /// Informiert über die Gültigkeit der aktuellen Firmware
        /// </summary>
        /// <returns>True wenn die Daten im Programmspeicher gültig sind</returns>
		// Verwendung: daDisplayFirmware: Laden einer HEX-Datei mit "Overload"-Methode (selber Datennamen)
        public bool FirmwareUpdateFileIsValid() { return ofwUpdate.isValid(true); }

        /// <summary>
        /// Die Funktion beginnt die Übertragung der geladenen Firmeware zum Adapter
        /// Für die Übergabe des Status und der weiteren Aktionen an das Dialogfenster
        /// ist die Delegate Funktion dlgFirmwareUpdate zuständig. 
		/// Es wird die Anzahl der zu sendenden Pakete ermittelt und gemeldet, danach wird
		/// das Info-Kommando gesendet; die weiteren Schritte übernimmt SetUpdateData.
        /// </summary>
        /// <param name="parDlgUpdate"></param>
        /// <returns></returns>
		// Verwendung: daDisplayFirmware: beim Update-Button starten
        public bool FirmwareUpdateStart(UpdateWrite parDlgUpdate)
        {
            // The update runs only for an image that passes isValid(true). Counters are reset and
            // the payload is limited to PackageSize - 1 bytes, because UpdaterSend puts command 3
            // before the data. The total packet count is reported, the Info command is queued with
            // SetUpdateData as reply handler, and each reply then triggers the next step.
            bool started = false;
            int sum;
            if (ofwUpdate.isValid(true))
            {
                // an der Ofw Klasse Reset aufrufen
                ofwUpdate.ResetCounter();
                // PackageMaxSize an der ofw Klasse setzen
                ofwUpdate.PackageMaxSize = (byte)(PackageSize - 1);
                // Callback-Adresse übernehmen
                dlgFirmwareUpdate = parDlgUpdate;
                // sendStep auf 0 setzen
                sendStep = 0;
                // berechnen der Anzahl der Send-Schritte
                int i = ofwUpdate.Size / ofwUpdate.PackageDataSize;
                // Rounds up to whole packets and adds one for the Info packet. Example: Size 1000
                // and PackageDataSize 60 give 16 full packets plus 1 partial, and 18 is reported
                // as SendCount.
                int r;
                if ((ofwUpdate.Size % ofwUpdate.PackageDataSize) == 0)
                    r = 0;
                else
                    r = 1;
                sum = i + r;
                // 1 aufstocken für Initialisierung
                sum++;
                // Callback-Funktion aufrufen
                //Nach der Übergabe der Summe der zu Sendenen Pakete die Callbackroutine wecken. Diese zeigt in der Progressbar sumen Fenster die Gesamtpakete an
                UpdateWriteCall(UpdateStep.SendCount, sum, "");
                // Daten in ofw.SendBuffer legen
                ofwUpdate.FillSendData(Firmware.UpdaterCommand.Info);
                // Sleep(0) only gives up the rest of the time slice. The Info packet is queued
                // right after the first SendStep report, which carries 0.
                Thread.Sleep(0);
                // Callback-Funktion aufrufen
                UpdateWriteCall(UpdateStep.SendStep, sendStep, "");
                // UpdaterSend(ofw.SendBuffer)
                UpdaterSend(ofwUpdate.SendBuffer, new DlgSetUpdateData(SetUpdateData));
                started = true;
            }
            return started;
        }
		//Zwischenfunktion, ruft den Update-Callback auf, sofern er gesetzt ist
		// Verwendung: daDisplayFirmware: Update durchführen
        private void UpdateWriteCall(UpdateStep parUpdateStep, int parData, string parTxt)
        {
            // Progress reports are dropped quietly when no update callback is set.
            if (dlgFirmwareUpdate != null)
                dlgFirmwareUpdate(parUpdateStep, parData, parTxt);
        }
        /// <summary>
        /// Die Funktion verarbeitet die gelesenen Daten aus dem Controller
        /// und sendet abhängig vom Sendemodus das nächste Paket,
        /// meldet einen Fehler oder startet nach erhaltener Checksumme das Update.
        /// </summary>
        /// <param name="data"></param>
        private void SetUpdateData(byte[] data)
        {
            // Runs on the receiver worker as the update reply callback. FillReceiveData processes
            // the reply, and then SendMode selects the next action. Data and Checksum each re-send
            // SendBuffer with this method as handler, so the chain goes on one reply at a time.
            // Error, or a mode not listed, ends the chain.
            ofwUpdate.FillReceiveData(data);
            switch (ofwUpdate.SendMode)
            {
                case Firmware.UpdaterSendMode.Data:
                    sendStep++;
                    UpdateWriteCall(UpdateStep.SendStep, sendStep, "");
                    Thread.Sleep(0);
                    UpdaterSend(ofwUpdate.SendBuffer, new DlgSetUpdateData(SetUpdateData));
                    break;
                case Firmware.UpdaterSendMode.Checksum:
                    UpdateWriteCall(UpdateStep.Checksum, 0, ofwUpdate.GetLastError);
                    Thread.Sleep(0);
                    UpdaterSend(ofwUpdate.SendBuffer, new DlgSetUpdateData(SetUpdateData));
                    break;
                case Firmware.UpdaterSendMode.Error:
                    UpdateWriteCall(UpdateStep.Error, 0, ofwUpdate.GetLastError);
                    break;
                // After StartUpdate is queued, Disconnect is reported and the method waits
                // resetSteps × 100 ms, 100 × 100 ms = 10 s by default, reporting each step. The
                // whole wait blocks the receiver thread, so no other incoming packet is dispatched
                // until Finished is reported.
                case Firmware.UpdaterSendMode.ChecksumReceived:
                    UpdateWriteCall(UpdateStep.ChecksumOK, 0, "");
                    ofwUpdate.FillSendData(Firmware.UpdaterCommand.StartUpdate);
                    Thread.Sleep(0);
                    UpdaterSend(ofwUpdate.SendBuffer, new DlgSetUpdateData(SetUpdateData));
                    UpdateWriteCall(UpdateStep.SendStep, 0, "");          // 0 = Dummyanzeige
                    UpdateWriteCall(UpdateStep.Disconnect, 0, "");        // 0 = Dummyanzeige
                    UpdateWriteCall(UpdateStep.ResetCount, resetSteps, "");
                    for (int i = 0; i < resetSteps; i++)
                    {
                        UpdateWriteCall(UpdateStep.ResetStep, i + 1, "");
                        Thread.Sleep(100);
                    }
                    // SendMode is set to None before Finished is reported, so the update
                    // properties show the run as done.
                    ofwUpdate.SendMode = Firmware.UpdaterSendMode.None;
                    UpdateWriteCall(UpdateStep.Finished, 0, "");
                    break;
            }
        }
        #endregion

        #endregion

    }
}
