/*
 * Runs a settings scan on each enabled bus port by walking a list of data item descriptors and,
 * for each one, a tree of nested elements. ScanManagerPorts creates one ScanManager_List per port
 * whose bit is set in the port mask and starts them all. Each ScanManager_List keeps a chain of
 * links from the root element down to the element being scanned. Each step either finishes at once
 * or sends a bus sequence and waits for DaliSequenceResultHandler, which continues the walk. A
 * shared Progress object gets one channel per port, and its cancel event sets a flag that is
 * checked before each step.
 */
using System;
using System.Collections.Generic;

using Common;

namespace DaliCommunication
{
    public class ScanManager_List : ScanManager_Base
    {

        #region members & properties

        /// <summary>
        /// Descriptors to scan in order; itemIndex indexes this list and the scan ends when
        /// itemIndex reaches its Count.
        /// </summary>
        private DataItemDiscriptorList list;
        /// <summary>
        /// Called once with the overall outcome from Finished, true only when every list item was
        /// scanned.
        /// </summary>
        private ScanResultEventHandler dlgResult;

        private int itemIndex;

        public int ItemIndex
        {
            get { return itemIndex; }
            set { itemIndex = value; }
        }
        
        /// <summary>
        /// Root link of the element chain; deeper links hang off chainDown, and the last link is
        /// the element being scanned.
        /// </summary>
        private ScanManager_ListChain chain;


        public Element ActualElement
        {
            get
            {
                return this.ActualChainItem.element;
            }
        }
        public int ContainerIndex
        {
            get
            {
                return this.ActualChainItem.containerIndex;
            }
            set
            {
                this.ActualChainItem.containerIndex = value;
             }
        }
        /// <summary>
        /// Follows chainDown from the root to the last link, so the deepest pushed element is the
        /// current one; null only when no root was given.
        /// </summary>
        public ScanManager_ListChain ActualChainItem
        {
            get
            {
                if( chain == null )
                {
                    return null;
                }
                ScanManager_ListChain chainAct = chain;
                while (true )
                {
                    if( chainAct.chainDown == null )
                    {
                        return chainAct;
                    }
                    chainAct = chainAct.chainDown;
                }
            }
        }

        Progress progress;
        /// <summary>
        /// Channel index within progress that this port reports on, assigned by ScanManagerPorts as
        /// offset plus port index.
        /// </summary>
        byte progressChannel;

        /// <summary>
        /// Set by CancelProgress and read only at the start of NextStep, so a cancel takes effect
        /// at the next step or bus reply, not mid-sequence.
        /// </summary>
        bool flagCancel;

        public CancelProgressEventHandler dlgCancelProgressEventHandler;

        public byte port;

        public ScanManager_List subScan;

        #endregion

        public ScanManager_List(DataItemDiscriptorList list)
        {
            this.list = list;
        }
        public ScanManager_List(DataItemDiscriptorList list, Element element, DaliPort daliPort, ScanResultEventHandler dlgResult)
        {
            this.list = list;
            this.chain = new ScanManager_ListChain(element);
            this.daliPort = daliPort;
            this.dlgResult = dlgResult;
            this.progress = null;
            this.progressChannel = 0;
        }

        public ScanManager_List(DataItemDiscriptorList list, Element element, DaliPort daliPort, ScanResultEventHandler dlgResult, Progress progress, byte progressChannel)
        {
            this.list = list;
            this.chain = new ScanManager_ListChain(element);
            this.daliPort = daliPort;
            this.dlgResult = dlgResult;
            this.progress = progress;
            this.progressChannel = progressChannel;
            // Cancel subscription and step count are set only when both progress and list exist;
            // Finished unsubscribes only if this handler was set, which keeps the two balanced.
            if (this.progress != null && list != null )
            {
                if (dlgCancelProgressEventHandler == null)
                {
                    dlgCancelProgressEventHandler = CancelProgress;
                }
                this.progress.OnCancelProgress += dlgCancelProgressEventHandler;
                // One progress step per list item, so the bar advances per descriptor, not per
                // nested element.
                this.progress.SetStepCount( progressChannel, (uint)list.Count );
            }
        }

        public override string GetItemName()
        {
            if (list != null && itemIndex < list.Count)
                return list.list[itemIndex].Name;
            else
                return "";
        }
        /// <summary>
        /// On an Ok reply the element stores the sequence result; if it accepts and wants another
        /// sequence (Run), wait for the next reply. Otherwise NextStep(true) moves on without
        /// calling ScanStep again for this element. Any other result ends the whole port scan as
        /// failed.
        /// </summary>
        public override void DaliSequenceResultHandler(byte port, TypeSequenceResult result, DaliSequence sequence)
        {
            if (result == TypeSequenceResult.Ok)
            {
                if (ActualElement.SetScanStepResult(this, sequence))
                {
                    if (this.ActualElement.ScanStep(this) == TypeQueryDataItemResult.Run)
                    {
                        return;
                    }
                }
                NextStep(true);
                return;
            }
            Finished(false);
        }
        /// <summary>
        /// Nothing happens unless list, chain and port are all set; progress for this channel is
        /// reset to 0 before the first step. The result is false on every path.
        /// </summary>
        public override bool Start()
        {
            if (list != null && chain != null && daliPort != null)
            {
                if( progress != null )
                {
                    progress.SetStep(progressChannel, 0);
                }
                NextStep(false);
            }
            return false;
        }


