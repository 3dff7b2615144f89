/*
 * Pairs one sequence step with the callback and tag that receive its reply. When an answer arrives
 * it stores the reply type and value and passes them to the callback. A single answer carries one
 * reply, and a block answer holds two bytes per reply, which are picked out by the item's index.
 * Any exception thrown by the callback is caught and dropped, so a faulty handler cannot stop
 * answer handling.
 */
namespace DaliCommunication
{
    public class DaliSequenceItem
    {
        public DaliSequenceStep sequenceStep;
        public DaliSequenceReplyEventHandler dlgReply;
        public Common.TypeReply replyType;
        public byte replyValue;
        public object tag;

        public DaliSequenceItem()
        {
        }
        public DaliSequenceItem(DaliSequenceStep sequenceStep, DaliSequenceReplyEventHandler dlgReply)
        {
            this.sequenceStep = sequenceStep;
            this.dlgReply = dlgReply;
            this.tag = null;
        }

        public DaliSequenceItem(DaliSequenceStep sequenceStep, DaliSequenceReplyEventHandler dlgReply, object tag)
        {
            this.sequenceStep = sequenceStep;
            this.dlgReply = dlgReply;
            this.tag = tag;
        }

        /// <summary>
        /// The copy gets a new copy of the step and the same callback; its tag and reply fields
        /// start at their defaults.
        /// </summary>
        public DaliSequenceItem MakeCopy()
        {
            DaliSequenceItem retVal = new DaliSequenceItem();
            retVal.sequenceStep = this.sequenceStep.MakeCopy();
            retVal.dlgReply = this.dlgReply;
            return (retVal);
        }

        /// <summary>
        /// For an Answer step, param_1 is the reply type and param_2 the reply value.
        /// </summary>
        public void SetAnswer(DaliSequenceStep daliSequenceStep)
        {
            replyType = (Common.TypeReply) daliSequenceStep.param_1;
            replyValue = daliSequenceStep.param_2;
            try
            {
                if (dlgReply != null)
                    dlgReply(daliSequenceStep.port, replyType, replyValue, tag);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Takes this item's reply out of an AnswerBlock, whose param_1 is the first index and
        /// param_0 the reply count. It returns without change if the index lies outside that range
        /// or past the data.
        /// </summary>
        public void SetAnswer(byte index, DaliSequenceStep daliSequenceStep)
        {
            if (daliSequenceStep.param_data == null)
                return;
            if (daliSequenceStep.param_1 > index)
                return;
            if (daliSequenceStep.param_1 + daliSequenceStep.param_0 <= index)
                return;
            // Each reply uses two bytes, type then value. With a first index of 3, index 5 reads
            // bytes 4 and 5.
            byte p = (byte)((index - daliSequenceStep.param_1) * 2);
            if (daliSequenceStep.param_data.Length <= p+1)
                return;
            replyType = (Common.TypeReply) daliSequenceStep.param_data[p+0];
            replyValue = daliSequenceStep.param_data[p+1];
            try
            {
                if (dlgReply != null)
                    dlgReply(daliSequenceStep.port, replyType, replyValue, tag);
            }
            catch
            {
            }
        }

    }
}
