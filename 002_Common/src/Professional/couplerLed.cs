/*
 * Keeps track of coupler channel LEDs that are switched on, sends the DALI command lists that turn
 * them on or off, and repeats identify commands from a background timer. couplerLed holds the
 * values for one LED: serial, port, address, mode and the time it was last switched.
 * couplerLedList builds a couplerLed from the caller's arguments, looks it up by serial in
 * ledOnList and sends commands through Global.data.SendDaliCmdLst together with daliUnit. The
 * timer starts in the constructor and runs until Dispose, which also empties the list.
 */
using System;
using System.Collections.Generic;
using System.Threading;
namespace Professional 
{
    #region Class coupleLed
    public class couplerLed
    {
        /// <summary>
        /// Set only by couplerLedList.SwitchLedOn when a command goes out, and DateTime.MinValue
        /// until then.
        /// </summary>
        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }    
        Common.ValidString serial = new Common.ValidString();
        Common.ValidByte port = new Common.ValidByte();
        Common.ValidByte address = new Common.ValidByte();

        public switchMode Mode
        {
            get { return mode; }
        }
        switchMode mode = switchMode.identify;

        public byte Port
        {
            get { return port.Wert; }
        }
        public string Serial
        {
            get { return serial.Text; }
        }
        public byte Address
        {
            get { return address.Wert; }
        }

        DateTime startTime = DateTime.MinValue;

