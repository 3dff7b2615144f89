/*
 * Holds the bytes of one device memory bank, indexed by address, and the named items read from
 * them, and takes part in a scan driven by ScanManager_Base. A scan step first lets a subclass
 * check once whether the bank exists. It then sends, for the requested item, a sequence that
 * selects the bank and address and queries each byte. The reply comes back through
 * SetScanStepResult, which stores each byte and notifies the items covering it. The command and
 * existence methods are empty here, so subclasses supply the bus commands and the port.
 */
using System;
using System.Collections.Generic;
using Common;

namespace DaliCommunication
{
    public class MemoryBank : Common.Element
    {
        public byte bankNumber;

        /// <summary>
        /// Grows on demand in SetMemoryValue. Entries between stored addresses are placeholders
        /// until they are read.
        /// </summary>
        public List<Common.ValidByte> dataArray = new List<Common.ValidByte>();

        /// <summary>
        /// Null until the first AddDescriptionItem. While it is null, scans return at once and
        /// lookups fall back to the base class.
        /// </summary>
        public List<MemoryBankDescriptionItem> descriptionItemContainer = null;

        /// <summary>
        /// Valid tells whether existence has been checked; Wert tells whether the bank exists.
        /// </summary>
        public ValidBool bankExisting = new ValidBool();
        public Element device = null;

        public MemoryBank()
        {
            this.xmlName = "MemoryBank";
            this.name = "MemoryBank";
        }

        public MemoryBank(Element device, byte bankNumber)
        {
            this.device = device;
            this.bankNumber = bankNumber;

            this.xmlName = "MemoryBank";
            this.name = "MemoryBank";
        }

