/*
 * Models one step of a port's command protocol as a six-byte header (type, port, four parameters),
 * plus an optional 76-byte block for block transfers. Its constructors build plain steps or Data
 * steps that carry one bus command, with the command form picked by an option byte in param_0. The
 * step is packed into and unpacked from byte buffers with ToBinary and FromUsbBinary, and can be
 * shown as readable text. A StartDataBlock step collects up to 19 consecutive Data steps with
 * AddBlockStep, four bytes each.
 */
using System;
using System.Text;

namespace DaliCommunication
{
    public class DaliSequenceStep
    {
        /// <summary>
        /// Selects how the four param bytes are read, following the table below.
        /// </summary>
        public TypeDaliSequenceStepType type;
        /// <summary>
        /// Port index; ToString shows 0 to 3 as A to D and any other value as "?".
        /// </summary>
        public byte port;
        // Start                    0 = n        | 1 = Priority | 2 = 0 | 3 = 0
        // Data                     0 = Option   | 1 = d0| 2 = d1| 3 = d2
        // StartDataBlock (Send[])  0 = NN       | 1 = Priority | 2 = CommandLength | 3 = Index0
        // Data_Ack (Send[])        0 = Index    | 1 = 0 | 2 = 0 | 3 = 0
        // Answer                   0 = Index    | 1 = Type | 2 = Value | 3 = 0
        // AnswerBlock (Send[])     0 = Length   | 1 = Index0 | 2 = 0 | 3 = 0 
        // Finish                   0 = n        | 1 = trials | 2 = erroroccured
        // Cancel                   0 = n = 0    | 1 = error | 2 = BUG
        // Send
        // Abort
        // AbortOk
        public byte param_0;
        /// <summary>
        /// For Data steps param_0 is the option code, and param_1 to param_3 hold the command
        /// bytes.
        /// </summary>
        public byte param_1;
        public byte param_2;
        public byte param_3;
        // Data for blocktransfer
        public byte[] param_data;

        /// <summary>
        /// Empty step: type, port and params keep their default values until the caller sets them
        /// or FromUsbBinary fills them.
        /// </summary>
        public DaliSequenceStep()
        {
        }
        /// <summary>
        /// Fills the step from the six header bytes that start at offset in data.
        /// </summary>
        public DaliSequenceStep(byte[] data, byte offset)
        {
            FromUsbBinary(data, offset);
        }
        /// <summary>
        /// The three overloads below fill only the leading params, and the rest stay 0, which
        /// matches the zero columns of the table for Start, Data_Ack and Finish.
        /// </summary>
        public DaliSequenceStep(byte port, TypeDaliSequenceStepType type, byte param_0)
        {
            this.port = port;
            this.type = type;
            this.param_0 = param_0;
        }
        public DaliSequenceStep(byte port, TypeDaliSequenceStepType type, byte param_0, byte param_1)
        {
            this.port = port;
            this.type = type;
            this.param_0 = param_0;
            this.param_1 = param_1;
        }
        public DaliSequenceStep(byte port, TypeDaliSequenceStepType type, byte param_0, byte param_1, byte param_2)
        {
            this.port = port;
            this.type = type;
            this.param_0 = param_0;
            this.param_1 = param_1;
            this.param_2 = param_2;
        }        

        /// <summary>
        /// Two-byte command step with option 0x30; port is left at 0 and param_3 is unused.
        /// </summary>
        public DaliSequenceStep(byte highByte, byte lowByte)
        {
            type = TypeDaliSequenceStepType.Data;
            param_0 = 0x30;
            param_1 = highByte;
            param_2 = lowByte;
        }
        /// <summary>
        /// Three-byte command step with option 0x38, which stores all three bytes in param_1 to
        /// param_3.
        /// </summary>
        public DaliSequenceStep(byte highByte, byte lowByte, byte thirdbyte)
        {
            type = TypeDaliSequenceStepType.Data;
            param_0 = 0x38;
            param_1 = highByte;
            param_2 = lowByte;
            param_3 = thirdbyte;
        }

