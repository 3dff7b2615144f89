/*
 * Holds one captured bus event as a set of byte fields plus a millisecond timestamp, and converts
 * it between three forms. The first is a 12-byte binary record for USB transfer (FromUsbBinary,
 * ToBinary), the second a 26-character hex text record in angle brackets (ToStringSerialise,
 * ParseSerialise), and the third readable display text (ToString, GetZeitString). Bit properties
 * pack and unpack the flag byte. Reply and ReplyYes record a query answer and turn a second answer
 * into ReplyError. Constructors and factory methods build commands, replies and timeout replies
 * for simulation and tests.
 */
using System;
using System.Text;
using System.Globalization;

using Common;

namespace DaliCommunication
{
    /// <summary>
    /// Ereignis vom USB-Port an den Träger-USB-Port oder umgekehrt.
    /// </summary>
    public class DaliEvent
    {
        /// <summary>
        /// Selects which payload bytes are meaningful; ToString prints one byte for OneByte and
        /// Reply, two for TwoByte and three for ThreeByte.
        /// </summary>
        public TypeDaliEventType type;
        /// <summary>
        /// Payload bytes; Reply events keep their answer in b0, and the vendor-bit constructors
        /// store that bit as b2 = 1.
        /// </summary>
        public byte b0;
        public byte b1;
        public byte b2;
        /// <summary>
        /// 0x01 = SelfCommad 
        /// 0x02 = 2. Kommando
        /// 0x04 = StopBit
        /// 0x10 = Blinken
        /// </summary>
        public byte flag;
        /// <summary>
        /// 0=nicht benutzter Paketplatz
        /// </summary>
        public byte nr;
        /// <summary>
        /// Frame length in bits; MakeDaliItem in DaliItemGenerator rereads an Unknown event of 24
        /// bits with FlagStopBit as ThreeByte.
        /// </summary>
        public byte bitSize;
        /// <summary>
        /// Zeit seit letztem Ereignis
        /// </summary>
        public byte delta;
        /// <summary>
        /// Zeit seit Beginn der Aufzeichnung
        /// </summary>
        public UInt32 time;

        public void Dump()
        {
        }