        public couplerLed(string parSerial, byte parPort, byte parAddress, switchMode parMode)
        {
            serial.ValidText = parSerial;
            port.ValidWert = parPort;
            address.ValidWert = parAddress;
            mode = parMode;
        }
        /// <summary>
        /// True only when serial, port and address all report Valid.
        /// </summary>
        public bool isValid()
        {
            bool ret = false;
            ret = serial.Valid && port.Valid && address.Valid;
            return ret;
        }
        public enum switchMode
        {
            displayValue = 1,    // färben
            identify = 2,        // leuchten
        }


    }
    #endregion

    public class couplerLedList : Common.Element, IDisposable
    {
        //**************************************************************
        // setzt die LEDs an den Kopplerkanälen
        // aufleuchtende LEDs werden vom Timer nach 25 sec erneut gesetzt

        const int timerLedTick = 200;   // 200 ms timer tick
        /// <summary>
        /// Passed along with every command list that is sent, and set back to null by Dispose.
        /// </summary>
        public DaliCommunication.DaliUnit_Base daliUnit = null;
        
        
        /// <summary>
        /// The timer starts here with a due time of zero, so its first tick runs at once and then
        /// every 200 ms.
        /// </summary>
        public couplerLedList()
        {
            TimerStart();
            xmlName = "couplerLedList";
        }
        public void Dispose()
        {
            TimerStop();
            daliUnit = null;
        }
        #region Timer
        // aufleuchtende LEDs müssen alle 25 sec einmal gesetzt werden
        void TimerLed(object sender)
        {
            // Runs on a thread-pool thread every 200 ms, and the lock on ledQueueLocker guards
            // ledOnList while it is walked. Only identify LEDs are refreshed. Once more than 25 s
            // have passed since StartTime, SwitchLedOn resends the command and restamps the stored
            // object, so an LED switched at t=0 is resent on the first tick after t=25 s.
            // displayValue LEDs are sent once and never refreshed.
            lock (ledQueueLocker)
            {
                foreach (couplerLed led in ledOnList)
                {
                    // An exception for one LED is swallowed, so the remaining LEDs are still
                    // refreshed.
                    try
                    {
                        TimeSpan x = DateTime.Now - led.StartTime;
                        if (x.TotalSeconds > 25)
                        {
                            switch (led.Mode)
                            {
                                case couplerLed.switchMode.identify:   // aufleuchten    
                                    SwitchLedOn(led);      
                                    break;
                            }

                        }
                    }
                    catch {}
                }
            }
        }
        #endregion

        #region public
        private bool isConnected()
        {
            bool ret = false;
            if (daliUnit != null && daliUnit.IsOnline())
            {
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// Builds a couplerLed from the arguments and acts only if an entry with the same serial is
        /// in ledOnList. It then sends the off commands for the arguments' mode, port and address
        /// and removes that entry; the stored entry's port, address and mode are not compared.
        /// Nothing is sent for an LED that is not in the list.
        /// </summary>
        public void LedOff(string parSerial, byte parPort, byte parAddress, couplerLed.switchMode parMode)
        {
            int ledIndex;
            couplerLed led = null;
            led = GetSwitchingLed(parSerial, parPort, parAddress, parMode);
            if (led != null)
            {
                lock (ledQueueLocker)
                {
                    ledIndex = GetIndex(led);
                    if (ledIndex != -1)
                    {
                        this.SwitchLedOff(led);
                        ledOnList.RemoveAt(ledIndex);
                    }
                }
            }

        }
        /// <summary>
        /// Sends the on commands and adds the LED only when no entry with the same serial is
        /// listed, so another port or address of the same coupler is ignored until the first is
        /// switched off. StartTime is stamped before the add, so the first refresh comes about 25 s
        /// later.
        /// </summary>
        public void LedOn(string parSerial, byte parPort, byte parAddress, couplerLed.switchMode parMode)
        {
            int ledIndex;
            couplerLed led = null;
            led = GetSwitchingLed(parSerial, parPort, parAddress, parMode);
            if (led != null)
            {
                lock (ledQueueLocker)
                {
                    ledIndex = GetIndex(led);
                    if (ledIndex == -1)
                    {
                        this.SwitchLedOn(led);
                        ledOnList.Add(led);
                    }
                }
            }

        }
        #endregion
        #region privat
        couplerLed GetSwitchingLed(string parSerial, byte parPort, byte parAddress, couplerLed.switchMode parMode)
        {
            couplerLed retLed = null; 
            retLed = new couplerLed(parSerial, parPort,parAddress, parMode);
            return retLed;
        }
       
        /// <summary>
        /// Linear search that matches on Serial only and returns -1 when nothing matches.
        /// </summary>
        int GetIndex(couplerLed parCouplerLed)
        {
            int ret = -1;
            for (int i= 0; i<ledOnList.Count; i++)
            {
                if (ledOnList[i].Serial == parCouplerLed.Serial)
                { 
                    ret = i; 
                    break; 
                }
            }
            return ret;
        }
        // setze die Led aus
        private void SwitchLedOff(couplerLed parCouplerLed)
        {
            // Identify mode sends one entry with SendMode.None. displayValue sends two entries,
            // the second addressed to the LED's Address. Exceptions from building or sending the
            // list are swallowed.
            try
            {
                List<daliCmdEntry> daliCmd = new List<daliCmdEntry>();
                switch (parCouplerLed.Mode)
                {
                    case couplerLed.switchMode.identify:
                       daliCmd.Add(new daliCmdEntry((byte)161, (byte)255, (byte)0, SendMode.None, parCouplerLed.Port));
                       break;
                   case couplerLed.switchMode.displayValue:   // eigene Kanaladresse. Hier IST immer nur ein Kanal aktiv 
                        // 00000000 10100011 11111111 00000000
                        daliCmd.Add(new daliCmdEntry((byte)163, (byte)255, (byte)0, SendMode.None, parCouplerLed.Port));
                        daliCmd.Add(new daliCmdEntry(parCouplerLed.Address, (byte)195, (byte)0, SendMode.Send2Address, parCouplerLed.Port));
                       break;
                }
                Professional.Global.data.SendDaliCmdLst(daliCmd, parCouplerLed.Port, true, daliUnit);
            }
            catch {}
        }

        private void SwitchLedOn(couplerLed parCouplerLed)
        {
            try
            {
                List<daliCmdEntry> daliCmd = new List<daliCmdEntry>();
                switch (parCouplerLed.Mode)
                {
                    case couplerLed.switchMode.identify:
                        daliCmd.Add(new daliCmdEntry(parCouplerLed.Address, (byte)192, (byte)12, SendMode.Send2Address, parCouplerLed.Port));
                        parCouplerLed.StartTime = DateTime.Now;
                        break;
                    case couplerLed.switchMode.displayValue:
                        // 00000000 10100011 11111111 00000001
                        daliCmd.Add(new daliCmdEntry((byte)163, (byte)255, (byte)1, SendMode.None, parCouplerLed.Port));
                        daliCmd.Add(new daliCmdEntry(parCouplerLed.Address, (byte)195, (byte)0, SendMode.Send2Address, parCouplerLed.Port));
                        parCouplerLed.StartTime = DateTime.Now;
                        break;
                }
                Professional.Global.data.SendDaliCmdLst(daliCmd, parCouplerLed.Port, true, daliUnit);
            }
            catch { }
        }
        #endregion
        #region timer
        // Liste der Leds die einzeln leuchten
        List<couplerLed> ledOnList = new List<couplerLed>();
        public object ledQueueLocker = new object();
        System.Threading.Timer timerSetLed = null;
        void TimerStart()
        {
            TimerStop();
            timerSetLed = new System.Threading.Timer(new TimerCallback(TimerLed), null, 0, timerLedTick);
        }

        /// <summary>
        /// Clears ledOnList before disposing the timer, so a restart or Dispose forgets every lit
        /// LED without sending off commands.
        /// </summary>
        void TimerStop()
        {
            ledOnList.Clear();
            if (timerSetLed != null)
            {
                timerSetLed.Dispose();
                timerSetLed = null;
            }
        }
        #endregion
    }
}
