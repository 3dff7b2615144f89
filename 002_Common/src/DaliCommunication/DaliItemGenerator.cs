/*
 * Turns captured bus events into bus items one at a time, in capture order, keeping the previous
 * item between calls. That state lets a reply attach to the query before it through
 * CreateReplyDaliItem. It also lets a command repeated within a short delta be marked as the
 * second copy. The low byte of a Cmd_272 item is carried forward as the device type of the
 * following command. Clear drops the previous item when a capture restarts.
 */
using System;
using Common;

namespace DaliCommunication
{
    /// <summary>
    /// Generator für eine Liste von DaliItems aus den USB-Events.
    /// </summary>
    public class DaliItemGenerator
    {
        /// <summary>
        /// A one-byte or error event is the reply to a preceding query only when its delta is
        /// between 1 and this value; the repeat window uses locConTwiceDelta the same way.
        /// </summary>
        private const byte locConReplyDelta = 26;  
        private const byte locConTwiceDelta = 244;

        /// <summary>
        /// Last command, signal or received reply; a timed-out reply does not replace it, and a
        /// Nothing event clears it.
        /// </summary>
        private DaliItem lastDaliItem;
        /// <summary>
        /// Gesicherte Res vom DevicType-Query
        /// 255 = ungültig
        /// </summary>
        private byte enableDeviceTyp = 255;

        public DaliItemGenerator()
        {
        }
        /// <summary>
        /// Bei eingeschalteter Synchronisation aufzurufen, um voreingestellte Daten zu entfernen.
        /// </summary>
        public void Clear()
        {
            // Only the previous item is reset; a saved device type stays until a later event
            // resets or replaces it.
            lastDaliItem = null;
        }

