/*
 * Describes one bus command entry (two or three command bytes with a send mode, port, repeat flag
 * and optional reply handler) as passed to Global.data.SendDaliCmdLst. The constructors differ
 * only in which values they take. Two-byte forms set bitSize to 16 and thirdByte to 0, three-byte
 * forms set bitSize to 24, and all route through Init. Send expands an entry into a list and sends
 * it to a given unit.
 */
namespace Professional
{
    using Common;
    using DaliCommunication;
    using System.Collections.Generic;
    
    /// <summary>
    /// Wrapper that Init stores in tag, pairing the caller's tag object with the entry's send mode.
    /// </summary>
    public class daliCmdEntryData
    {
        public SendMode sendMode;
        public object data;
    }

    /// <summary>
    /// wird benutzt wenn den aus den DaliItems
    /// </summary>
    public class daliCmdEntry
    {
        public byte highByte;
        public byte lowByte;
        public byte thirdByte;
        /// <summary>
        /// 16 for two-byte commands, 24 for three-byte ones; Send picks the copy constructor by
        /// testing for exactly 16.
        /// </summary>
        public byte bitSize;
        
        public object tag;
        
        public SendMode sendMode;
        
        /// <summary>
        /// When true, Send puts the entry into the list twice.
        /// </summary>
        public bool twice;
        public DaliSequenceReplyEventHandler dlgReply;
        public DaliCommunication.TypeDaliEventType eventType;
        /// <summary>
        /// Defaults to Const.Port_A; every constructor overwrites it through Init.
        /// </summary>
        public byte port = (byte)Const.Port_A;
        
        public daliCmdEntry()
        {
            // Parameterless form: all bytes 0, two-byte size, port A, no repeat, no reply handler
            // and no tag.
            this.Init(0, 0, 0, 16, SendMode.None, (byte)Const.Port_A, false, null, null);
        }
        
        public daliCmdEntry(byte parHighByte, byte parLowByte, byte parThirdByte, SendMode parSendMode, byte parPort)
        {
            this.Init(parHighByte, parLowByte, parThirdByte, 24, parSendMode, parPort, false, null, null);
        }
        
        public daliCmdEntry(byte parHighByte, byte parLowByte, byte parThirdByte, SendMode parSendMode, byte parPort, bool parTwice)
        {
            this.Init(parHighByte, parLowByte, parThirdByte, 24, parSendMode, parPort, parTwice, null, null);
        }
        
        public daliCmdEntry(byte parHighByte, byte parLowByte, byte parThirdByte, SendMode parSendMode, byte parPort, DaliSequenceReplyEventHandler parDlgReply)
        {
            this.Init(parHighByte, parLowByte, parThirdByte, 24, parSendMode, parPort, false, parDlgReply, null);
        }
        
        public daliCmdEntry(byte parHighByte, byte parLowByte, byte parThirdByte, SendMode parSendMode, byte parPort, DaliSequenceReplyEventHandler parDlgReply, object parTag)
        {
            this.Init(parHighByte, parLowByte, parThirdByte, 24, parSendMode, parPort, false, parDlgReply, parTag);
        }
        
        public daliCmdEntry(byte parHighByte, byte parLowByte, SendMode parSendMode, byte parPort)
        {
            this.Init(parHighByte, parLowByte, 0, 16, parSendMode, parPort, false, null, null);
        }
        
        public daliCmdEntry(byte parHighByte, byte parLowByte, SendMode parSendMode, byte parPort, DaliSequenceReplyEventHandler parDlgReply)
        {
            this.Init(parHighByte, parLowByte, 0, 16, parSendMode, parPort, false, parDlgReply, null);
        }
        
        public daliCmdEntry(byte parHighByte, byte parLowByte, SendMode parSendMode, byte parPort, DaliSequenceReplyEventHandler parDlgReply, object parTag)
        {
            this.Init(parHighByte, parLowByte, 0, 16, parSendMode, parPort, false, parDlgReply, parTag);
        }
        
        private void Init(byte parHighByte, byte parLowByte, byte parThirdByte, byte parBitSize, SendMode parSendMode, byte parPort, bool parTwice, DaliSequenceReplyEventHandler parDlgReply, object parTag) {
            highByte = parHighByte;
            lowByte = parLowByte;
            thirdByte = parThirdByte;
            bitSize = parBitSize;
            sendMode = parSendMode;
            dlgReply = parDlgReply;
            twice = parTwice;
            port = parPort;
            // A null tag leaves tag null instead of wrapping it; for example,
            // CheckPhysicalSelection's newAdr ends up in tag.data with sendMode ValueAdd.
            if (parTag != null) {
                daliCmdEntryData dced = new daliCmdEntryData();
                dced.data = parTag;
                dced.sendMode = parSendMode;
                tag = dced;
            } else tag = null;
        }

        /// <summary>
        /// Das DaliCommandItem wird gesendet.
        /// </summary>
        public void Send(DaliUnit_Base daliUnit) {
            // Builds one fresh copy, or two when twice is set, carrying bytes, size, send mode and
            // port only. The reply handler and tag are not copied, and the list is always sent
            // with the flag true to the given unit.
            List<daliCmdEntry> lstDlcmd = new List<daliCmdEntry>();
            
            for (int i = 0; i < (twice ? 2 : 1); ++i) {
                if (bitSize == 16) lstDlcmd.Add(new daliCmdEntry(highByte, lowByte, sendMode, port));
                else lstDlcmd.Add(new daliCmdEntry(highByte, lowByte, thirdByte, sendMode, port));
            }
            
            Global.data.SendDaliCmdLst(lstDlcmd, port, true, daliUnit);
        }
    }
}
