/*
 * Turns one captured bus event into a trace-list entry, decodes its command and answers the list's
 * per-column text requests. The event constructor copies the raw bytes, packs them into data and
 * picks a group and type from the event kind. For a command, a caller then runs DailAnalyse, which
 * sets the address kind, command number, value and sometimes channel, and then fetches the
 * matching description. A later reply event is paired with that command through
 * CreateReplyDaliItem, which copies the decoded command fields onto a new Reply-group entry.
 * GetDataItemStringObject then builds each column's text from these fields and colours it by
 * group, using the static column list that InitClass builds once.
 */
using System;
using Common;

namespace DaliCommunication
{
    /// <summary>
    /// DaliItem Objekt wird im Liniendekodierer verwendet
    /// </summary>
    public class DaliItem : Element
    {
        /// <summary>
        /// Eindeutige Nummer
        /// </summary>
        public uint number;

        /// <summary>
        /// Zeitpunkt des Ereignisses auf dieser Schnittstelle in 0,7548 usec
        /// </summary>
        public uint time;

        /// <summary>
        /// Settling Time in Te ( 8,33 us )mit Überlauf (keine Messung)
        /// </summary>
        public byte delta = 0;

        /// <summary>
        /// Port 0 = A, 
        /// Port 1 = B, (extern)
        /// Port 2 = C, (intern)
        /// Port 3 = D, 
        /// IRDA = 254
        /// Master = 255
        /// </summary>
        public byte port;

        /// <summary>
        /// Gruppe des Eintrages
        /// </summary>
        public TypDaliItemGroup group;

        /// <summary>
        /// Typ des Eintrages
        /// Wird bei Kommandos und Antworten verwendet
        /// </summary>
        public TypDaliItemTyp type;

        /// <summary>
        /// HighByte (Adresse) des Kommandos
        /// </summary>
        public byte highByte = 0;

        /// <summary>
        /// LowByte (Kommando) des Kommandos
        /// </summary>
        public byte lowByte = 0;

        /// <summary>
        /// ThirdByte (Daten) des Kommandos
        /// </summary>
        public byte thirdByte = 0;

        /// <summary>
        /// Syrovio Frame mit Vendor 1 Frame ?
        /// </summary>
        public bool vendorBit = false;

        /// <summary>
        /// Antwort eines Kommandos
        /// </summary>
        public byte reply;

        /// <summary>
        /// Flag für Antwort nicht erhalten
        /// </summary>
        public bool replyTimeout = false;

        /// <summary>
        /// Flag für nicht verstandene Antwort
        /// </summary>
        public bool replyError = false;

        /// <summary>
        /// Anzahl der versendeten Bits
        /// </summary>
        public byte bitSize;

        /// <summary>
        /// Daten (gesendete Bits ) gerechnet
        /// Praktisch b0,b1,b2 bzw HighByte,LowByte,ThirdByte
        /// ohne Header
        /// Bei Signal u auch gehört
        /// </summary>
        public uint data;

        /// <summary>
        /// Stoppbit empfangen
        /// </summary>
        public bool stopBit;

        /// <summary>
        /// Bus-Echo
        /// </summary>
        public bool self;

        /// <summary>
        /// Zweimalsenden Kommando
        /// </summary>
        public TypeTwice twice=TypeTwice.No;

        /// <summary>
        /// Trigger Flag ggf bei einem bestimmten Kommando oder berühruing von "Nähe Sensoren" werden alle anderen Commands unterdrückt
        /// </summary>
        public bool trigger = false;


        /// <summary>
        /// Nummer des Kommandos im Schnellzugriff
        /// </summary>
        public TypeCmdNr cmdNr = TypeCmdNr.Nothing; // für NrToImage verwendet

        /// <summary>
        /// Typ der Adresse des Kommandos
        /// </summary>
        public TypCmdAdress cmdAdressTyp;

        /// <summary>
        /// Value der Adresse des Kommandos
        /// </summary>
        public byte cmdAdressValue;

        /// <summary>
        /// Kommandovalue aus Kommando extrahiert
        /// </summary>
        public short cmdValue=0;

        /// <summary>
        /// Gerätetyp des Vorschaltgerätes auf das das Kommado gesendet wird
        /// </summary>
        public byte cmdDeviceType;

        /// <summary>
        /// Enhält die Beschriebung mit id und wwert text des Kommandos
        /// Wird bei der DisplayList angezeigt.
        /// </summary>
        public DaliItemDescriptionItem descriptionItem;


        /// <summary>
        /// Bei Trace Paket Kanal in dem gespeichert wird normmal 255
        /// Bei Coupler Signal 0 ist das Mastersignal
        /// </summary>
        public byte channel = 0xFF;

        /// <summary>
        /// Used directly by CreateReplyDaliItem. Leaving channel at 0xFF keeps the channel column
        /// empty, because that column shows nothing for 0xFF.
        /// </summary>
        public DaliItem()
        {
            xmlName = "DaliItem";
            name = "DaliItem";
            trigger = false;
            channel = 0xFF;
        }