        /// <summary>
        /// With search true, the first pass skips ScanStep, because the reply handler already
        /// finished the current element. Ok moves to the next element, Run returns to wait for a
        /// bus reply, and InUse loops to call ScanStep again at once.
        /// </summary>
        void NextStep(bool search)
        {
            TypeQueryDataItemResult ret = TypeQueryDataItemResult.Ok;
            if (flagCancel)
            {
                Finished(false);
                return;
            }

            while (true)
            {
                if (!search)
                {
                    ret = ActualElement.ScanStep(this);
                }
                search = false;
                switch (ret)
                {
                    case TypeQueryDataItemResult.NotPossible:
                        Finished(false);
                        return;
                    case TypeQueryDataItemResult.Ok:
                        if (!NextElement())
                        {
                            if (list.Count <= itemIndex)
                            {
                                // NextElement has already finished the scan
                                return;
                            }
                            itemIndex++;
                            if (progress != null)
                            {
                                progress.SetStep(progressChannel, (uint)itemIndex);
                            }
                            if (list.Count <= itemIndex)
                            {
                                // All done              
                                Finished(true);
                                return;
                            }
                        }
                        break;
                    case TypeQueryDataItemResult.Run:
                        return;
                    case TypeQueryDataItemResult.InUse:
                        break;
                }
            }
        }
        /// <summary>
        /// Moves the deepest link to its next child and pushes a link for it. If that element has
        /// no children left, the link is removed and its parent is tried, climbing as far as the
        /// root. Example: with containerIndex 1 and Count 2, the increment gives 2, which is not
        /// below 2, so the walk climbs.
        /// </summary>
        bool NextElement()
        {
            ScanManager_ListChain chainAct = ActualChainItem;

            while (true)
            {
                chainAct.containerIndex++;
                if (chainAct.containerIndex < chainAct.element.Count)
                {
                    break;
                }
                if (chainAct.chainUp == null)
                {
                    // The root is exhausted: reset to -1 so the next increment starts the same
                    // tree again at child 0 for the next list item.
                    chainAct.containerIndex = -1;                    
                    // No next element
                    itemIndex++;
                    if (progress != null)
                    {
                        progress.SetStep(progressChannel, (uint)itemIndex);
                    }
                    // Example: with 3 items, finishing item index 2 makes itemIndex 3, so 3 <= 3
                    // ends the scan as successful.
                    if (list.Count <= itemIndex)
                    {
                        // All done              
                        Finished(true);
                        return false;
                    }
                    return true;
                }
                chainAct = chainAct.Delete();
            }
            chainAct.Add(new ScanManager_ListChain(chainAct.element.GetElement(chainAct.containerIndex)));
            return true;
        }

        /// <summary>
        /// Reports the result before clearing progress, and marks the channel finished and drops
        /// the cancel subscription so a later cancel no longer reaches this scanner.
        /// </summary>
        void Finished(bool ok)
        {
            if (dlgResult != null)
            {
                dlgResult(ok);
            }
            if( progress != null )
            {
                if( dlgCancelProgressEventHandler != null )
                {
                    progress.SetStepFinished(progressChannel);
                    progress.OnCancelProgress -= dlgCancelProgressEventHandler;
                }
            }
        }

        public void CancelProgress(bool inAnyCase)
        {
            flagCancel = true;
        }
    }

    public class ScanManagerPorts
    {
        protected List<ScanManager_List> scanManagerListContainer = new List<ScanManager_List>();


        /// <summary>
        /// Channels are offset plus port index. Example: offset 1, three ports and mask 0b101 give
        /// SetSize(4). Ports 0 and 2 scan on channels 1 and 3, and channel 2 gets a step count of
        /// 0.
        /// </summary>
        public ScanManagerPorts(DataItemDiscriptorList list, Element element, DaliPortContainer daliPortContainer, uint portMask, ScanResultEventHandler dlgResult, Progress progress, byte progressChannelOffset)
        {
            if (daliPortContainer != null)
            {
                if (progress != null)
                {
                    progress.SetSize( (byte)(progressChannelOffset + daliPortContainer.Count ));
                }
                for (byte i = 0; i < daliPortContainer.Count; i++)
                {
                    // Bit i of portMask enables port i; disabled ports still get a zero-step
                    // channel so they do not show as pending.
                    if ((portMask & (1 << i)) != 0 )
                    {
                        DaliPort dp = (DaliPort)daliPortContainer.GetElement(i);
                        ScanManager_List sml = new ScanManager_List(list, element, dp, dlgResult, progress, (byte)(progressChannelOffset + i));
                        scanManagerListContainer.Add(sml);
                    }
                    else
                    {
                        if( progress != null )
                        {
                            progress.SetStepCount( (byte)(progressChannelOffset + i), 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns how many port scans reported themselves active through Start.
        /// </summary>
        public byte Start()
        {
            byte scanActive = 0;
            foreach (ScanManager_List sm in scanManagerListContainer)
            {
                if (sm.Start())
                {
                    scanActive++;
                }
            }
            return scanActive;
        }
    }
}
