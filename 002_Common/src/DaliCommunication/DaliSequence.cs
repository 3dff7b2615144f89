/*
 * Groups up to 19 command items that are sent together as one numbered sequence with a priority.
 * The Add helpers wrap each command in a Data step and refuse new items once the limit is reached.
 * Answers from the port come back through SetAnswer, which gives each reply to its item by index.
 * When the last expected reply arrives it calls the sequence's result callback with Ok, so the
 * sender knows it can move on.
 */
using System;
using System.Collections.Generic;

namespace DaliCommunication
{
    public class DaliSequence
    {
        /// <summary>
        /// Item order sets each command's index, and answers find their item by that index.
        /// </summary>
        public List<DaliSequenceItem> sequence = new List<DaliSequenceItem>();
        /// <summary>
        /// Called with Ok once the last reply has been handled; DaliSequenceContainer replaces it
        /// with its own handler before sending.
        /// </summary>
        public DaliSequenceResultEventHandler dlgResult;

        public TypePriority priority = TypePriority.Command;
        public object tag;
        private byte nr;
        private byte trials;

        public TypePriority Priority
        {
            get { return (priority); }
            set { priority = value; }
        }
        /// <summary>
        /// The cast to byte holds because Add never lets the list grow past MaxCount.
        /// </summary>
        public byte Count
        {
            get { return ((byte)sequence.Count); }
        }
        public byte MaxCount
        {
            // Fixed limit of 19 items; a StartDataBlock buffer holds exactly 19 four-byte Data
            // steps.
            get { return (19); }
        }

        public byte Nr 
        { 
            get { return nr; }
            set { nr = value; }
        }
        public byte Trials
        {
            get { return trials; }
            set { trials = value; }
        }

        public DaliSequence()
        {
        }
        public DaliSequence(TypePriority priority)
        {
            Priority = priority;
        }
        public DaliSequence(TypePriority priority, DaliSequenceResultEventHandler dlgResult)
        {
            Priority = priority;
            this.dlgResult = dlgResult;
        }
        public DaliSequence(DaliSequenceResultEventHandler dlgResult)
        {
            Priority = TypePriority.Command;
            this.dlgResult = dlgResult;
        }

        /// <summary>
        /// These constructors start the sequence with one command that has no reply callback; the
        /// list is empty at that point, so the add always succeeds.
        /// </summary>
        public DaliSequence(TypePriority priority, byte highByte, byte lowByte)
        {
            Priority = priority;
            AddTwoByteCommand(highByte, lowByte, null);
        }
        public DaliSequence(TypePriority priority, byte highByte, byte lowByte, byte thirdByte)
        {
            Priority = priority;
            AddThreeByteCommand(highByte, lowByte, thirdByte, null);
        }
        public DaliSequence(TypePriority priority, byte highByte, byte lowByte, bool vendor)
        {
            Priority = priority;
            AddSyrovioCommand(highByte, lowByte, vendor, null);
        }        

        /// <summary>
        /// Every public add goes through here, so a full sequence returns false and the command is
        /// dropped.
        /// </summary>
        private bool Add(DaliSequenceItem item)
        {
            if (sequence.Count >= MaxCount)
                return(false);
            sequence.Add(item);
            return (true);
        }