        /// <summary>
        /// Items are listed only for a depth from 1 to deepMax; the base entries are always added
        /// afterwards.
        /// </summary>
        public override void FillDataItemDiscriptorList(Common.DataItemDiscriptorList list, bool onlyDefault,  int deep, int deepMax)
        {
            if ((deep <= deepMax) && (deep > 0) && (descriptionItemContainer != null))
            {
                foreach(MemoryBankDescriptionItem item in descriptionItemContainer)
                {
                    list.AddItem(item.dataItem);   
                }
            }
            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        /// <summary>
        /// The name match ignores case, and the first matching item answers. Other names go to the
        /// base class.
        /// </summary>
        public override Common.StringObject GetDataItemStringObject(Common.DataItemDiscriptor discriptor)
        {
            if(descriptionItemContainer != null)
            {
                foreach(MemoryBankDescriptionItem item in descriptionItemContainer)
                {
                    if(string.Compare(item.dataItem.Name, discriptor.Name, true) == 0)
                    {
                        return item.ToStringObject(this);
                    }
                }
            }
            return base.GetDataItemStringObject(discriptor);
        }

        /// <summary>
        /// Returns text only for a Valid result; otherwise it returns an empty string.
        /// </summary>
        public string GetDataItemText(Common.DataItemDiscriptor discriptor)
        {
            Common.StringObject text = GetDataItemStringObject(discriptor);
            if (text != null)
            {
                if (text.status == TypeStringObjcetState.Valid)
                {
                    return text.text;
                }
            }

            return "";
        }

        public void AddDescriptionItem(MemoryBankDescriptionItem descriptionItem)
        {
            if (this.descriptionItemContainer == null)
            {
                this.descriptionItemContainer = new List<MemoryBankDescriptionItem>();
            }

            this.descriptionItemContainer.Add(descriptionItem);
        }



        /// <summary>
        /// Returns Run when a sequence was sent and the scan waits for its reply, and Ok when this
        /// bank has nothing to do.
        /// </summary>
        public override Common.TypeQueryDataItemResult ScanStep(ScanManager_Base scanManager)
        {
            DaliSequence sequence = null;

            // Banks on a different port from the scan's are skipped. The base Port returns -2.
            if (this.Port != scanManager.Port)
            {
                return TypeQueryDataItemResult.Ok;
            }

            if ((this.descriptionItemContainer == null) || (this.device == null))
            {
                return TypeQueryDataItemResult.Ok;
            }

            // The existence check runs once. UserIndex 1 marks that its reply must be routed to
            // SetScanStepResult_IfBankExisting.
            if (bankExisting.Valid == false)
            {
                if (ScanStep_IfBankExisting(scanManager))
                {
                    scanManager.UserIndex = 1;
                    return TypeQueryDataItemResult.Run;
                }
                else
                {
                    scanManager.UserIndex = 0;
                }
            }

            if (bankExisting.Wert == false)
            {
                return TypeQueryDataItemResult.Ok;
            }

            // For the requested item the sequence selects the bank, sets the start address, then
            // adds one content query per byte, e.g. addresses 3 to 5 give three queries. If
            // endAddress is below startAddress, no query is added.
            foreach (MemoryBankDescriptionItem item in this.descriptionItemContainer)
            {
                if (string.Compare(scanManager.GetItemName(), item.dataItem.Name, true) == 0)
                {
                    sequence = new DaliSequence(TypePriority.Layer3);
                    AddCommandSetBank(sequence);
                    AddCommandSetAddress(sequence, item.startAddress);
                    for (byte index = 0; index <= item.endAddress - item.startAddress; index++)
                    {
                        AddCommandQueryContent(sequence);
                    }
                    scanManager.SendSequence(sequence);
                    return TypeQueryDataItemResult.Run;
                }
            }

            return TypeQueryDataItemResult.Ok;
        }


        /// <summary>
        /// Returning true makes the manager call Start again. This is needed after the existence
        /// check so the item itself is read next; after an item read the method returns false and
        /// the scan ends.
        /// </summary>
        public override bool SetScanStepResult(ScanManager_Base scanManager, DaliSequence sequence)
        {
            if (this.descriptionItemContainer != null)
            {
                if (scanManager.UserIndex == 1)
                {
                    SetScanStepResult_IfBankExisting(scanManager, sequence);
                    return true;
                }

                foreach (MemoryBankDescriptionItem item in this.descriptionItemContainer)
                {
                    if (string.Compare(scanManager.GetItemName(), item.dataItem.Name, true) == 0)
                    {
                        for (byte index = 0; index <= item.endAddress - item.startAddress; index++)
                        {
                            // Replies 0 and 1 belong to the bank and address commands, so the
                            // reply for startAddress + index is at 2 + index.
                            SetMemoryValue((byte)(item.startAddress + index), sequence.GetReplyType((byte)(2 + index)), sequence.GetReplyValue((byte)(2 + index)));
                        }
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Fills missing addresses with placeholder entries so the address can serve as a list
        /// index, then notifies every item covering it. The item list must exist, as it does when
        /// called from SetScanStepResult.
        /// </summary>
        public void SetMemoryValue(byte address, TypeReply replyType, byte replyValue)
        {
            while (this.dataArray.Count <= address)
            {
                this.dataArray.Add(new ValidByte(new DataItemDiscriptor("mem"), this));
            }
            this.dataArray[address].ClearSetReplay(replyType, replyValue);

            foreach (MemoryBankDescriptionItem item in this.descriptionItemContainer)
            {
                item.UpdateAddress(address, this);
            }
        }

        /// <summary>
        /// Subclasses override this and the empty hooks below to supply their port and bus
        /// commands.
        /// </summary>
        public virtual int Port
        {
            get { return -2; }
        }

        public virtual void AddCommandSetBank(DaliSequence daliSequence)
        {

        }

        public virtual void AddCommandSetAddress(DaliSequence daliSequence, byte address)
        {

        }

        public virtual void AddCommandQueryContent(DaliSequence daliSequence)
        {

        }

        public virtual bool ScanStep_IfBankExisting(ScanManager_Base scanManager)
        {
            return false;
        }

        public virtual void SetScanStepResult_IfBankExisting(ScanManager_Base scanManager, DaliSequence sequence)
        {

        }

    }
}
