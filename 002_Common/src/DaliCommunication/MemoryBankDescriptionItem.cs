/*
 * Describes one named value inside a memory bank as an inclusive range of byte addresses plus a
 * display format, and renders that value from the bank's bytes. MemoryBank uses startAddress and
 * endAddress to decide which bytes to query. It calls ToStringObject when the value is requested,
 * and calls UpdateAddress for each stored byte so a change message goes out for every item
 * covering that address.
 */
using System;
using Common;

namespace DaliCommunication
{
    public class MemoryBankDescriptionItem
    {
        public DataItemDiscriptor dataItem;
        public byte startAddress;
        public byte endAddress;

        /// <summary>
        /// By default the bit range covers the whole byte, bits 0 to 7.
        /// </summary>
        public byte startBit = 0, endBit = 7;
        public TypeMemoryBankFormat format = TypeMemoryBankFormat.Nothing;

        public MemoryBankDescriptionItem(DataItemDiscriptor dataItem, byte address)
        {
            this.dataItem = dataItem;
            this.startAddress = address;
            this.endAddress = address;
        }
        public MemoryBankDescriptionItem(DataItemDiscriptor dataItem, byte startAddress, byte endAddress)
        {
            this.dataItem = dataItem;
            this.startAddress = startAddress;
            this.endAddress = endAddress;
        }

        public MemoryBankDescriptionItem(DataItemDiscriptor dataItem, byte startAddress, byte endAddress, TypeMemoryBankFormat format)
        {
            this.dataItem = dataItem;
            this.startAddress = startAddress;
            this.endAddress = endAddress;
            this.format = format;
        }

        public MemoryBankDescriptionItem(DataItemDiscriptor dataItem, byte address, byte startBit, byte endBit)
        {
            this.dataItem = dataItem;
            this.startAddress = address;
            this.endAddress = address;
            this.startBit = startBit;
            this.endBit = endBit;
        }

        /// <summary>
        /// Returns an invalid empty result whenever a needed byte is missing or invalid. A
        /// one-address item is always shown as that byte's decimal value, whatever format says.
        /// </summary>
        public StringObject ToStringObject(MemoryBank memoryBank)
        {
            bool valid;

            if (startAddress == endAddress)
            {
                if ((memoryBank.dataArray.Count > startAddress) && (memoryBank.dataArray[startAddress].Valid == true))
                {
                    return new StringObject(memoryBank.dataArray[startAddress].Wert.ToString());
                }
            }
            else
            {
                // Bytes are joined with the first address as the most significant, e.g. 0x01 at
                // startAddress and 0x02 after it give 258. Beyond eight bytes, the earliest bytes
                // shift out of the UInt64.
                UInt64 value = 0;
                switch (format)
                {
                    case TypeMemoryBankFormat.Nothing :
                        valid = true;
                        if (memoryBank.dataArray.Count > endAddress)
                        {
                            for (byte index = this.startAddress; index <= this.endAddress; index++)
                            {
                                value <<= 8;

                                if (memoryBank.dataArray[index].Valid)
                                {
                                    value |= memoryBank.dataArray[index].Wert;
                                }
                                else
                                {
                                    // An invalid byte gives "0" marked invalid.
                                    valid = false;
                                    value = 0;
                                    break;
                                }
                            }
                            return new StringObject(value.ToString(), valid);
                        }
                        break;

                    case TypeMemoryBankFormat.Version:
                        // Needs exactly two adjacent addresses, shown as major.minor, e.g. bytes 2
                        // and 5 give "2.5".
                        if (
                              (memoryBank.dataArray.Count > endAddress)
                           && (startAddress + 1 == endAddress)
                           && (memoryBank.dataArray[startAddress].Valid)
                           && (memoryBank.dataArray[endAddress].Valid)
                           )
                        {
                            return new StringObject(memoryBank.dataArray[startAddress].Wert.ToString() + "." + memoryBank.dataArray[endAddress].Wert.ToString());
                        }                        
                        break;

                    case TypeMemoryBankFormat.GtinText:
                        if (memoryBank.dataArray.Count > endAddress)
                        {
                            value = 0;
                            valid = true;
                            // Always reads six bytes from startAddress, whatever endAddress is,
                            // into a 48-bit number looked up in GtinInfoProvider. An unknown
                            // number gives a valid empty text.
                            for (byte iii = 0; iii < 6; iii++)
                            {
                                if (memoryBank.dataArray[startAddress + iii].Valid)
                                {
                                    value <<= 8;
                                    value |= memoryBank.dataArray[startAddress + iii].Wert;
                                }
                                else
                                {
                                    valid = false;
                                }
                            }

                            if (valid)
                            {
                                return new StringObject(GtinInfoProvider.GetGtinText(value));
                            }
                        }
                        break;

                }



            }
            return new StringObject("", false);
        }

        /// <summary>
        /// Sends a notice only when the address lies in the item's inclusive range.
        /// </summary>
        public void UpdateAddress(byte address, MemoryBank memoryBank)
        {
            if ((address >= startAddress) && (address <= endAddress))
            {
                memoryBank.SendChangeMessage(dataItem.Name);
            }
        }
    }
}