        /// <summary>
        /// Syrovio command step with option 0x11, where the vendor flag is stored in param_3 as 1
        /// or 0.
        /// </summary>
        public DaliSequenceStep(byte highByte, byte lowByte, bool vendor)
        {
            type = TypeDaliSequenceStepType.Data;
            param_0 = 0x11;
            param_1 = highByte;
            param_2 = lowByte;
            if (vendor)
                param_3 = 1;
            else
                param_3 = 0;
        }

        /// <summary>
        /// Only the six header fields are copied, so the copy has no param_data block.
        /// </summary>
        public DaliSequenceStep MakeCopy()
        {
            DaliSequenceStep retVal = new DaliSequenceStep();
            retVal.type = this.type;
            retVal.port = this.port;
            retVal.param_0 = this.param_0;
            retVal.param_1 = this.param_1;
            retVal.param_2 = this.param_2;
            retVal.param_3 = this.param_3;
            return (retVal);
        }

        /// <summary>
        /// Builds one line of text, such as "A: Data, 12+34" for a two-byte command on port 0.
        /// </summary>
        public override string ToString()
        {
            StringBuilder t = new StringBuilder();

            switch (port)
            {
                case 0: t.Append("A: "); break;
                case 1: t.Append("B: "); break;
                case 2: t.Append("C: "); break;
                case 3: t.Append("D: "); break;
                default: t.Append("?: "); break;
            }

            t.Append(type.ToString());
            // Each type prints the params that the table defines for it; Send, Abort and AbortOk
            // print only their type name.
            switch (type)
            {
                case TypeDaliSequenceStepType.Start:
                    t.Append(", Nr=");
                    t.Append(param_0);
                    t.Append(", Priority=");
                    t.Append(param_1);
                    break;
                case TypeDaliSequenceStepType.Data:
                    // The option code decides how many command bytes are printed; for 0x11 the
                    // last value is the vendor flag printed as a decimal 0 or 1.
                    switch (param_0)
                    {
                        case 0x30:
                            t.Append(", ");
                            t.Append(param_1.ToString("X2"));
                            t.Append("+");
                            t.Append(param_2.ToString("X2"));
                            break;
                        case 0x38:
                            t.Append(", ");
                            t.Append(param_1.ToString("X2"));
                            t.Append("+");
                            t.Append(param_2.ToString("X2"));
                            t.Append("+");
                            t.Append(param_3.ToString("X2"));
                            break;
                        case 0x11:
                            t.Append(", ");
                            t.Append(param_1.ToString("X2"));
                            t.Append("+");
                            t.Append(param_2.ToString("X2"));
                            t.Append("+");
                            t.Append(param_3.ToString());
                            break;
                        default:
                            t.Append(", ?");
                            break;
                    }
                    break;
                case TypeDaliSequenceStepType.StartDataBlock:
                    t.Append(", Nr = ");
                    t.Append(param_0);
                    t.Append(", Priorität = ");
                    // Only the low four bits of param_1 carry the priority, and bit 0x80 marks the
                    // block as Send.
                    t.Append(param_1 & 15);
                    t.Append(", Size = ");
                    t.Append(param_2);
                    t.Append(", Index = ");
                    t.Append(param_3);
                    if ((param_1 & 0x80) != 0)
                        t.Append(", Send");
                    break;
                case TypeDaliSequenceStepType.Data_Ack:
                    t.Append(", Index=");
                    t.Append(param_0);
                    break;
                case TypeDaliSequenceStepType.Finish:
                    t.Append(", n=");
                    t.Append(param_0);
                    t.Append(", trials=");
                    t.Append(param_1);
                    t.Append(", bug=");
                    t.Append(param_2);
                    break;
                case TypeDaliSequenceStepType.Cancel:
                    t.Append(", n=");
                    t.Append(param_0);
                    t.Append(", error=");
                    t.Append(param_1);
                    t.Append(", bug=");
                    t.Append(param_2);
                    break;
                case TypeDaliSequenceStepType.Answer:
                    t.Append(", Index=");
                    t.Append(param_0);
                    // Reply codes: 2 prints the reply value in hex, 3 means no reply, 4 means an
                    // error, and any other code prints "?".
                    switch (param_1)
                    {
                        case 2:
                            t.Append(", ");
                            t.Append(param_2.ToString("X2"));
                            break;
                        case 4:
                            t.Append(", Error");
                            break;
                        case 3:
                            t.Append(", Nothing");
                            break;
                        default:
                            t.Append(", ?");
                            break;
                    }
                    break;
                case TypeDaliSequenceStepType.AnswerBlock:
                    t.Append(", Size = ");
                    t.Append(param_0.ToString());
                    t.Append(", Index = ");
                    t.Append(param_1.ToString());
                    break;
                case TypeDaliSequenceStepType.Send:
                    break;
                case TypeDaliSequenceStepType.Abort:
                    break;
                case TypeDaliSequenceStepType.AbortOk:
                    break;
            }
            return (t.ToString());
        }