        /// <summary>
        /// Erzeugt Daten aus einem DaliEvent gewonnen werden.
        /// </summary>
        public DaliItem(DaliEvent daliEvent)
        {
            
            // Only time, delta, port, the three bytes, bitSize, data, stopBit, self, vendorBit,
            // group and type are filled here. The command fields keep their defaults until
            // DailAnalyse runs; cmdNr stays Nothing and descriptionItem stays null, so the id,
            // description and value columns stay empty for a command that was never analysed.
            trigger = false;
            channel = 0xFF;

            // Copied unchanged from the event. The priority, settlingTime and settlingTimeTe
            // columns read delta, and the eventTime column formats time.
            time = daliEvent.time;
            delta = daliEvent.delta;
            port = daliEvent.FlagPort;
            // Every event starts in the Command group. Only the switch cases below change it, so
            // TwoByte, Syrovio and ThreeByte frames stay commands and go on to command decoding.
            group = TypDaliItemGroup.Command;
            highByte = daliEvent.b0;
            lowByte = daliEvent.b1;
            thirdByte = daliEvent.b2;
            bitSize = daliEvent.bitSize;
            // Packs b0, b1 and b2 into a 24-bit value with b0 on top. For example, b0 0xFF, b1
            // 0x05 and b2 0x00 give 0xFF0500.
            data = (uint)(highByte << 16 | lowByte << 8 | thirdByte);
            // Right-aligns the bits that were actually received. With bitSize 16, 0xFF0500 shifted
            // right by 8 gives 0xFF05; with bitSize 8 only b0 is left. A bitSize of 24 or more
            // leaves data unchanged, and a bitSize of 0 shifts it to 0.
            if (bitSize < 24)
            {
                data >>= (24 - (int)bitSize);
            }

            stopBit = daliEvent.FlagStopBit;
            self = daliEvent.FlagSelf;

            // Maps the event kind to the entry's group and type. Any kind without a case here, and
            // the explicit UnknownCommand case, both end in group and type UnknownCommand.
            switch (daliEvent.type)
            {
                // A one-byte frame is placed in the Unknown group. Because of that, the data
                // column shows the packed data value and the description column shows its bit
                // size, rather than the command text.
                case TypeDaliEventType.OneByte:
                    type = TypDaliItemTyp.OneByte;
                    group = TypDaliItemGroup.Unknown;
                    break;
                case TypeDaliEventType.TwoByte:
                    type = TypDaliItemTyp.TwoByte;
                    break;
                case TypeDaliEventType.Syrovio:
                    // Any non-zero third byte counts as the vendor flag. DaliInterpreterSyrovio
                    // uses this flag to pick between its two command tables, and the data column
                    // appends "+1" or "+0" according to it.
                    if (daliEvent.b2 != 0)
                    {
                        vendorBit = true;
                    }
                    type = TypDaliItemTyp.Syrovio;
                    break;
                case TypeDaliEventType.ThreeByte:
                    lowByte = daliEvent.b1;
                    thirdByte = daliEvent.b2;
                    type = TypDaliItemTyp.ThreeByte;
                    break;
                // A reply that arrives as an event of its own, without a command to pair with,
                // ends up as UnknownCommand. Reply-group entries are produced only through
                // CreateReplyDaliItem.
                case TypeDaliEventType.Reply:
                case TypeDaliEventType.ReplyTimeOut:
                case TypeDaliEventType.ReplyError:
                    group = TypDaliItemGroup.UnknownCommand;
                    type = TypDaliItemTyp.UnknownCommand;
                    break;
                // Error frames go to the Unknown group with type Error. The type column therefore
                // reads "Unknown (Error)", and the data column shows the packed data in hex.
                case TypeDaliEventType.Error:
                    group = TypDaliItemGroup.Unknown;
                    type = TypDaliItemTyp.Error;
                    break;
                // Power, timer, spy, port, voltage, version, serial and feature events all go to
                // the System group. Their description column shows only the type name, and all of
                // their cells get the System colour.
                case TypeDaliEventType.PowerOn:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.PowerOn;
                    break;
                case TypeDaliEventType.PowerOff:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.PowerOff;
                    break;
                case TypeDaliEventType.SystemFailure:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SystemFailure;
                    break;


                case TypeDaliEventType.ResetTimer:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.ResetTimer;
                    break;

                case TypeDaliEventType.SpyOn:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SpyOn;
                    break;
                case TypeDaliEventType.SpyOff:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SpyOff;
                    break;

                case TypeDaliEventType.NoPort:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.NoPort;
                    break;

                case TypeDaliEventType.OverVoltage:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.OverVoltage;
                    break;
                case TypeDaliEventType.NoOverVoltage:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.NoOverVoltage;
                    break;
                case TypeDaliEventType.Version:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.Version;
                    break;

                case TypeDaliEventType.Serial:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.Serial;
                    break;

                case TypeDaliEventType.Feature:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.Feature;
                    break;

                case TypeDaliEventType.Unknown:
                    group = TypDaliItemGroup.Unknown;
                    type = TypDaliItemTyp.Unknown;
                    break;

                  // Signale
                case TypeDaliEventType.SupplyOff:
                    // The supply signals also go to the System group, not to Signal. The Signal
                    // group is set only by DailGetCmdNr when it decodes a three-byte coupler
                    // frame.
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SupplyOff;
                    break;
                case TypeDaliEventType.SupplyOn:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SupplyOn;
                    break;
                case TypeDaliEventType.SupplyGoOn:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SupplyGoOn;
                    break;
                case TypeDaliEventType.SupplyOnLow:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SupplyOnLow;
                    break;
                // SupplyOnHigh is given the type SupplyOn, so in the trace list the two cannot be
                // told apart.
                case TypeDaliEventType.SupplyOnHigh:
                     group = TypDaliItemGroup.System;
                     type = TypDaliItemTyp.SupplyOn;
                     break;
                case TypeDaliEventType.SupplyShortCircuit:
                     group = TypDaliItemGroup.System;
                     type = TypDaliItemTyp.SupplyShortCircuit;
                     break;
                case TypeDaliEventType.SupplyOverload:
                     group = TypDaliItemGroup.System;
                     type = TypDaliItemTyp.SupplyOverload;
                     break;
                case TypeDaliEventType.SupplyExternalVoltage:
                     group = TypDaliItemGroup.System;
                     type = TypDaliItemTyp.SupplyExternalVoltage;
                     break;
                case TypeDaliEventType.SupplyOvervoltage:
                     group = TypDaliItemGroup.System;
                     type = TypDaliItemTyp.SupplyOvervoltage;
                     break;
                case TypeDaliEventType.SupplyUnknown:
                    group = TypDaliItemGroup.System;
                    type = TypDaliItemTyp.SupplyUnknown;
                    break;


                // Trace packets go to the OEL group. Their description is built from highByte and
                // lowByte as a 16-bit number, and for TraceVariable also from bitSize and
                // thirdByte as a 16-bit value.
                case TypeDaliEventType.TraceNumber:
                    group = TypDaliItemGroup.OEL;
                    type = TypDaliItemTyp.TraceNumber;
                    break;

                case TypeDaliEventType.TraceVariable:
                    group = TypDaliItemGroup.OEL;
                    type = TypDaliItemTyp.TraceVariable;
                    break;

                case TypeDaliEventType.UnknownCommand:
                    group = TypDaliItemGroup.UnknownCommand;
                    type = TypDaliItemTyp.UnknownCommand;
                    break;


                default:
                    group = TypDaliItemGroup.UnknownCommand;
                    type = TypDaliItemTyp.UnknownCommand;
                    break;
                    
            }

        }

        /// <summary>
        /// Erzeugt aus DaliEvent ein DaliItem mit Antwort
        /// Übernimmt alle Daten vom jeweiligen Kommanodo (z.B. bei Signal)
        /// </summary>
        public  DaliItem CreateReplyDaliItem(DaliEvent daliEvent)
        {
            // Builds a separate list entry for the answer to this command, so the command entry
            // itself stays unchanged. The decoded command fields and the same descriptionItem
            // object are copied over, so the reply's description can format its value with that
            // command's reply format. channel, data, stopBit, twice and trigger are not copied and
            // keep their defaults.
            DaliItem item = new DaliItem();

            item.group = TypDaliItemGroup.Reply;
            item.self = this.self;
            item.highByte = this.highByte;
            item.thirdByte = this.thirdByte;
            item.lowByte = this.lowByte;
            item.vendorBit = this.vendorBit;
            item.type = this.type;
            item.bitSize = this.bitSize;
            item.cmdNr = this.cmdNr;
            item.cmdAdressTyp = this.cmdAdressTyp;
            item.cmdAdressValue = this.cmdAdressValue;
            item.cmdValue = this.cmdValue;
            item.cmdDeviceType = this.cmdDeviceType;
            item.descriptionItem = this.descriptionItem;

            // Time, settling delta and port come from the reply event, so the reply row shows when
            // and where the answer was heard, not when the command was sent.
            item.time = daliEvent.time; // Zeit vom Reply
            item.delta = daliEvent.delta;
            item.port = daliEvent.FlagPort;
       
            // Only OneByte and Reply events store a value in reply. Timeout and error events only
            // set their flags. Any other event kind leaves reply at 0 with both flags false, so
            // ReplyType reports Value with a reply of 0.
            switch (daliEvent.type)
            {
                case TypeDaliEventType.OneByte:
                    item.reply = daliEvent.b0;
                    break;
                case TypeDaliEventType.Reply:
                    item.reply = daliEvent.b0;
                    break;
                case TypeDaliEventType.ReplyTimeOut:
                    item.replyTimeout = true;
                    break;
                case TypeDaliEventType.ReplyError:
                    item.replyError = true;
                    break;
                // An Error event counts as a garbled answer. It produces the same result as
                // ReplyError: "??" in the data column and "Replay-Error" in the type column.
                case TypeDaliEventType.Error:
                    item.replyError = true;
                    break;

            }

            
            return item;
        }   

