/*
 * Runs a scan of one data item on one element over a bus port as a loop of steps. Start asks the
 * element for a step, and the element sends a sequence through SendSequence, which attaches
 * DaliSequenceResultHandler. When the sequence completes successfully, the handler passes it to
 * the element and starts the next step if the element asks for one. UserIndex is spare state the
 * element keeps between steps.
 */
using System;
using Common;

namespace DaliCommunication
{
    public class ScanManager_Base
    {
        protected DaliPort daliPort = null;
        protected Element element = null;
        protected String dataItemName;
        protected bool syrovioGearFactoryModeEnabled = false;
        public bool SpyEnabled
        {
            get { return false; }
        }

        byte userIndex = 0;
        public byte UserIndex
        {
            get{return userIndex;}
            set{userIndex = value;}
        }

        /// <summary>
        /// Returns -1 when no port is attached.
        /// </summary>
        public int Port
        {
            get
            {
                if (daliPort == null)
                {
                    return -1;
                }

                return daliPort.port;
                
            }
        }

        public ScanManager_Base()
        {

        }

        public ScanManager_Base(Element element, DaliPort daliPort, string dataItemName)
        {
            this.element = element;
            this.daliPort = daliPort;
            this.dataItemName = dataItemName;

        }

        public virtual string GetItemName()
        {
            return dataItemName;
        }

        /// <summary>
        /// Both Ok and Run count as success, where Run means a sequence is pending. Any other
        /// result, or a missing element, gives false.
        /// </summary>
        public virtual bool Start()
        {
            if (this.element != null)
            {
                Common.TypeQueryDataItemResult queryResult = this.element.ScanStep(this);
                if ((queryResult == TypeQueryDataItemResult.Ok) || (queryResult == TypeQueryDataItemResult.Run))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A failed sequence ends the scan without a message. The scan continues only on an OK
        /// result when SetScanStepResult returns true.
        /// </summary>
        public virtual void DaliSequenceResultHandler(byte port, TypeSequenceResult result, DaliSequence sequence)
        {
            if (result == TypeSequenceResult.Ok)
            {
                if (element.SetScanStepResult(this, sequence))
                {
                    this.Start();
                }
            }
        }

        /// <summary>
        /// Attaches the result handler before sending, so every reply runs through this manager.
        /// Without a port the method returns false and nothing is sent.
        /// </summary>
        public bool SendSequence(DaliSequence sequence)
        {
            if (this.daliPort != null)
            {
                sequence.dlgResult = DaliSequenceResultHandler;
                return this.daliPort.SendSequence(sequence);
            }
            return false;
        }

        /// <summary>
        /// The first call sends a fixed five-command sequence and returns false; later calls return
        /// true. The flag is set whether or not the send succeeds.
        /// </summary>
        public bool IfGearFactoryModeEnabled()
        {
            if (!syrovioGearFactoryModeEnabled)
            {
                DaliSequence newSequence = null;
                newSequence = new DaliSequence(TypePriority.Layer3);
                newSequence.AddSyrovioCommand(254, 79, false, null);
                newSequence.AddSyrovioCommand(254, 83, false, null);
                newSequence.AddSyrovioCommand(254, 82, false, null);
                newSequence.AddSyrovioCommand(254, 65, false, null);
                newSequence.AddSyrovioCommand(254, 77, false, null);
                SendSequence(newSequence);
                syrovioGearFactoryModeEnabled = true;
                return false;
            }
            return true;
        }



    }
}
