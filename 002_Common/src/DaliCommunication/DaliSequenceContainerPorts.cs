/*
 * Keeps one sequence container per port and runs their sending as one operation. Each started
 * container reports back to SendResult, which counts down the started ports. When the count
 * reaches zero it reports success only if every port succeeded. A non-zero count means an
 * operation is still running and blocks a new start.
 */
using System;
using System.Collections.Generic;

namespace DaliCommunication
{
    public class DaliSequenceContainerPorts
    {
        /// <summary>
        /// Port numbers double as list indexes, since the constructor gives container i port i.
        /// </summary>
        public List<DaliSequenceContainer> list = new List<DaliSequenceContainer>();

        private SendResultEventHandler dlgResult;
        private DaliPortContainer daliPortContainer;
        /// <summary>
        /// Number of containers that have started sending and not yet reported; SendResult counts
        /// it down.
        /// </summary>
        private byte startSendChannels = 0;
        /// <summary>
        /// Reset to true when each send operation begins, and cleared by any port that reports a
        /// failure.
        /// </summary>
        private bool flagSendResult = false;

        
        public byte Count
        {
            get { return ((byte) list.Count); }
        }


        public DaliSequenceContainerPorts(byte portCount)
        {
            for (byte i = 0; i < portCount; i++)
            {
                DaliSequenceContainer daliSequenceContainer = new DaliSequenceContainer(i);
                list.Add(daliSequenceContainer);
            }
        }

        public bool AddSequence(DaliSequence sequence, byte port)
        {
            if (port >= list.Count)
                return (false);
            return (list[port].Add(sequence));
        }
        /// <summary>
        /// Every container walks the same element; the result is false if any one of them fails.
        /// </summary>
        public bool CaptureSequences(Common.Element element, Common.DataItemDiscriptorList sendList, bool flagReset)
        {
            bool retVal = true;
            foreach (DaliSequenceContainer daliSequenceContainer in list)
            {
                if (!daliSequenceContainer.CaptureSequences(element, sendList, flagReset))
                    retVal = false;
            }
            return (retVal);
        }

        /// <summary>
        /// Prepares each container, handing out progress channels one after another only to
        /// containers that succeed. With progressChannel 2, if ports 0 and 2 are ready and port 1
        /// has nothing queued, they get channels 2 and 3. The result is false if any container
        /// could not be prepared.
        /// </summary>
        public bool MakeSendReady(DaliPortContainer daliPortContainer, Common.Progress progress, byte progressChannel, SendResultEventHandler dlgResult)
        {
            bool retVal = true;
            this.daliPortContainer = daliPortContainer;
            if (this.daliPortContainer == null || startSendChannels > 0)
                return (false);

            this.dlgResult = dlgResult;
            flagSendResult = true;

            byte channel = 0;
            foreach (DaliSequenceContainer daliSequenceContainer in list)
            {
                if (daliSequenceContainer.MakeSendReady(daliPortContainer, progress, (byte)(progressChannel + channel), new SendResultEventHandler(SendResult)))
                    channel++;
                else
                    retVal = false;
            }
            return (retVal);
        }

        /// <summary>
        /// Counts each container that starts, so SendResult knows how many reports to wait for;
        /// containers that were not prepared return false and are not counted.
        /// </summary>
        public bool StartReadySending()
        {
            bool retVal = true;
            foreach (DaliSequenceContainer daliSequenceContainer in list)
            {
                if (daliSequenceContainer.StartReadySending())
                    startSendChannels++;
                else
                    retVal = false;
            }
            return (retVal);
        }
        /// <summary>
        /// Starts every container at once. Because the progress channel comes from the running
        /// count of started ports, channels stay consecutive even when some ports are skipped.
        /// </summary>
        public bool Send(DaliPortContainer daliPortContainer, Common.Progress progress, byte progressChannel, SendResultEventHandler dlgResult)
        {
            bool retVal = true;
            this.daliPortContainer = daliPortContainer;
            if (this.daliPortContainer == null || startSendChannels > 0)
                return (false);

            this.dlgResult = dlgResult;
            flagSendResult = true;

            foreach (DaliSequenceContainer daliSequenceContainer in list)
            {
                if (daliSequenceContainer.Send(daliPortContainer, progress, (byte)(progressChannel + startSendChannels), new SendResultEventHandler(SendResult)))
                    startSendChannels++;
                else
                    retVal = false;
            }
            return (retVal);
        }
        public bool Send(DaliPortContainer daliPortContainer)
        {
            return (Send(daliPortContainer, null, 0, null));
        }

        /// <summary>
        /// Extra reports that arrive after the count reaches zero are ignored. Only the last
        /// outstanding report calls the owner's callback, with success only if no port failed.
        /// </summary>
        public void SendResult(bool ok, TypeSequenceResult error)
        {
            if (startSendChannels == 0)
                return;
            startSendChannels--;
            if (!ok)
                flagSendResult = false;
            if (startSendChannels == 0 && dlgResult != null)
            {
                if (flagSendResult)
                    dlgResult(true, TypeSequenceResult.Ok);
                else
                    dlgResult(false, TypeSequenceResult.UnknownError);
            }
        }

    }
}