        /// <summary>
        /// False only for a reply entry whose reply timed out, meaning no answer was actually heard
        /// on the bus. Commands, signals, system entries and replies with a value or an error all
        /// return true.
        /// </summary>
        public bool Real
        {
            get
            {
                if (group != TypDaliItemGroup.Reply || !replyTimeout)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The timeout flag is checked first, so an entry with both flags set reports Timeout, not
        /// Invalid. The flags are not tied to group, so a non-reply entry with neither flag set
        /// reports Value.
        /// </summary>
        public TypeReply ReplyType
        {
            get
            {
                if (replyTimeout)
                {
                    return TypeReply.Timeout;
                }
                if (replyError)
                {
                    return TypeReply.Invalid;
                }
                return TypeReply.Value;
            }
        }
        /// <summary>
        /// Wurde die Antwort fehlerfrei empfangen.
        /// </summary>
        public bool ReplyExistOk
        {
            // Also true for non-reply entries, because only the two reply flags are checked; a
            // command entry never sets them.
            get
            {
                if (replyTimeout || replyError)
                {
                    return false;
                }
                return true;
            }
        }




        /// <summary>
        /// Ist das Kommando eine Anfrage
        /// </summary>
        public bool IsQuery
        {
            // Decided entirely by the description found in DailAnalyse. When descriptionItem is
            // null, for example before analysis or for an unknown command number, the result is
            // false.
            get
            {
                if ( descriptionItem != null)
                {
                    if (descriptionItem.typeCmdMode == TypeCmdMode.Query || descriptionItem.typeCmdMode == TypeCmdMode.TwiceQuery)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Ist das Kommando ein zweimal zu sendenes Kommando
        /// </summary>
        public bool IsTwice
        {
            // Like IsQuery, this reads only the description's mode, so TwiceQuery counts as both
            // twice and query. The colouring in GetDataItemStringObject uses this to mark
            // twice-commands.
            get
            {
                if (descriptionItem != null)
                {
                    if (descriptionItem.typeCmdMode == TypeCmdMode.Twice || descriptionItem.typeCmdMode == TypeCmdMode.TwiceQuery)
                    {
                        return true;
                    }
                }
                return false;
            }
        }



        /// <summary>
        /// Kommandos in Anfragekommandos die carsh zeigen anzeigen´?
        /// </summary>
        public bool IsShowAble
        {
            // Hides timed-out replies unless the command was a query. A query that gets no answer
            // is itself a result worth listing; for other commands a missing answer is not. Every
            // other entry is showable.
            get
            {
                if (group == TypDaliItemGroup.Reply && replyTimeout)
                {
                    if (IsQuery)
                    {
                        return true;
                    }
                    return false;
                }
                return true;
            }
        }


        /// <summary>
        /// Shared by every instance and built once by InitClass. All rows of the trace list
        /// therefore offer the same twelve columns in the same order.
        /// </summary>
        public static DataItemDiscriptorList dataItemList = null;
        /// <summary>
        /// Builds the column list only on the first call; later calls return at once. The names
        /// added here must match the case labels in GetDataItemStringObject, otherwise that column
        /// always stays empty.
        /// </summary>
        public static void InitClass()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();

                // Each entry pairs a column name with the number given as its second argument; the
                // order of the Add calls is the order in which the columns are listed.
                dataItemList.list.Add(new DataItemDiscriptor("eventTime", 100));
                dataItemList.list.Add(new DataItemDiscriptor("settlingTimeTe", 100));
                dataItemList.list.Add(new DataItemDiscriptor("priority", 100));
                dataItemList.list.Add(new DataItemDiscriptor("port", 60));
                dataItemList.list.Add(new DataItemDiscriptor("addressType", 100));
                dataItemList.list.Add(new DataItemDiscriptor("channel", 75));
                dataItemList.list.Add(new DataItemDiscriptor("type", 75));
                dataItemList.list.Add(new DataItemDiscriptor("data", 75));
                dataItemList.list.Add(new DataItemDiscriptor("id", 80));
                dataItemList.list.Add(new DataItemDiscriptor("description", 200));
                dataItemList.list.Add(new DataItemDiscriptor("value", 150));
                dataItemList.list.Add(new DataItemDiscriptor("deviceType", 100));
            }
        }

        /// <summary>
        /// Ignores onlyDefault, deep and deepMax and always appends the same twelve columns.
        /// InitClass is called first so the static list exists even if no one has built it yet.
        /// </summary>
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList  list, bool onlyDefault, int deep, int deepMax)
        {
            InitClass();
            list.AddList(dataItemList);
        }

        /// <summary>
        /// Returns the text for one column of this entry, or null when the column does not apply,
        /// which leaves the cell empty. Each case fills sObject from the group, type and decoded
        /// fields. A final step then sets the colour by group, so every non-null cell of a row
        /// shares one colour scheme.
        /// </summary>
        public override StringObject GetDataItemStringObject(DataItemDiscriptor  discriptor)
        {
            StringObject sObject=null;
            switch (discriptor.Name)
            {


                // Version, serial and feature entries get no time, since those are device
                // information rather than bus events. All other entries format time through
                // EventTimeUtil.
                case "eventTime":
                    if (type != TypDaliItemTyp.Version && type != TypDaliItemTyp.Serial && type != TypDaliItemTyp.Feature)
                    {
                        string txt = Common.EventTimeUtil.TimeToString(time);
                        sObject =new StringObject(txt);
                    }
                    break;
                // This name is not among the columns added by InitClass, so it only answers
                // callers that ask for it by name. For delta 30, 30 × 0.416 = 12.48, which rounds
                // to "12.5 ms".
                case "settlingTime":
                    if (delta < 255 && delta != 0)
                    {
                        double val = System.Math.Round(((double)delta * 0.416), 1);
                        sObject =new StringObject(val.ToString() + " ms");
                    }
                    break;
                // A delta of 255 (overflow, no measurement) and a delta of 0 both give an empty
                // cell; any value from 1 to 254 is shown as a raw count, for example "30 Te".
                case "settlingTimeTe":
                    if (delta < 255 && delta != 0)
                    {
                        
                        sObject =new StringObject(delta.ToString() + " Te");
                    }
                    break;
                // Only commands and signals get a priority, derived from the settling delta. A
                // delta below 29, including 0, shows "< 1"; 39 and 43 fall between two ranges and
                // show both candidates; 48 or more gives no cell.
                case "priority":
                    switch (group)
                    {
                        case TypDaliItemGroup.Command:
                        case TypDaliItemGroup.Signal:
                            // For example, delta 34 lies in 33 to 35 and shows "2", and delta 41
                            // lies in 40 to 42 and shows "4".
                            if (delta < 29)
                            {
                                 sObject=new StringObject("< 1");
                            }
                            else if (delta >= 29 && delta <= 32)
                            {
                                 sObject=new StringObject("1");
                            }
                            else if (delta >= 33 && delta <= 35)
                            {
                                 sObject=new StringObject("2");
                            }
                            else if (delta >= 36 && delta <= 38)
                            {
                                 sObject=new StringObject("3");
                            }
                            else if (delta == 39)
                            {
                                 sObject=new StringObject("3 or 4");
                            }
                            else if (delta >= 40 && delta <= 42)
                            {
                                 sObject=new StringObject("4");
                            }
                            else if (delta == 43)
                            {
                                 sObject=new StringObject("4 or 5");
                            }
                            else if (delta >= 44 && delta <= 47)
                            {
                                 sObject=new StringObject("5");
                            }
                            break;
                    }
                    break;
                // Port numbers 0 to 3 map to the letters A to D. Any other value, including 254
                // and 255, shows "?".
                case "port":
                    switch (port)
                    {
                        case 0:
                            sObject=new StringObject("A");
                            break;
                        case 1:
                            sObject=new StringObject("B");
                            break;
                        case 2:
                            sObject=new StringObject("C");
                            break;
                        case 3:
                            sObject=new StringObject("D");
                            break;
                        default:
                            sObject=new StringObject("?");
                            break;
                    }
                    break;
                // Shown only for commands and signals, and only for the four address kinds named
                // here. An address kind of Nothing, set when SetCmdAdressTyp rejects the high
                // byte, leaves the cell empty.
                case "addressType":
                    switch (group)
                    {
                        case TypDaliItemGroup.Command:
                        case TypDaliItemGroup.Signal:
                            switch (cmdAdressTyp)
                            {
                                case TypCmdAdress.Broadcast:
                                     sObject=new StringObject("Broadcast");
                                    break;
                                case TypCmdAdress.Address:
                                     sObject=new StringObject("Address = " + cmdAdressValue);
                                    break;
                                case TypCmdAdress.Group:
                                     sObject=new StringObject("Group = " + cmdAdressValue);
                                    break;
                                case TypCmdAdress.All:
                                     sObject=new StringObject("All");
                                    break;
                            }
                            break;
                    }
                    break;

                // 0xFF means no channel and gives an empty cell. 0 is shown as "Master", which is
                // what DailGetCmdNr stores for a coupler frame with the top bit of lowByte set.
                // Any other value is shown as a number.
                case "channel":
                    if (channel != 0xFF)
                    {
                        if (channel > 0)
                        {
                            sObject = new StringObject(channel.ToString());
                        }
                        else
                        {
                            sObject = new StringObject("Master");
                        }
                    }
                     break;

                // Commands show their frame width; replies show error, timeout or plain reply,
                // checked in that order. Any other group shows its group name, except Unknown and
                // UnknownCommand, which add the type in brackets, for example "Unknown (Error)".
                case "type":
                    switch (group)
                    {
                        case TypDaliItemGroup.Command:
                            switch (type)
                            {
                                case TypDaliItemTyp.TwoByte:
                                    sObject=new StringObject("Two Byte");
                                    break;
                                case TypDaliItemTyp.ThreeByte:
                                    sObject=new StringObject("Three Byte");
                                    break;
                                case TypDaliItemTyp.Syrovio:
                                    sObject=new StringObject("Syrovio");
                                    break;
                                default:
                                    sObject=new StringObject(type.ToString());
                                    break;

                            }
                            break;
                        // The error flag is tested before the timeout flag, so an entry with both
                        // set reads "Replay-Error".
                        case TypDaliItemGroup.Reply:
                            if (replyError)
                            {
                                sObject=new StringObject("Replay-Error");
                            }
                            else if (replyTimeout)
                            {
                                sObject=new StringObject("Timeout");
                            }
                            else
                            {
                                sObject=new StringObject("Reply");
                            }
                            break;
                        default:
                            if (group == TypDaliItemGroup.UnknownCommand || group == TypDaliItemGroup.Unknown)
                            {
                                sObject=new StringObject("Unknown (" + type.ToString() + ")");
                            }
                            else
                            {
                                sObject=new StringObject( group.ToString());
                            }
                            break;
                    }

                    
                    break;
                // Commands show their bytes in hex. Replies show the answer byte, "-" for a
                // timeout or "??" for an error. Signal and Unknown entries show the six-digit
                // packed data. UnknownCommand, System and OEL entries get no data cell.
                case "data":
                    switch (group)
                    {
                        case TypDaliItemGroup.Command:
                            switch (type)
                            {
                                case TypDaliItemTyp.Nothing:
                                     sObject=new StringObject("-");
                                    break;
                                // A OneByte command shows the reply byte, not highByte. A fresh
                                // event-built OneByte entry is in the Unknown group, so it reaches
                                // the Unknown case further down instead of this one.
                                case TypDaliItemTyp.OneByte:
                                     sObject=new StringObject("0x" + reply.ToString("X2"));
                                    break;
                                case TypDaliItemTyp.Reply:
                                    sObject=new StringObject("0x" + highByte.ToString("X"));
                                    break;
                                case TypDaliItemTyp.TwoByte:
                                    sObject=new StringObject("0x" + highByte.ToString("X2") + lowByte.ToString("X2"));
                                    break;
                                // Shows the two bytes followed by the vendor flag. For example,
                                // highByte 0xA3, lowByte 0x10 and a non-zero third byte give
                                // "0xA310+1".
                                case TypDaliItemTyp.Syrovio:
                                    if (vendorBit)
                                    {
                                        sObject=new StringObject("0x" + highByte.ToString("X2") + lowByte.ToString("X2") + "+1");
                                    }
                                    else
                                    {
                                        sObject=new StringObject("0x" + highByte.ToString("X2") + lowByte.ToString("X2") + "+0");
                                    }
                                    break;
                                case TypDaliItemTyp.ThreeByte:
                                    sObject=new StringObject("0x" + highByte.ToString("X2") + lowByte.ToString("X2") + thirdByte.ToString("X2"));
                                    break;
                                case TypDaliItemTyp.Error:
                                    sObject=new StringObject("???");
                                    break;
                            }
                            break;
                        // For a successful reply with reply 5 this gives "0x05".
                        case TypDaliItemGroup.Reply:
                            if (replyError)
                            {
                                sObject=new StringObject("??");
                            }
                            else if (replyTimeout)
                            {
                                sObject=new StringObject("-");
                            }
                            else
                            {
                                sObject=new StringObject("0x" + reply.ToString("X2"));
                            }
                            break;
                        // Coupler frames reach this case because DailGetCmdNr moves them to the
                        // Signal group. For a 24-bit frame, data holds all three bytes, for
                        // example "0x0180FF".
                        case TypDaliItemGroup.Signal:
                             sObject=new StringObject("0x" + data.ToString("X6"));

                            break;
                        case TypDaliItemGroup.Unknown:
                             sObject=new StringObject("0x" + data.ToString("X6"));
                            break;
                    }
                    break;
                // The id text comes entirely from the description object and is asked for with the
                // same descriptor. Non-command rows and commands without a description get no id.
                case "id":
                    switch (group)
                    {
                        case TypDaliItemGroup.Command:
                            if (descriptionItem != null)
                            {
                                sObject=descriptionItem.GetDataItemStringObject(discriptor);
                            }
                            break;
                    }
                    break;
                // Commands let the description object supply the text. Replies format their answer
                // according to the copied description's reply format. Signals, unknown frames,
                // system events and trace packets build their text here.
                case "description":
                    switch (group)
                    {
                        case TypDaliItemGroup.Command:
                            if (descriptionItem != null)
                            {
                                sObject=descriptionItem.GetDataItemStringObject(discriptor);
                            }
                            break;
                        case TypDaliItemGroup.Reply:
                            if (descriptionItem != null)
                            {
                                switch (descriptionItem.replyFormat)
                                {
                                    // For Nothing and Value formats, a timed-out or failed reply
                                    // gets no description. Otherwise the description's replyText
                                    // is used as a format string when present, and a plain "Reply
                                    // = n (0xNN)" line is built when it is not.
                                    case TypeCmdReplyFormat.Nothing:
                                    case TypeCmdReplyFormat.Value:
                                        if (!replyError && !replyTimeout)
                                        {
                                            if (descriptionItem.replyText != null)
                                            {
                                                // Placeholder {0} receives the raw reply byte and
                                                // {1} receives the percentage text from
                                                // DaliUtil.DimmkurveDaliToPercentString, so a
                                                // replyText may use either one or both.
                                                string s= DaliUtil.DimmkurveDaliToPercentString(reply);
                                                sObject=new StringObject( String.Format(descriptionItem.replyText, reply,s));
                                            }
                                            else
                                            {
                                                sObject=new StringObject("Reply = " + reply.ToString() + " (0x" + reply.ToString("X2") + ")");
                                            }
                                        }
                                        break;
                                    // Yes/no answers are read from whether a reply arrived: a
                                    // clean reply means Yes, a timeout means No and a garbled
                                    // reply means Maybe. The reply byte itself is not looked at.
                                    case TypeCmdReplyFormat.YesNo:
                                        String yesnoState;
                                        if (replyError)
                                        {
                                            yesnoState = "Maybe";
                                        }
                                        else if (replyTimeout)
                                        {
                                            yesnoState = "No";
                                        }
                                        else
                                        {
                                            yesnoState = "Yes";
                                        }
                                        if (descriptionItem.replyText != null)
                                        {
                                            sObject=new StringObject(String.Format(descriptionItem.replyText, yesnoState));
                                        }
                                        else
                                        {
                                            sObject=new StringObject("Reply = " + yesnoState);
                                        }
                                        break;
                                    // Reads the reply as a short address in the form 0AAAAAA1. For
                                    // example, reply 0x0B has (0x0B & 129) == 1 and 0x0B >> 1 = 5,
                                    // so the text is "Short address = 5".
                                    case TypeCmdReplyFormat.Address:
                                        if (!replyError && !replyTimeout)
                                        {
                                            if (reply == 255)
                                            {
                                                sObject=new StringObject("No short address (0xFF)");
                                            }
                                            else if ((reply & 129) != 1)
                                            {
                                                sObject=new StringObject("Wrong short address format (" + reply.ToString("X2") + ")");
                                            }
                                            else
                                            {
                                                byte len = (byte)(reply >> 1);
                                                sObject= new StringObject("Short address = " + len.ToString());
                                            }
                                        }
                                        break;
                                }
                            }
                            break;
                        // Bit 15 of data picks between a plug & play signal and a normal coupler
                        // signal. For a full 24-bit frame, that bit is the top bit of lowByte, the
                        // same bit that made DailGetCmdNr store channel 0.
                        case TypDaliItemGroup.Signal:
                            if ((data & 32768) != 0)
                            {

                                // The low seven bits of lowByte pick the device kind. Values 1 to
                                // 3 have their own text, and 0 or anything above 3 gives the same
                                // "Unknow" text.
                                switch ((byte)(lowByte & 127))
                                {
                                    case 0:
                                        sObject=new StringObject("Unknow plug & play device");
                                        break;
                                    case 1:
                                        sObject=new StringObject("Button plug & play device");
                                        break;
                                    case 2:
                                        sObject=new StringObject("PIR plug & play device");
                                        break;
                                    case 3:
                                        sObject=new StringObject("Light-Sensor plug & play device");
                                        break;
                                    default:
                                        sObject=new StringObject("Unknow plug & play device");
                                        break;
                                }
                            }
                            else
                            {
                                sObject=new StringObject("Coupler Signal in normal mode");
                            }

                            break;
                        // For example, bitSize 8 and data 0xFF give "Bit size: 8, Data: 0xFF".
                        // UnknownCommand entries get the same text in the next case.
                        case TypDaliItemGroup.Unknown:
                            sObject=new StringObject("Bit size: " + bitSize.ToString() + ", Data: 0x" + data.ToString("X"));
                            break;
                        case TypDaliItemGroup.UnknownCommand:
                            sObject=new StringObject("Bit size: " + bitSize.ToString() + ", Data: 0x" + data.ToString("X"));
                            break;
                        // System entries have no payload to decode, so the type name itself, such
                        // as PowerOn or SupplyShortCircuit, is the description.
                        case TypDaliItemGroup.System:
                            sObject=new StringObject(type.ToString());
                            break;
                        case TypDaliItemGroup.OEL:
                            // Trace packets carry a 16-bit number in highByte and lowByte. For
                            // example, 0x01 and 0x2C give 300.
                            UInt16 number = (UInt16)((highByte << 8) | lowByte);
                            switch (type)
                            {
                                case TypDaliItemTyp.TraceNumber:
                                    sObject=new StringObject("Trace: Number = " + number.ToString());
                                    break;
                                case TypDaliItemTyp.TraceVariable:
                                    // For a TraceVariable, bitSize is read as the high byte of the
                                    // value and thirdByte as the low byte. The result is then
                                    // taken as a signed 16-bit number, so 0xFF and 0xFE give
                                    // 0xFFFE, shown as "-2 (0xFFFE)".
                                    Int16 traceValue = (Int16)((bitSize << 8) | thirdByte);
                                    sObject=new StringObject("Trace: Number = " + number.ToString() + ", Value = " + traceValue.ToString() + 
                                                        " (0x" + traceValue.ToString("X4") + ")");
                                break;

                            }
                            
                            
                            break;

                    }
                    break;
                // Not limited to commands, so a reply entry, which copies cmdValue and
                // descriptionItem, shows the command's value too. {0} receives cmdValue and {1}
                // receives its percentage text; a null or empty valueText gives no cell.
                case "value":
                    if (descriptionItem != null)
                    {
                        if (descriptionItem.valueText != null)
                        {
                            if (descriptionItem.valueText.Length > 0)
                            {
                                string s = DaliUtil.DimmkurveDaliToPercentString(cmdValue);
                                sObject = new StringObject( String.Format(descriptionItem.valueText, cmdValue, s));
                            }
                        }
                    }
                    break;
                // Shown only for commands whose description names a specific gear type.
                // Descriptions for all gear types leave the cell empty.
                case "deviceType":
                    switch(group)
                    {
                        case TypDaliItemGroup.Command:
                            if (descriptionItem != null && descriptionItem.gearDeviceType != GearDeviceType.All)
                            {
                                sObject = new StringObject(descriptionItem.gearDeviceType.ToString());
                            }
                            break;
                    }
                    break;
            }

            // Applies one colour per group to every non-null cell, so a whole row reads in one
            // colour. Unknown and UnknownCommand rows have no case and keep the status the
            // StringObject was created with.
            if (sObject != null)
            {
                switch (group)
                {
                    case TypDaliItemGroup.Command:
                       // A command marked as send-twice gets Color_4 while twice is still No, and
                       // Color_1 once twice holds any other value. Other commands always get
                       // Color_1.
                       if (IsTwice)
                        {
                            if (twice != TypeTwice.No)
                            {
                                sObject.status = TypeStringObjcetState.Color_1;
                            }
                            else
                            {
                                sObject.status = TypeStringObjcetState.Color_4;
                            }
                        }
                        else
                        {
                            sObject.status = TypeStringObjcetState.Color_1;
                        }

                        break;
                    case TypDaliItemGroup.Reply:
                        sObject.status = TypeStringObjcetState.Color_2;
                        break;
                    case TypDaliItemGroup.System:
                        sObject.status = TypeStringObjcetState.Color_3;
                        break;
                    case TypDaliItemGroup.Signal:
                        sObject.status = TypeStringObjcetState.Color_5;
                        break;
                    case TypDaliItemGroup.OEL:
                        sObject.status = TypeStringObjcetState.Color_6;
                        break;


                }
            }
            return sObject;
        }

        /// <summary>
        /// Builds a short text from the group name plus the data cell, and falls back to the group
        /// name alone for groups that have no data cell, such as System or OEL.
        /// </summary>
        public override string ToString()
        {
            StringObject so=GetDataItemStringObject(new DataItemDiscriptor("data"));
            if (so != null)
            {
                return group.ToString() + " " + so.text;
            }
            return group.ToString();
        }


        /// <summary>
        /// Dekoiert das Kommando auf high und lowbyte 
        /// Kommando in kannAdressTyp, cmdNr und cmdAdresse
        /// </summary>
        public void DailAnalyse()
        {
            
            // The command number must be set before the lookup, which is why this order matters.
            // The lookup also reads cmdDeviceType, which this class never sets except by copying
            // it into reply entries, so it must be filled beforehand or it stays 0.
            DailGetCmdNr();
            descriptionItem = DaliItemDescriptionCenter.GetDescription(cmdNr, cmdDeviceType);

        }

        /// <summary>
        /// Dekoiert das Kommando auf high und lowbyte 
        /// Kommando in cmdNrund cmdAdresse
        /// </summary>
        private void DailGetCmdNr()
        {

            // cmdNr starts as Error, so any frame that matches no table entry below stays Error.
            // cmdValue and cmdAdressValue are not reset here, so paths that do not set them keep
            // their earlier values, which is 0 on a fresh entry.
            cmdNr = TypeCmdNr.Error;
            cmdAdressTyp = TypCmdAdress.Nothing;

            switch (type)
            {
                // Syrovio frames first get their address kind and then use their own tables.
                // Those tables read vendorBit and the address kind in addition to the two bytes.
                case TypDaliItemTyp.Syrovio:
                    SetCmdAdressTyp();
                    DaliInterpreterSyrovio();

                    break;

                // For a two-byte frame, a high byte in the special range (address kind All) is
                // itself the command. Otherwise bit 0 of the high byte separates a direct level
                // value from a command number in lowByte.
                case TypDaliItemTyp.TwoByte:
                    SetCmdAdressTyp();
                    if (cmdAdressTyp == TypCmdAdress.All)
                    {
                        DaliInterpreterTwoByteHighByte();

                    }
                    else
                    {
                        // With bit 0 clear, lowByte is the level itself. For example, highByte
                        // 0xFE (broadcast, bit 0 clear) and lowByte 200 give ArcPower with
                        // cmdValue 200, while highByte 0xFF uses lowByte as a command number.
                        if ((highByte & 1) == 0)
                        {
                            cmdNr = TypeCmdNr.Cmd_ArcPower;
                            cmdValue = lowByte;

                        }
                        else
                        {
                            DaliInterpreterTwoByteLowByte();
                        }
                    }
                    break;
                // Three-byte frames follow the same split. An All-range high byte is the command
                // and thirdByte is its value; otherwise bit 0 of the high byte separates coupler
                // signals from instance commands.
                case TypDaliItemTyp.ThreeByte:
                    SetCmdAdressTyp();
                    if (cmdAdressTyp == TypCmdAdress.All)
                    {
                        DaliInterpreterThreeByteInputDeviceHighByte();
                    }
                    else
                    {
                        // With bit 0 clear, the frame is handled as a coupler signal: thirdByte
                        // becomes the value and lowByte picks the channel.
                        if ((highByte & 1) == 0)
                        {
                            cmdNr = TypeCmdNr.Cmd_CouplerSignal;
                            cmdValue = thirdByte;
                            // A clear top bit in lowByte means lowByte itself is the channel, for
                            // example 3. With the top bit set, the channel is 0, which the channel
                            // column shows as "Master".
                            if ((lowByte & 0x80) == 0)
                            {
                                channel = lowByte;
                            }
                            else
                            {
                                channel = 0;
                            }
                            // Moving the entry to the Signal group changes every column: it gets
                            // the Signal colour, a signal description and a priority, and its data
                            // cell shows the packed data instead of the command bytes.
                            group = TypDaliItemGroup.Signal;

                        }
                        else
                        {
                            // A lowByte of 0xC0 means thirdByte carries the command number. Any
                            // other lowByte is looked up in the instance-command table, which also
                            // takes the channel from thirdByte.
                            if (lowByte == 0xC0)
                            {
                                DaliInterpreterThreeByteInputDeviceThirdByte();
                            }
                            else
                            {
                                DaliInterpreterThreeByteInputDeviceLowByte();
                            }
                        }
                    }

                    break;

                default:
                    cmdNr = TypeCmdNr.Cmd_Unknown;
                    break;
            }
        }

        /// <summary>
        /// Decides the address kind from highByte alone, in this order: special command range,
        /// broadcast, single address, group. A high byte that fits none of these leaves the kind at
        /// Nothing, as set by DailGetCmdNr, and cmdAdressValue unchanged.
        /// </summary>
        private void SetCmdAdressTyp()
        {
                // Keeping only the top three bits, 0xA0 (101) and 0xC0 (110) pass, so every high
                // byte from 0xA0 to 0xDF counts as a special command. For example, 0xA3 & 224 =
                // 0xA0. This is tested before broadcast; 0xFE and 0xFF give 0xE0 and fall through.
                if ((highByte & 224) >= 160 && (highByte & 224) <= 192)
                {
                    cmdAdressTyp = TypCmdAdress.All;
                    return;
                }

                if (highByte == 254 || highByte == 255)
                {
                    cmdAdressTyp = TypCmdAdress.Broadcast;
                    return;
                }

                // Bits 1 to 6 hold the address number. For example, highByte 0x05 gives (0x05 &
                // 126) >> 1 = 2, which with bit 7 clear becomes Address 2.
                byte value = (byte)((highByte & 126) >> 1);
                if ((highByte & 128) == 0)
                {
                    cmdAdressTyp = TypCmdAdress.Address;
                    cmdAdressValue = value;
                    return;
                }

                // With bit 7 set, only numbers up to 15 are groups. For example, 0x83 gives Group
                // 1, while 0xE1 gives (0x60 >> 1) = 48 and is left without an address kind.
                if (value > 15)
                {
                    return;
                }
                cmdAdressTyp = TypCmdAdress.Group;
                cmdAdressValue = value;
  
        }
        /// <summary>
        /// Kommandos mit HighByte das auch als ziel gezeigt wird
        /// </summary>
        protected void DaliInterpreterTwoByteHighByte()
        {
            // Only odd high bytes are listed, each with its own command number. Some of them also
            // take lowByte as the value. A high byte without a case keeps cmdNr at Error.
            switch (highByte)
            {
                case (161):
                    cmdNr = TypeCmdNr.Cmd_256;
                    break;
                case (163):
                    cmdNr = TypeCmdNr.Cmd_257;
                    cmdValue = lowByte;
                    break;
                case (165):
                    cmdNr = TypeCmdNr.Cmd_258;
                    break;
                case (167):
                    cmdNr = TypeCmdNr.Cmd_259;
                    break;
                case (169):
                    cmdNr = TypeCmdNr.Cmd_260;
                    break;
                case (171):
                    cmdNr = TypeCmdNr.Cmd_261;
                    break;
                case (177):
                    cmdNr = TypeCmdNr.Cmd_264;
                    cmdValue = lowByte;
                    break;
                case (179):
                    cmdNr = TypeCmdNr.Cmd_265;
                    cmdValue = lowByte;
                    break;
                case (181):
                    cmdNr = TypeCmdNr.Cmd_266;
                    cmdValue = lowByte;
                    break;
                case (183):
                    cmdNr = TypeCmdNr.Cmd_267;
                    // lowByte 255 is kept as it is; any other value is halved, dropping its lowest
                    // bit. For example, 0x0B gives 5. The same rule applies to the next case.
                    if (lowByte == 255)
                    {
                        cmdValue = lowByte;
                    }
                    else
                    {
                        cmdValue = (byte)(lowByte >> 1);
                    }
                    break;
                case (185):
                    cmdNr = TypeCmdNr.Cmd_268;
                    if (lowByte == 255)
                    {
                        cmdValue = lowByte;
                    }
                    else
                    {
                        cmdValue = (byte)(lowByte >> 1);
                    }
                    break;
                case (187):
                    cmdNr = TypeCmdNr.Cmd_269;
                    break;
                case (189):
                    cmdNr = TypeCmdNr.Cmd_270;
                    break;
                case (193):
                    cmdNr = TypeCmdNr.Cmd_272;
                    cmdValue = lowByte;
                    break;
                case (195):
                    cmdNr = TypeCmdNr.Cmd_273;
                    cmdValue = lowByte;
                    break;
                case (197):
                    cmdNr = TypeCmdNr.Cmd_274;
                    cmdValue = lowByte;
                    break;
                case (199):
                    cmdNr = TypeCmdNr.Cmd_275;
                    cmdValue = lowByte;
                    break;
            }
        }

        /// <summary>
        /// Kommandos mit LowByte ohne Anzeige von Ziel
        /// </summary>
        protected void DaliInterpreterTwoByteLowByte()
        {
            // The low byte is used directly as the numeric command value, so TypeCmdNr members for
            // ordinary commands must carry the same numbers as the bus command bytes. A byte with
            // no named member still gives that number, and the description lookup then has to
            // handle it.
            try
            {
                cmdNr = (TypeCmdNr)lowByte; ;
            }
            catch { cmdNr = TypeCmdNr.Nothing; }
        }

        /// <summary>
        /// Kommandos mit HighByte das auch als ziel gezeigt wird
        /// </summary>
        protected void DaliInterpreterThreeByteInputDeviceHighByte()
        {
            // Mirrors the two-byte special-command table for three-byte frames, but the value
            // comes from thirdByte and the numbers come from the C10 range. 193 has no case here,
            // so it stays Error.
            switch (highByte)
            {
                case (161):
                    cmdNr = TypeCmdNr.Cmd_C10256;
                    break;
                case (163):
                    cmdNr = TypeCmdNr.Cmd_C10257;
                    cmdValue = thirdByte;
                    break;
                case (165):
                    cmdNr = TypeCmdNr.Cmd_C10258;
                    break;
                case (167):
                    cmdNr = TypeCmdNr.Cmd_C10259;
                    break;
                case (169):
                    cmdNr = TypeCmdNr.Cmd_C10260;
                    break;
                case (171):
                    cmdNr = TypeCmdNr.Cmd_C10261;
                    break;
                case (177):
                    cmdNr = TypeCmdNr.Cmd_C10264;
                    cmdValue = thirdByte;
                    break;
                case (179):
                    cmdNr = TypeCmdNr.Cmd_C10265;
                    cmdValue = thirdByte;
                    break;
                case (181):
                    cmdNr = TypeCmdNr.Cmd_C10266;
                    cmdValue = thirdByte;
                    break;
                case (183):
                    cmdNr = TypeCmdNr.Cmd_C10267;
                    // As in the two-byte table, 255 is kept and other values are halved. For
                    // example, thirdByte 0x41 gives 32.
                    if (thirdByte == 255)
                    {
                        cmdValue = thirdByte;
                    }
                    else
                    {
                        cmdValue = (byte)(thirdByte >> 1);
                    }
                    break;
                case (185):
                    cmdNr = TypeCmdNr.Cmd_C10268;
                    if (thirdByte == 255)
                    {
                        cmdValue = thirdByte;
                    }
                    else
                    {
                        cmdValue = (byte)(thirdByte >> 1);
                    }
                    break;
                case (187):
                    cmdNr = TypeCmdNr.Cmd_C10269;
                    break;
                case (189):
                    cmdNr = TypeCmdNr.Cmd_C10270;
                    break;
                case (195):
                    cmdNr = TypeCmdNr.Cmd_C10273;
                    cmdValue = thirdByte;
                    break;
                case (197):
                    cmdNr = TypeCmdNr.Cmd_C10274;
                    cmdValue = thirdByte;
                    break;
                case (199):
                    cmdNr = TypeCmdNr.Cmd_C10275;
                    cmdValue = thirdByte;
                    break;
            }
        }

        /// <summary>
        /// Kommandos mit ThirdByte bei Input Device
        /// </summary>
        protected void DaliInterpreterThreeByteInputDeviceThirdByte()
        {
            // Adds 10000 to thirdByte so these commands get their own number range. For example,
            // thirdByte 5 gives 10005. A number with no named member is kept as it is.
            try
            {
                cmdNr = (TypeCmdNr)(thirdByte + 10000); ;
            }
            catch { cmdNr = TypeCmdNr.Nothing; }
        }

        /// <summary>
        /// Kommandos mit LowByte bei Input Device
        /// </summary>
        protected void DaliInterpreterThreeByteInputDeviceLowByte()
        {
            // lowByte values 193 to 209 map one to one onto C11001 to C11017. Any other value
            // returns early, leaving cmdNr at Error and channel unchanged.
            switch (lowByte)
            {
                case (193):
                    cmdNr = TypeCmdNr.Cmd_C11001;
                    break;
                case (194):
                    cmdNr = TypeCmdNr.Cmd_C11002;
                    break;
                case (195):
                    cmdNr = TypeCmdNr.Cmd_C11003;
                    break;
                case (196):
                    cmdNr = TypeCmdNr.Cmd_C11004;
                    break;
                case (197):
                    cmdNr = TypeCmdNr.Cmd_C11005;
                    break;
                case (198):
                    cmdNr = TypeCmdNr.Cmd_C11006;
                    break;
                case (199):
                    cmdNr = TypeCmdNr.Cmd_C11007;
                    break;
                case (200):
                    cmdNr = TypeCmdNr.Cmd_C11008;
                    break;
                case (201):
                    cmdNr = TypeCmdNr.Cmd_C11009;
                    break;
                case (202):
                    cmdNr = TypeCmdNr.Cmd_C11010;
                    break;
                case (203):
                    cmdNr = TypeCmdNr.Cmd_C11011;
                    break;
                case (204):
                    cmdNr = TypeCmdNr.Cmd_C11012;
                    break;
                case (205):
                    cmdNr = TypeCmdNr.Cmd_C11013;
                    break;
                case (206):
                    cmdNr = TypeCmdNr.Cmd_C11014;
                    break;
                case (207):
                    cmdNr = TypeCmdNr.Cmd_C11015;
                    break;
                case (208):
                    cmdNr = TypeCmdNr.Cmd_C11016;
                    break;
                case (209):
                    cmdNr = TypeCmdNr.Cmd_C11017;
                    break;
                default:
                    return;
            }
            // Reached only after a table match. thirdByte is stored as the channel, so the channel
            // column shows it; a thirdByte of 0 would show as "Master".
            channel = thirdByte;
        }



        /// <summary>
        /// Chooses one of four tables using vendorBit, the address kind and bit 0 of the high byte.
        /// Values that match no case, and the cases listed with no body, keep cmdNr at Error as set
        /// by DailGetCmdNr.
        /// </summary>
        protected void DaliInterpreterSyrovio()
        {
            // With the vendor flag, All-range high bytes 161, 163 and 165 take lowByte as their
            // value. Other high bytes are split on bit 0 below.
            if (vendorBit)
            {
                if (cmdAdressTyp == TypCmdAdress.All)
                {
                    switch (highByte)
                    {
                        case (161):
                            cmdNr = TypeCmdNr.CmdO_1256;
                            cmdValue = lowByte;
                            break;
                        case (163):
                            cmdNr = TypeCmdNr.CmdO_1257;
                            cmdValue = lowByte;
                            break;
                        case (165):
                            cmdNr = TypeCmdNr.CmdO_1258;
                            cmdValue = lowByte;
                            break;    
                    }
                    
                }
                else
                {
                    // In the vendor table only high bytes with bit 0 set are decoded, by lowByte.
                    // A cleared bit 0 leaves the entry at Error.
                    if ((highByte & 1) == 1)  //ist das Kommando ein Befehl?
                    {
                        switch (lowByte)
                        {
                            case (0):
                                cmdNr = TypeCmdNr.CmdO_1000;
                                break;
                            case (1):
                                cmdNr = TypeCmdNr.CmdO_1001;
                                break;
                            case (2):
                                cmdNr = TypeCmdNr.CmdO_1002;
                                break;
                            case (3):
                                cmdNr = TypeCmdNr.CmdO_1003;
                                break;
                            case (4):
                                cmdNr = TypeCmdNr.CmdO_1004;
                                break;
                            case (5):
                                cmdNr = TypeCmdNr.CmdO_1005;
                                break;
                            case (6):
                                cmdNr = TypeCmdNr.CmdO_1006;
                                break;
                            case (7):
                                cmdNr = TypeCmdNr.CmdO_1007;
                                break;
                            case (8):
                                cmdNr = TypeCmdNr.CmdO_1008;
                                break;

                            // lowByte values 9 to 15 are listed but assign nothing, so they show
                            // as Error, the same as any value without a case.
                            case (9):
                                break;
                            case (10):
                                break;
                            case (11):
                                break;
                            case (12):
                                break;
                            case (13):
                                break;
                            case (14):
                                break;
                            case (15):
                                break;

                            case (16):
                                cmdNr = TypeCmdNr.CmdO_1016;
                                break;
                            case (32):
                                cmdNr = TypeCmdNr.CmdO_1032;
                                break;
                        }
                    }
                }
            }
            else
            {
                // Without the vendor flag, the All-range table covers odd high bytes from 161 to
                // 177. Every entry takes lowByte as its value, and 177 halves it by the rule
                // below.
                if (cmdAdressTyp == TypCmdAdress.All)
                {
                    switch (highByte)
                    {
                        case (161):
                            cmdNr = TypeCmdNr.CmdO_256;
                            cmdValue = lowByte;
                            break;
                        case (163):
                            cmdNr = TypeCmdNr.CmdO_257;
                            cmdValue = lowByte;
                            break;
                        case (165):
                            cmdNr = TypeCmdNr.CmdO_258;
                            cmdValue = lowByte;
                            break;
                        case (167):
                            cmdNr = TypeCmdNr.CmdO_259;
                            cmdValue = lowByte;
                            break;
                        case (169):
                            cmdNr = TypeCmdNr.CmdO_260;
                            cmdValue = lowByte;
                            break;
                        case (171):
                            cmdNr = TypeCmdNr.CmdO_261;
                            cmdValue = lowByte;
                            break;
                        case (173):
                            cmdNr = TypeCmdNr.CmdO_262;
                            cmdValue = lowByte;
                            break;
                        case (175):
                            cmdNr = TypeCmdNr.CmdO_263;
                            cmdValue = lowByte;
                            break;
                        case (177):
                            cmdNr = TypeCmdNr.CmdO_264;
                            // For example, lowByte 200 gives 100, while 255 stays 255.
                            if (lowByte == 255)
                            {
                                cmdValue = lowByte;
                            }
                            else
                            {
                                cmdValue = (byte)(lowByte >> 1);
                            }
                            break;
                    }
                }
                else
                {
                    // Bit 0 has the opposite role here compared with the vendor table: a cleared
                    // bit selects the Init commands by lowByte, and a set bit selects the numbered
                    // commands.
                    if ((highByte & 1) == 0) //ist das Kommando ein Befehl?
                    {
                        switch (lowByte)
                        {
                            case (79):
                                cmdNr = TypeCmdNr.CmdO_Init_O;
                                break;

                            case (83):
                                cmdNr = TypeCmdNr.CmdO_Init_S;
                                break;

                            case (82):
                                cmdNr = TypeCmdNr.CmdO_Init_R;
                                break;

                            case (65):
                                cmdNr = TypeCmdNr.CmdO_Init_A;
                                break;

                            case (77):
                                cmdNr = TypeCmdNr.CmdO_Init_M;
                                break;

                            // 78, 80 and 81 are listed without a body, so they stay Error.
                            case (78):
                                break;
                            case (80):
                                break;
                            case (81):
                                break;
                        }
                    }
                    else
                    {
                        switch (lowByte)
                        {
                            case (1):
                                cmdNr = TypeCmdNr.CmdO_1;
                                break;
                            case (2):
                                cmdNr = TypeCmdNr.CmdO_2;
                                break;
                            case (3):
                                cmdNr = TypeCmdNr.CmdO_3;
                                break;
                            case (4):
                                cmdNr = TypeCmdNr.CmdO_4;
                                break;
                            case (5):
                                cmdNr = TypeCmdNr.CmdO_5;
                                break;
                            case (6):
                                cmdNr = TypeCmdNr.CmdO_6;
                                break;
                            // lowByte 7 is listed without a body, so it stays Error, while 1 to 6
                            // and 8 to 16 each set their own command number.
                            case (7):
                                break;
                            case (8):
                                cmdNr = TypeCmdNr.CmdO_8;
                                break;
                            case (9):
                                cmdNr = TypeCmdNr.CmdO_9;
                                break;
                            case (10):
                                cmdNr = TypeCmdNr.CmdO_10;
                                break;
                            case (11):
                                cmdNr = TypeCmdNr.CmdO_11;
                                break;
                            case (12):
                                cmdNr = TypeCmdNr.CmdO_12;
                                break;
                            case (13):
                                cmdNr = TypeCmdNr.CmdO_13;
                                break;
                            case (14):
                                cmdNr = TypeCmdNr.CmdO_14;
                                break;
                            case (15):
                                cmdNr = TypeCmdNr.CmdO_15;
                                break;
                            case (16):
                                cmdNr = TypeCmdNr.CmdO_16;
                                break;
                        }
                    }
                }
            }
        }
 



    }
}