        /// <summary>
        /// Each flag property reads one bit of flag and sets or clears only that bit, ANDing with
        /// the complement mask so the other bits survive.
        /// </summary>
        public bool FlagSelf
        {
            get
            {
                if ((flag & 0x01) != 0)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value)
                    flag |= 0x01;
                else
                    flag &= 0xfe;
            }
        }
        public bool FlagTwice
        {
            get
            {
                if ((flag & 0x02) != 0)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value)
                    flag |= 0x02;
                else
                    flag &= 0xfd;
            }
        }
        public bool FlagStopBit
        {
            get
            {
                if ((flag & 0x04) != 0)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value)
                    flag |= 0x04;
                else
                    flag &= 0xfb;
            }
        }
        public bool FlagFlash
        {
            get
            {
                if ((flag & 0x10) != 0)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value)
                    flag |= 0x10;
                else
                    flag &= 0xef;
            }
        }
        /// <summary>
        /// The port number sits in the upper four bits of flag; the setter clears that nibble first
        /// and keeps the lower four bits. Example: flag 0x05 with port 2 gives 0x25, which ToString
        /// shows as C. Only values 0 to 15 survive the shift into a byte.
        /// </summary>
        public byte FlagPort
        {
            get
            {
                return (byte)(flag >> 4);
            }
            set
            {
                flag &= 0x0f;
                flag |= (byte)(value << 4);
            }
        }

        public DaliEvent()
        {
        }

        /// <summary>
        /// Flag stays zero here, so the event reports port A and is not marked as sent twice.
        /// </summary>
        public DaliEvent(byte highByte, byte lowByte)
        {
            type = TypeDaliEventType.TwoByte; 
            b0 = highByte;
            b1 = lowByte;
        }

        public DaliEvent(byte highByte, byte lowByte, bool twice)
        {
            type = TypeDaliEventType.TwoByte;
            b0 = highByte;
            b1 = lowByte;
            FlagTwice = twice;
        }
        public DaliEvent(byte highByte, byte lowByte, byte threeByte)
        {
            type = TypeDaliEventType.ThreeByte;
            b0 = highByte;
            b1 = lowByte;
            b2 = threeByte;
        }
        /// <summary>
        /// Syrovio frame: a true vendor bit is kept as b2 = 1, a false one leaves b2 at 0, and the
        /// twice flag is set as in the TwoByte constructor.
        /// </summary>
        public DaliEvent(byte highByte, byte lowByte, bool vendorBit, bool twice)
        {
            type = TypeDaliEventType.Syrovio;
            b0 = highByte;
            b1 = lowByte;
            if (vendorBit)
                b2 = 1;
            FlagTwice = twice;
        }
        /// <summary>
        /// Builds a ReplyTimeOut event timed one unit after the given event; only time is taken
        /// from the source, so payload and nr stay zero and the port is A.
        /// </summary>
        public DaliEvent(DaliEvent daliEvent)
        {
            delta = 1;
            time = daliEvent.time + delta;
            type = TypeDaliEventType.ReplyTimeOut;
            bitSize = 8;
            FlagSelf = true;
        }
        /// <summary>
        /// Reads a 12-byte binary record at offset; FromUsbBinary describes the layout.
        /// </summary>
        public DaliEvent(byte[] data, byte offset)
        {
            FromUsbBinary(data, offset);
        }
        public DaliEvent(uint time, byte delta, TypeDaliEventType type, byte highByte, byte lowByte)
        {
            this.time = time;
            this.delta = delta;
            this.type = type;
            b0 = highByte;
            b1 = lowByte;
        }
        public DaliEvent(uint time, byte delta, TypeDaliEventType type, byte highByte, byte lowByte, bool vendorBit)
        {
            this.time = time;
            this.delta = delta;
            this.type = type;
            b0 = highByte;
            b1 = lowByte;
            if (vendorBit)
                b2 = 1;
        }
        /// <summary>
        /// Reply-type events carry their single answer byte in b0, which the Reply property reads
        /// back.
        /// </summary>
        public DaliEvent(uint time, byte delta, TypeDaliEventType type, byte reply)
        {
            this.time = time;
            this.delta = delta;
            this.type = type;
            b0 = reply;
        }
        public DaliEvent(TypeDaliEventType type)
        {
            this.type = type;
        }
        public DaliEvent(TypeDaliEventType type,byte port)
        {
            this.type = type;
            FlagPort = port;
        }

        /// <summary>
        /// MakeCopy and Clone make the same field-for-field copy; all fields are value types, so
        /// the copy shares nothing with the source.
        /// </summary>
        public DaliEvent MakeCopy()
        {
            DaliEvent daliEvent = new DaliEvent();
            daliEvent.type = type;
            daliEvent.b0 = b0;
            daliEvent.b1 = b1;
            daliEvent.b2 = b2;
            daliEvent.flag = flag;
            daliEvent.nr = nr;
            daliEvent.bitSize = bitSize;
            daliEvent.delta = delta;
            daliEvent.time = time;
            return daliEvent;
        }

        /// <summary>
        /// Antwortereignis für den Script-Simulator
        /// </summary>
        /// <returns></returns>
        public DaliEvent CreateSimulatorReply()
        {
            // Unlike the DaliEvent(DaliEvent) constructor, this keeps nr and leaves time and delta
            // at zero.
            DaliEvent ev = new DaliEvent();
            ev.type = TypeDaliEventType.ReplyTimeOut;
            ev.bitSize = 8;
            ev.nr = nr;
            ev.FlagSelf = true;
            return ev;
        }


        public DaliEvent Clone()
        {
            DaliEvent clone = new DaliEvent();
            clone.time = time;
            clone.delta = delta;
            clone.type = type;
            clone.b0 = b0;
            clone.b1 = b1;
            clone.b2 = b2;
            clone.bitSize = bitSize;
            clone.nr = nr;
            clone.flag = flag;
            return clone;
        }

        /// <summary>
        /// Fills in a fixed sample command at 1000 ms; TestReply supplies its answer with delta 20,
        /// equal to the gap between the two times.
        /// </summary>
        public void TestCommand()
        {
            time = 1000;
            delta = 0;
            b0 = 0xff;
            b1 = 0xa1;
            b2 = 0;
            type = TypeDaliEventType.TwoByte;
            bitSize = 0;
            flag = 0;
            nr = 0;
        }
        public void TestReply()
        {
            time = 1020;
            delta = 20;
            b0 = 0xa5;
            b1 = 0x00;
            b2 = 0;
            type = TypeDaliEventType.Reply;
            bitSize = 0;
            flag = 0;
            nr = 0;
        }

        /// <summary>
        /// Ausgabe für Benutzer
        /// </summary>
        public override string ToString()
        {
            // Example: port 1, TwoByte with b0 0xFF and b1 0xA1 and nr 3 gives "B: TwoByte 0xFFA1,
            // n=3"; types not listed below show only their name.
            StringBuilder sb = new StringBuilder();
            switch (FlagPort)
            {
                case 0:
                    sb.Append("A: ");
                    break;
                case 1:
                    sb.Append("B: ");
                    break;
                case 2:
                    sb.Append("C: ");
                    break;
                case 3:
                    sb.Append("D: ");
                    break;
                default: 
                    sb.Append("?: ");
                    break;
            }
            sb.Append(type.ToString());
            switch (type)
            {
                case TypeDaliEventType.OneByte:
                    sb.Append(" 0x");
                    sb.Append(b0.ToString("X2"));
                    break;
                case TypeDaliEventType.TwoByte:
                    sb.Append(" 0x");
                    sb.Append(b0.ToString("X2"));
                    sb.Append(b1.ToString("X2"));
                    break;
                case TypeDaliEventType.ThreeByte:
                    sb.Append(" 0x");
                    sb.Append(b0.ToString("X2"));
                    sb.Append(b1.ToString("X2"));
                    sb.Append(b2.ToString("X2"));
                    break;
                case TypeDaliEventType.Reply:
                    sb.Append(" 0x");
                    sb.Append(b0.ToString("X2"));
                    break;
            }
            if (nr != 0)
            {
                sb.Append(", n=");
                sb.Append(nr.ToString());
            }
            return sb.ToString();
        }
        public string ToStringSerialise()
        {
            // Writes the eight byte fields as two hex digits each, then time as eight digits,
            // between angle brackets: 1 + 16 + 8 + 1 = 26 characters, the length ParseSerialise
            // expects. Here time is written most significant digit first, unlike the binary
            // layout.
            StringBuilder sb = new StringBuilder("<");
            byte ch;
            ch = (byte)type;
            sb.Append(ch.ToString("X2"));
            sb.Append(b0.ToString("X2"));
            sb.Append(b1.ToString("X2"));
            sb.Append(b2.ToString("X2"));
            sb.Append(flag.ToString("X2"));

            sb.Append(nr.ToString("X2"));
            sb.Append(bitSize.ToString("X2"));
            sb.Append(delta.ToString("X2"));
            sb.Append(time.ToString("X8"));
            sb.Append(">");
            return sb.ToString();
        }
        /// <summary>
        /// Reverses ToStringSerialise by fixed positions. Returns null when the string is shorter
        /// than 26 characters, lacks '&lt;' at 0 or '&gt;' at 25, or holds a non-hex field.
        /// Characters after position 25 are ignored, and the type byte is cast without checking it
        /// against the enum.
        /// </summary>
        public static DaliEvent ParseSerialise(string s) // $<6D12BBFF00500F0001B090D6FD3C0000>
        {
            if (s.Length < 26)
                return null;
            if (s[0] != '<' || s[25] != '>')
                return null;
            DaliEvent daliEvent = new DaliEvent();
            try
            {
                string ss;
                byte b;
                ss = s.Substring(1, 2);
                b = Byte.Parse(ss, NumberStyles.HexNumber);
                daliEvent.type = (TypeDaliEventType)b;
                ss = s.Substring(3, 2);
                daliEvent.b0 = Byte.Parse(ss, NumberStyles.HexNumber);
                ss = s.Substring(5, 2);
                daliEvent.b1 = Byte.Parse(ss, NumberStyles.HexNumber);
                ss = s.Substring(7, 2);
                daliEvent.b2 = Byte.Parse(ss, NumberStyles.HexNumber);
                ss = s.Substring(9, 2);
                daliEvent.flag = Byte.Parse(ss, NumberStyles.HexNumber);
                ss = s.Substring(11, 2);
                daliEvent.nr = Byte.Parse(ss, NumberStyles.HexNumber);
                ss = s.Substring(13, 2);
                daliEvent.bitSize = Byte.Parse(ss, NumberStyles.HexNumber);
                ss = s.Substring(15, 2);
                daliEvent.delta = Byte.Parse(ss, NumberStyles.HexNumber);
                ss = s.Substring(17, 8);
                daliEvent.time = UInt32.Parse(ss, NumberStyles.HexNumber);
            }
            catch
            {
                return null;
            }
            return daliEvent;
        }

        /// <summary>
        /// Für Ausgabe im Aufzeichner:  mm:ss.sss
        /// </summary>
        public string GetZeitString()
        {
            // Time is in milliseconds; hours and minutes appear only when non-zero. Example:
            // 3723500 gives 1:02:03.500, 65000 gives 1:05.000 and 999 gives 0.999. The decimal
            // separator follows the current culture.
            decimal z = (decimal)time / 1000.0m;
            int std;
            int min;
            string s;
            std = (int)(z / 3600);
            z = z % 3600;
            min = (int)(z / 60);
            z = z % 60;
            if (std > 0)
            {
                s = std.ToString() + ":" + min.ToString("00") + ":" + z.ToString("00.000");
            }
            else if (min > 0)
            {
                s = min.ToString("0") + ":" + z.ToString("00.000");
            }
            else
            {
                s = z.ToString("0.000");
            }
            return s;
        }

        /// <summary>
        /// Layout of the 12-byte record: type, b0, b1, b2, flag, nr, bitSize, delta, then time in
        /// four bytes, least significant first, as ToBinary writes it. Example: bytes E8 03 00 00
        /// at offset 8 give time 1000. The caller must supply offset + 12 bytes, or the indexing
        /// throws IndexOutOfRangeException.
        /// </summary>
        public void FromUsbBinary(byte[] data, byte offset)
        {
            try
            {
                type = (TypeDaliEventType)data[offset];
            }
            catch
            {
                type = TypeDaliEventType.Nothing;
            }
            b0 = data[offset + 1];
            b1 = data[offset + 2];
            b2 = data[offset + 3];
            flag = data[offset + 4];
            nr = data[offset + 5];
            bitSize = data[offset + 6];
            delta = data[offset + 7];
            time = data[offset + 8];
            time += (uint)data[offset + 9] << 8;
            time += (uint)data[offset + 10] << 16;
            time += (uint)data[offset + 11] << 24;
        }

        /// <summary>
        /// Writes the layout FromUsbBinary reads; returns false and writes nothing when the array
        /// is null or shorter than offset + 12.
        /// </summary>
        public bool ToBinary(byte[] data, byte offset)
        {
            if (data != null && data.Length >= (12 + offset))
            {
                data[offset] = (byte)type;
                data[1 + offset] = b0;
                data[2 + offset] = b1;
                data[3 + offset] = b2;
                data[4 + offset] = flag;
                data[5 + offset] = nr;
                data[6 + offset] = bitSize;
                data[7 + offset] = delta;
                data[8 + offset] = (byte)(0x000000FF & time);
                data[9 + offset] = (byte)((0x0000FF00 & time) >> 8);
                data[10 + offset] = (byte)((0x00FF0000 & time) >> 16);
                data[11 + offset] = (byte)((0xFF000000 & time) >> 24);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The getter is true only for a Reply with b0 255. Setting true on an event that already
        /// holds a Reply turns it into ReplyError, so a second answer is recorded as an error.
        /// Otherwise the event becomes a Reply of 255. Setting false marks a timeout.
        /// </summary>
        public bool ReplyYes
        {
            get
            {
                if (type == TypeDaliEventType.Reply && b0 == 255)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value)
                {
                    if (type == TypeDaliEventType.Reply)
                    {
                        type = TypeDaliEventType.ReplyError;
                    }
                    else
                    {
                        b0 = 255;
                        type = TypeDaliEventType.Reply;
                    }
                }
                else
                {
                    type = TypeDaliEventType.ReplyTimeOut;
                }
            }
        }
        /// <summary>
        /// Returns 0 for every non-Reply type, so a 0 answer can only be told from no answer by
        /// checking type. The setter follows ReplyYes: a value on an existing Reply yields
        /// ReplyError and leaves b0 unchanged.
        /// </summary>
        public byte Reply
        {
            get
            {
                if (type == TypeDaliEventType.Reply)
                    return b0;
                else
                    return 0;
            }
            set
            {
                if (type == TypeDaliEventType.Reply)
                {
                    type = TypeDaliEventType.ReplyError;
                }
                else
                {
                    b0 = value;
                    type = TypeDaliEventType.Reply;
                }
            }
        }

        /// <summary>
        /// Reply ist positiv.
        /// </summary>
        public static bool QueryReplyYes(bool replyTimeout, bool replyError, byte reply)
        {
            // An error without a timeout counts as yes; otherwise the answer must be 255 with no
            // timeout. Example: (false, true, 0) returns true, (false, false, 254) returns false,
            // and any call with replyTimeout true returns false.
            if (replyError)
            {
                if (!replyTimeout)
                    return true;
            }
            else if (!replyTimeout && reply == 255)
            {
                return true;
            }
            return false;
        }
    }
}