        /// <summary>
        /// Appends a Data step to this block step. param_3 holds the index of the first step and
        /// param_2 the number of steps stored so far. Indexes must follow on without gaps: after a
        /// first index of 5 and two added steps, only index 7 is accepted. Any non-Data step is
        /// refused.
        /// </summary>
        public bool AddBlockStep(byte index, DaliSequenceStep step)
        {
            if (step.type != TypeDaliSequenceStepType.Data)
                return (false);
            // The first call creates the buffer and fixes the start index; later calls must
            // continue from it.
            if (param_data == null)
            {
                // 76 bytes hold 19 four-byte steps, the same limit as DaliSequence.MaxCount.
                param_data = new byte[76];
                param_3 = index;
            }
            else if (param_3 + param_2 != index)
                return (false);
            // Step n takes bytes 4n to 4n+3, so the third step (param_2 = 2) fills bytes 8 to 11.
            param_data[0 + 4 * param_2] = step.param_0;
            param_data[1 + 4 * param_2] = step.param_1;
            param_data[2 + 4 * param_2] = step.param_2;
            param_data[3 + 4 * param_2] = step.param_3;
            // Raising the count moves the next write slot on and also sets the index the next call
            // must supply.
            param_2++;
            return (true);
        }

        /// <summary>
        /// Reads the header in the order type, port, param_0 to param_3; only AnswerBlock steps
        /// also read the block data that follows.
        /// </summary>
        public void FromUsbBinary(byte[] data, byte offset)
        {
            byte i = 0;
            // If reading the type byte throws, the type falls back to 0 and parsing goes on.
            try
            {
                type = (TypeDaliSequenceStepType)data[offset + 0];
            }
            catch
            {
                type = 0;
            }
            port = data[offset + 1];
            param_0 =data[offset+2];
            param_1 = data[offset + 3];
            param_2 = data[offset + 4];
            param_3 = data[offset + 5];
            // For AnswerBlock the reply data starts right after the six header bytes.
            if (type == TypeDaliSequenceStepType.AnswerBlock)
            {
                param_data = new byte[76];
                // The loop stops early when the buffer ends, so bytes beyond the received data
                // stay 0.
                for (i = 0; i < param_data.Length; i++)
                {
                    if (offset + 6 + i >= data.Length)
                        return;
                    param_data[i] = data[(offset + 6) + i];
                }
            }

        }

        /// <summary>
        /// Writes the header into data at offset, followed by any block data; returns false,
        /// writing nothing, if the buffer cannot hold six bytes from offset.
        /// </summary>
        public bool ToBinary(byte[] data, byte offset)
        {
            if (data == null || data.Length < (offset + 6))
                return (false);

            data[offset + 0] = (byte) type;
            data[offset + 1] = port;
            data[offset + 2] = param_0;
            data[offset + 3] = param_1;
            data[offset + 4] = param_2;
            data[offset + 5] = param_3;

            // Block data is copied as far as both the buffer and param_data reach: with a buffer
            // of 82 bytes and offset 0, all 76 block bytes fit after the header.
            if (param_data != null)
            {
                for (int i = 0; i < (data.Length - 6 - offset); i++)
                {
                    if (i >= param_data.Length)
                        break;
                    data[6 + offset + i] = param_data[i];
                }
            }
            return (true);
        }

    }
}