        public bool AddTwoByteCommand(byte highByte, byte lowByte)
        {
            return AddTwoByteCommand(highByte, lowByte, null);
        }
        public bool AddThreeByteCommand(byte highByte, byte lowByte, byte thirdByte)
        {
            return AddThreeByteCommand(highByte, lowByte, thirdByte, null);
        }
        public bool AddTwoByteCommand(byte highByte, byte lowByte, DaliSequenceReplyEventHandler dlgReply)
        {
            return (Add(new DaliSequenceItem(new DaliSequenceStep(highByte, lowByte), dlgReply)));
        }
        public bool AddTwoByteCommand(byte highByte, byte lowByte, DaliSequenceReplyEventHandler dlgReply, object tag)
        {
            return (Add(new DaliSequenceItem(new DaliSequenceStep(highByte, lowByte), dlgReply, tag)));
        }
        public bool AddThreeByteCommand(byte highByte, byte lowByte, byte thirdByte, DaliSequenceReplyEventHandler dlgReply)
        {
            return (Add(new DaliSequenceItem(new DaliSequenceStep(highByte, lowByte, thirdByte), dlgReply)));
        }
        public bool AddThreeByteCommand(byte highByte, byte lowByte, byte thirdByte, DaliSequenceReplyEventHandler dlgReply, object tag)
        {
            return (Add(new DaliSequenceItem(new DaliSequenceStep(highByte, lowByte, thirdByte), dlgReply, tag)));
        }
        public bool AddSyrovioCommand(byte highByte, byte lowByte, bool vendor, DaliSequenceReplyEventHandler dlgReply)
        {
            return (Add(new DaliSequenceItem(new DaliSequenceStep(highByte, lowByte, vendor), dlgReply)));
        }
        public bool AddSyrovioCommand(byte highByte, byte lowByte, bool vendor, DaliSequenceReplyEventHandler dlgReply, object tag)
        {
            return (Add(new DaliSequenceItem(new DaliSequenceStep(highByte, lowByte, vendor), dlgReply, tag)));
        }
        /// <summary>
        /// Indexes past the end give Nothing; an item that has not been answered yet keeps the
        /// default reply type.
        /// </summary>
        public Common.TypeReply GetReplyType(byte index)
        {
            if (sequence.Count > index)
                return (sequence[index].replyType);
            return(Common.TypeReply.Nothing);
        }
        public byte GetReplyValue(byte index)
        {
            if (sequence.Count > index)
                return (sequence[index].replyValue);
            return (0);
        }

        /// <summary>
        /// Items are copied through Add, so the limit still applies; nr and trials are not carried
        /// over.
        /// </summary>
        public DaliSequence MakeCopy()
        {
            DaliSequence retVal = new DaliSequence();
            retVal.priority = this.priority;
            retVal.dlgResult = this.dlgResult;
            retVal.tag = this.tag;
            foreach (DaliSequenceItem i in sequence)
            {
                DaliSequenceItem t = i.MakeCopy();
                retVal.Add(t);
            }
            return (retVal);
        }

        public DaliSequenceStep GetDaliSequenceStep(byte index)
        {
            if (index >= sequence.Count)
                return (null);
            return (sequence[index].sequenceStep);

        }

        //
        // retValue tells is sending may be regarded ok
        //
        public bool SetAnswer(DaliSequenceStep daliSequenceStep)
        {
            byte i;
            // Answer: the item at param_0 gets the reply, and the sequence counts as done once
            // param_0 is the last index. AnswerBlock: the items from param_1 up to param_1 +
            // param_0 get their replies. Returns true only when the result callback has been
            // called with Ok, and false while more replies are still expected.
            switch (daliSequenceStep.type)
            {
                case TypeDaliSequenceStepType.Answer:
                    // An Answer whose index is outside the list is ignored and leads to false.
                    if (daliSequenceStep.param_0 < sequence.Count)
                    {
                        sequence[daliSequenceStep.param_0].SetAnswer(daliSequenceStep);
                        if (daliSequenceStep.param_0+1 >= sequence.Count)
                        {
                            try
                            {
                                if (dlgResult != null)
                                    dlgResult(daliSequenceStep.port, TypeSequenceResult.Ok, this);
                            }
                            catch
                            {
                            }
                            return (true);
                        }
                    }
                    break;
                case TypeDaliSequenceStepType.AnswerBlock:
                    // i is a byte, and the loop stops at the end of the list even if the block
                    // claims more replies.
                    for (i = daliSequenceStep.param_1; i < daliSequenceStep.param_1 + daliSequenceStep.param_0; i++)
                    {
                        if (i >= sequence.Count)
                            break;
                        sequence[i].SetAnswer(i, daliSequenceStep);
                    }
                    // Done once param_1 + param_0 reaches the item count. For example, a block
                    // with param_1 = 0 and param_0 = 5 answers a sequence of five items.
                    if (daliSequenceStep.param_1 + daliSequenceStep.param_0 >= sequence.Count)
                    {
                        try
                        {
                            if (dlgResult != null)
                                dlgResult(daliSequenceStep.port, TypeSequenceResult.Ok, this);
                        }
                        catch
                        {
                        }
                        return (true);
                    }
                    break;

            }
            return (false);

        }

    }
}
