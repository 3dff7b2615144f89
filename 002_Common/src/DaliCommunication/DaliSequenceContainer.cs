/*
 * Holds the queue of sequences for one port and sends them one after another. Each sequence's
 * result callback is pointed at DaliSequenceResultHandler, which moves sendIndex on, updates the
 * progress channel and sends the next sequence until the queue is done. Finished then reports to
 * the owner and resets sendIndex. Send prepares and starts in one call; MakeSendReady followed by
 * StartReadySending splits the two steps so several ports can start together. A cancel either ends
 * sending at once or sets a flag that is checked when the next result arrives.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace DaliCommunication
{
    public class DaliSequenceContainer
    {
        protected DataItemDiscriptorList list = null;
        /// <summary>
        /// Position in the current descriptor list during CaptureSequences; -1 means the walk must
        /// first settle on an element and its list.
        /// </summary>
        private int itemIndex = 0;
        private SendResultEventHandler dlgResult = null;
        private DaliPort daliPort;
        /// <summary>
        /// Index of the sequence being sent. Above 0 means sending is under way, which blocks a new
        /// start; Finished sets it back to 0.
        /// </summary>
        private int sendIndex = 0;
        private Progress progress;
        private byte progressChannel;
        /// <summary>
        /// Created once and then reused, so the same delegate that is added to the progress cancel
        /// event can later be removed by Finished.
        /// </summary>
        public CancelProgressEventHandler dlgCancelProgressEventHandler;
        /// <summary>
        /// Set by a deferred cancel, and read when the next sequence result arrives.
        /// </summary>
        private bool flagCancel;
        /// <summary>
        /// Set by MakeSendReady and cleared by StartReadySending, so one preparation allows only
        /// one start.
        /// </summary>
        private bool sendingIsReady;
        /// <summary>
        /// True from the first sequence being sent until Finished; blocks a new start.
        /// </summary>
        private bool isSending;


        public List<DaliSequence> container = new List<DaliSequence>();
      
        protected bool flagReset = false;
        protected int port;
        
        public DaliSequenceContainer(byte port)
        {
            this.port = port;
        }

        public bool FlagReset
        {
            get { return (flagReset); }
            set { flagReset = value; }
        }

        public int Port 
        {
            get { return port;}
        }
        

        /// <summary>
        /// The sequence is appended with no size limit and no duplicate check.
        /// </summary>
        public bool Add(DaliSequence daliSequence)
        {
            container.Add(daliSequence);
            return (true);
        }

        /// <summary>
        /// Returns the name of the current descriptor, or an empty string when there is no list or
        /// the index is out of range.
        /// </summary>
        public string GetItemName()
        {
            if (list != null && itemIndex >= 0 && itemIndex < list.Count)
                return (list.list[itemIndex].Name);
            return ("");
        }

        /// <summary>
        /// Walks the element chain from element and lets each element add its sequences to this
        /// container through AddSendSequence, once per descriptor. If sendList is null, each
        /// element supplies its own descriptor list; otherwise sendList is used. The chain moves
        /// with Down, then Up, and the walk ends with true when neither moves. It returns false if
        /// the root element has no descriptors.
        /// </summary>
        public bool CaptureSequences(Element element, DataItemDiscriptorList sendList, bool flagReset)
        {
            ElementListChain elc = new ElementListChain(element);
            bool flagList = false;
            this.flagReset = flagReset;

            list = sendList;
            if (list == null)
            {
                flagList = true;
            }
            itemIndex = -1;

            while (true)
            {
                // Elements that are only containers add nothing; the walk passes them by moving
                // Down, or Up if Down fails.
                if (itemIndex == -1)
                {
                    if ((elc.ActualElement.IsOnlyContainer))
                    {
                        if (!elc.ActualChainItem.Down())
                        {
                            if (!elc.ActualChainItem.Up())
                            {
                                return (true);
                            }
                            continue;
                        }
                    }
                    // Without a given list, the list is dropped here so it is fetched again for
                    // each new element.
                    if (flagList)
                        list = null;
                    if (list == null)
                    {
                        list = elc.ActualElement.GetSendDiscriptorList(null, flagReset);
                        if (list == null || list.Count == 0)
                        {
                            if (elc.ActualChainItem.IsOnlyRoot())
                                return (false);
                        }
                    }
                    itemIndex = 0;
                }
                // itemIndex moves on after each call, and the element reads it through
                // GetItemName.
                bool emitSetVar0 = elc.ActualElement.AddSendSequence(this);
                itemIndex++;

                // Once the list is used up, the chain moves on and itemIndex goes back to -1 so
                // the next element can be set up.
                if (list == null || itemIndex >= list.Count)
                {
                    if (!elc.ActualChainItem.Down() && !elc.ActualChainItem.Up())
                    {
                        return (true);
                    }
                    else
                        itemIndex = -1;
                }
            }
        }

        /// <summary>
        /// Binds this container to its port and the progress channel, but sends nothing yet.
        /// Returns false if sending is already under way, the queue is empty or the port is not
        /// found. Call StartReadySending afterwards to begin.
        /// </summary>
        public bool MakeSendReady(DaliPortContainer daliPortContainer, Progress progress, byte progressChannel, SendResultEventHandler dlgResult)
        {
            if (sendIndex > 0 || isSending || container.Count == 0)
                return (false);
            daliPort = (DaliPort)daliPortContainer.GetElement(port);
            if (daliPort != null)
            {
                this.dlgResult = dlgResult;
                this.progress = progress;
                this.progressChannel = progressChannel;
                flagCancel = false;
                if (this.progress != null)
                {
                    if (dlgCancelProgressEventHandler == null)
                    {
                        dlgCancelProgressEventHandler = new CancelProgressEventHandler(this.CancelProgress);
                    }
                    // Registering the handler every time is balanced by Finished, which removes it
                    // when sending ends.
                    this.progress.OnCancelProgress -= dlgCancelProgressEventHandler;
                    this.progress.OnCancelProgress += dlgCancelProgressEventHandler;
                    // The progress channel count grows so this channel exists; channel 3 needs a
                    // Size of at least 4.
                    if (this.progress.Size <= this.progressChannel)
                        this.progress.Size = (byte)(this.progressChannel + 1);
                    // One progress step per queued sequence.
                    progress.SetStepCount(this.progressChannel, (uint)this.container.Count);
                }
                sendingIsReady = true;
                return (true);
            }
            return (false);
        }

        /// <summary>
        /// Sends the first queued sequence, but only after MakeSendReady; the flag is cleared first
        /// so a second call returns false.
        /// </summary>
        public bool StartReadySending()
        {
            if (sendIndex > 0 || container.Count == 0)
                return (false);
            if (sendingIsReady)
            {
                sendingIsReady = false;
                DaliSequence daliSequence = container[sendIndex];
                daliSequence.dlgResult = new DaliSequenceResultEventHandler(DaliSequenceResultHandler);
                return (SendFirstSequence(daliSequence));
            }
            return (false);
        }


        /// <summary>
        /// Sends the first sequence. A refusal finishes the container and is reported by the
        /// return value only, not by the owner's callback.
        /// </summary>
        private bool SendFirstSequence(DaliSequence daliSequence)
        {
            isSending = true;
            if (daliPort.SendSequence(daliSequence))
                return (true);
            this.dlgResult = null;
            Finished(false, TypeSequenceResult.UnknownError);
            return (false);
        }

        /// <summary>
        /// Does the same preparation as MakeSendReady and then sends the first sequence at once.
        /// The result of the port's SendSequence is returned.
        /// </summary>
        public bool Send(DaliPortContainer daliPortContainer, Progress progress, byte progressChannel, SendResultEventHandler dlgResult)
        {
            if (sendIndex > 0 || isSending || container.Count == 0)
                return (false);
            daliPort = (DaliPort)daliPortContainer.GetElement(port);
            if (daliPort != null)
            {
                this.dlgResult = dlgResult;
                this.progress = progress;
                this.progressChannel = progressChannel;
                flagCancel = false;
                if (this.progress != null)
                {
                    if (dlgCancelProgressEventHandler == null)
                    {
                        dlgCancelProgressEventHandler = new CancelProgressEventHandler(this.CancelProgress);
                    }
                    this.progress.OnCancelProgress += dlgCancelProgressEventHandler;
                    if (this.progress.Size <= this.progressChannel)
                        this.progress.Size = (byte)(this.progressChannel + 1);
                    progress.SetStepCount(this.progressChannel, (uint)this.container.Count);
                }
                DaliSequence daliSequence = container[sendIndex];
                    daliSequence.dlgResult = new DaliSequenceResultEventHandler(DaliSequenceResultHandler);
                    return (SendFirstSequence(daliSequence));
            }
            return (false);
        }

        /// <summary>
        /// Runs when a sequence has finished. On Ok it moves sendIndex on and sends the next
        /// sequence, or finishes with success after the last one. A failed result, a failed send or
        /// a pending cancel finishes with UnknownError. With three sequences, the third Ok makes
        /// sendIndex 3 and calls Finished(true).
        /// </summary>
        public void DaliSequenceResultHandler(byte port, TypeSequenceResult result, DaliSequence s)
        {
            bool retVal = false;
            if (!isSending)
                return;
            // A deferred cancel takes effect here, between sequences, rather than at the moment it
            // was requested.
            if (flagCancel)
            {
                Finished(false, TypeSequenceResult.UnknownError);
                return;
            }
            if (result == TypeSequenceResult.Ok)
            {
                retVal = true;
                this.sendIndex++;
                if (progress != null)
                    progress.SetStep(progressChannel, (uint)this.sendIndex);

                if (sendIndex < container.Count)
                {
                    DaliSequence daliSequence = container[sendIndex];
                    daliSequence.dlgResult = new DaliSequenceResultEventHandler(DaliSequenceResultHandler);
                    retVal = daliPort.SendSequence(daliSequence);
                }
                else
                {
                    Finished(true, TypeSequenceResult.Ok);
                }
                
            }

            // Also covers a non-Ok result, because retVal only becomes true on the Ok path.
            if (!retVal)
            {
                Finished(false, TypeSequenceResult.UnknownError);
            }       
        }
        /// <summary>
        /// The owner's callback runs first. Then the progress channel is closed and the cancel
        /// handler removed, and sendIndex is reset so the container can send again.
        /// </summary>
        private void Finished(bool ok, TypeSequenceResult error)
        {
            if (dlgResult != null)
                dlgResult(ok, error);
            if (progress != null && dlgCancelProgressEventHandler != null)
            {
                progress.SetStepFinished(progressChannel);
                progress.OnCancelProgress -= dlgCancelProgressEventHandler;
            }
            sendIndex = 0;
            isSending = false;
        }

        /// <summary>
        /// With inAnyCase, sending ends now with an error; otherwise it ends when the next sequence
        /// result comes in.
        /// </summary>
        public void CancelProgress(bool inAnyCase)
        {
            if (inAnyCase)
            {
                Finished(false, TypeSequenceResult.UnknownError);
                return;
            }
            flagCancel = true;
        }
    }
}