        /// <summary>
        /// Kommando oder Reaktion:
        ///   neue Kommandos: einfacher Cast
        ///   Replies: Erzeugung einer DaliItemReply ueber daliItem.CreateReplyDaliItem(daliEvent)
        /// </summary>
        public DaliItem MakeDaliItem(DaliEvent daliEvent)
        {
            DaliItem daliItem = null;
            switch (daliEvent.type)
            {
                case TypeDaliEventType.Nothing:
                    // nichts machen
                    break;
                // A delta of 0 never pairs, so an event with no measured gap stays a separate
                // item.
                case TypeDaliEventType.OneByte:
                    // Reply-Erfassung
                    if (lastDaliItem != null && daliEvent.delta != 0 && daliEvent.delta <= locConReplyDelta && lastDaliItem.IsQuery && lastDaliItem.group == TypDaliItemGroup.Command)
                    {
                        daliItem = lastDaliItem.CreateReplyDaliItem(daliEvent);
                    }
                    else
                    {
                        daliItem = new DaliItem(daliEvent);
                    }
                    break;
                case TypeDaliEventType.Reply:
                case TypeDaliEventType.ReplyTimeOut:
                case TypeDaliEventType.ReplyError:
                    // Reply events attach to any previous item, whatever its delta or whether it
                    // was a query.
                    if (lastDaliItem != null)
                    {
                        daliItem = lastDaliItem.CreateReplyDaliItem(daliEvent);
                    }
                    else
                    {
                        daliItem = new DaliItem(daliEvent);
                    }
                    break;
                case TypeDaliEventType.TwoByte:
                case TypeDaliEventType.Syrovio:
                    daliItem = new DaliItem(daliEvent);
                    // The previous item must be an unrepeated twice command within 1 to 244 delta
                    // units, with the same low byte and vendor bit. An identical high byte marks a
                    // plain repeat (Yes); a different high byte counts as Type only when the
                    // previous cmdNr lies in 0 to 0xff.
                    if (lastDaliItem != null && daliEvent.delta != 0 && daliEvent.delta <= locConTwiceDelta && lastDaliItem.twice == TypeTwice.No && lastDaliItem.IsTwice)
                    {
                        if (lastDaliItem.lowByte == daliItem.lowByte && lastDaliItem.vendorBit == daliItem.vendorBit)
                        {
                            if (lastDaliItem.highByte == daliItem.highByte)
                            {
                                daliItem.twice = TypeTwice.Yes;
                            }
                            else
                            {
                                if ((int)lastDaliItem.cmdNr >= 0 && (int)lastDaliItem.cmdNr <= 0xff)
                                {
                                    daliItem.twice = TypeTwice.Type;
                                }
                            }
                        }
                    }
                    break;
                case TypeDaliEventType.ThreeByte:
                    // Three-byte frames drop any saved device type, then run the same repeat
                    // check, comparing the third byte instead of the vendor bit and accepting
                    // cmdNr 10012 to 10197 for Type.
                    enableDeviceTyp = 255;
                    daliItem = new DaliItem(daliEvent);
                    if (lastDaliItem != null && daliEvent.delta != 0 && daliEvent.delta <= locConTwiceDelta && lastDaliItem.twice == TypeTwice.No && lastDaliItem.IsTwice)
                    {
                        if (lastDaliItem.lowByte == daliItem.lowByte && lastDaliItem.thirdByte == daliItem.thirdByte)
                        {
                            if (lastDaliItem.highByte == daliItem.highByte)
                            {
                                daliItem.twice = TypeTwice.Yes;
                            }
                            else
                            {
                                if ((int)lastDaliItem.cmdNr >= 10012 && (int)lastDaliItem.cmdNr <= 10197)
                                {
                                    daliItem.twice = TypeTwice.Type;
                                }
                            }
                        }
                    }
                    break;
                case TypeDaliEventType.Error:
                    enableDeviceTyp = 255;
                    // An unpaired error returns at once, so lastDaliItem and the device-type steps
                    // below are left untouched.
                    if (lastDaliItem != null && daliEvent.delta != 0 && daliEvent.delta <= locConReplyDelta && lastDaliItem.IsQuery && lastDaliItem.group == TypDaliItemGroup.Command)
                    {
                        daliItem = lastDaliItem.CreateReplyDaliItem(daliEvent);
                    }
                    else
                    {
                        return new DaliItem(daliEvent);
                    }
                    break;
                case TypeDaliEventType.Unknown:
                    enableDeviceTyp = 255;
                    // Achtung Half-Bit-Korrektur im Simulator nicht vorgesehen
                    byte bitSize = daliEvent.bitSize;
                    // A 24-bit Unknown frame with the stop-bit flag is reread as ThreeByte when
                    // RightManagement.Check accepts the combined rights; this also changes the
                    // type on the caller's event object.
                    if (bitSize == 24 && RightManagement.Check(AccessRight.DaliInputDevice | AccessRight.DaliControlDevice | AccessRight.Master, false))
                    {
                        if (daliEvent.FlagStopBit)
                        {
                            daliEvent.type = TypeDaliEventType.ThreeByte;
                            daliItem = new DaliItem(daliEvent);
                            break;
                        }
                    }
                    daliItem = new DaliItem(daliEvent);
                    break;
                case TypeDaliEventType.NoPort:
                case TypeDaliEventType.PowerOn:
                case TypeDaliEventType.PowerOff:
                case TypeDaliEventType.SystemFailure:
                case TypeDaliEventType.SpyOn:
                case TypeDaliEventType.SpyOff:
                case TypeDaliEventType.SupplyOff:
                case TypeDaliEventType.SupplyOn:
                case TypeDaliEventType.SupplyGoOn:
                case TypeDaliEventType.SupplyOnLow:
                case TypeDaliEventType.SupplyOnHigh:
                default:
                    // Status events return directly and do not replace the previous item.
                    return new DaliItem(daliEvent);
            }

            if (daliItem != null && daliItem.group == TypDaliItemGroup.Command)
            {
                // A new command after an unrepeated twice command ends the device-type context
                // before it is stamped onto this item.
                if (lastDaliItem != null && lastDaliItem.IsTwice && daliItem.twice == TypeTwice.No)
                {
                    enableDeviceTyp = 255;
                }
                daliItem.cmdDeviceType = enableDeviceTyp;
                daliItem.DailAnalyse();
                // Cmd_272 saves its low byte for the next command. Any other command resets it,
                // except a first copy of a twice command, which keeps it for its repeat. Example:
                // after Cmd_272 with low byte 6, the next command gets cmdDeviceType 6 unless the
                // reset above applies.
                if (daliItem.cmdNr == TypeCmdNr.Cmd_272)
                {
                    enableDeviceTyp = daliItem.lowByte;
                }
                else
                {
                    if (lastDaliItem != null && daliItem.IsTwice && daliItem.twice == TypeTwice.No)
                    {
                    }
                    else
                    {
                        enableDeviceTyp = 255;
                    }
                }
            }
            if (daliItem != null)
            {
                // Only Command, Signal and answered Reply items become the reference for the next
                // call; a null item, from a Nothing event, clears it.
                switch (daliItem.group)
                {
                    case TypDaliItemGroup.Command:
                    case TypDaliItemGroup.Signal:
                        lastDaliItem = daliItem;
                        break;
                    case TypDaliItemGroup.Reply:
                        if (!daliItem.replyTimeout)
                            lastDaliItem = daliItem;
                        break;
                }
            }
            else
            {
                lastDaliItem = null;
            }
            return daliItem;
        }
    }
}
