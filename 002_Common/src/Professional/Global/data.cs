/*
 * Builds a static catalogue of input devices, unit types and events once per process, and provides
 * the helpers that query it and talk to the bus. The static constructor fills Descr through
 * CreateDescriptionData in a fixed order: events first, then unit types with their allowed events,
 * then devices keyed by GTIN with one entry per part, and finally CalcData. DescriptionDeviceGet,
 * GetUnitFormatDescription, DescriptionEventIndexGet and CouplerEventGet only read that catalogue.
 * Outgoing commands go from daliCmdEntry lists through AddEntry2Sequence into a DaliSequence on
 * one port of the connected unit. Replies come back through DlgValueSet, which writes them into
 * the object carried as the command's tag. Init must run before the sending helpers can reach
 * unitConnected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management;
using System.Windows.Forms;
using System.Xml.Serialization;

using Common;
using DaliCommunication;
using DaliUnit.Professional;

namespace Professional.Global
{
   public static class data
   {
      /// <summary>
      /// These GTIN strings are the keys that DescriptionDeviceGet compares against
      /// descriptionDevice.GTIN by exact string equality, so a key with extra spaces, padding or a
      /// different digit finds no device.
      /// </summary>
      public const String GTIN_DALI_ECUE_GATEWAY = "4008321957085";
      public const String GTIN_GLASTOUCH_6T = "4008321957108";
      public const String GTIN_GLASTOUCH_6TR = "4008321957054";
      public const String GTIN_GLASTOUCH_12T = "4008321957115";
      public const String GTIN_TOUCHSCREEN = "4008321957092";

      /// <summary>
      /// The three-argument SendDaliCmdLst, and so SendDaliCmd, send to this unit. It stays null
      /// until Init runs, and while it is null those calls send nothing and return null.
      /// </summary>
      public static DaliUnit_Base unitConnected = null;
      /// <summary>
      /// Created during static field initialization and only read afterwards; the CfgGenerator
      /// getter always hands out this same instance.
      /// </summary>
      private static configGenerator cfgGenerator = new configGenerator();
      public static configGenerator CfgGenerator
      {
         get { return cfgGenerator; }
      }

      /// <summary>
      /// Public and writable, so any caller can replace this instance; it starts as a fresh, empty
      /// OelData.
      /// </summary>
      public static Bralatix.OelData oelData = new Bralatix.OelData();

      /// <summary>
      /// C# runs static field initializers before the static constructor body, so this instance
      /// already exists when CreateDescriptionData fills it. Descr and the descr field used in
      /// CouplerEventGet are the same object.
      /// </summary>
      private static description descr = new description();
      public static description Descr
      {
         get { return (descr); }
      }

      #region static Constructor
      /// <summary>
      /// Runs once, on first use of any member of data, and only builds the catalogue; it creates
      /// no unit and opens no connection, which is left to Init.
      /// </summary>
      static data()
      {
         CreateDescriptionData();
      }
      /// <summary>
      /// Must be called explicitly before any bus traffic. It initializes DaliSystemFunction first,
      /// then creates the controller unit object and registers it with DaliUnitCenter. Each call
      /// creates a fresh unit and overwrites unitConnected, so the senders always use the most
      /// recently created one.
      /// </summary>
      static public void Init()
      {
         DaliSystemFunction.Init();
         unitConnected = new DaliUnit_Professional_4P_4R();
         DaliUnitCenter.AddDaliUnit(unitConnected);
      }
      #endregion static Constructor

      /// <summary>
      /// Writes an identifier only when parId is empty, so an id that is already set is never
      /// changed. With prefix "P" the result is "P_" followed by the 36-character hyphenated GUID
      /// text. parId must not be null, because reading Length on null throws.
      /// </summary>
      static public void CreateUniqueId(ref String parId, String parPrefix)
      {
         if (parId.Length == 0)
         {
            parId = parPrefix;
            parId += "_";
            parId += Guid.NewGuid();
         }
      }
      #region Percent2Value
      /// <summary>
      /// Takes the level limits from the unit, or uses 85 and 254 when no unit is given, and leaves
      /// the curve arithmetic to the three-argument overload.
      /// </summary>
      static public int Percent2Value(double parValue, unit parUnit)
      {
         int levelMax = 254;
         int levelMin = 85;
         if (parUnit != null)
         {
            levelMax = parUnit.maxLevel; 
            levelMin = parUnit.minLevel; 
         }
         return (Percent2Value(parValue, levelMin, levelMax)); 
      }
      /// <summary>
      /// Spreads a user value from 1 to 100 linearly between the percentages that the dimming curve
      /// assigns to the minimum and maximum levels. It then turns that percentage back into a level
      /// through the inverse curve.
      /// </summary>
      static public int Percent2Value(double parValue, int parValueMin, int parValueMax)
      {
         // anhand der angegebenen Min/Max-Daten die Formel zur Berechnung des Levels anwenden
         byte wertByte = 0;
         double minPercent = 0;
         double maxPercent = 0;
         double percentLevel = 0;
         // Any value below 1, including 0, negative input and fractions such as 0.5, skips the
         // conversion and returns 0 whatever the limits are.
         if (parValue >= 1)
         {
            minPercent = DaliUtil.DimmkurveDaliToPercent(parValueMin);
            // Worked through: parValue 1 gives factor (1-1)/99 = 0, so minPercent. parValue 100
            // gives factor 1, so maxPercent. parValue 50 gives 49/99, about 0.495, just under
            // halfway along the span. Values above 100 give a factor above 1 and land beyond
            // maxPercent.
            maxPercent = DaliUtil.DimmkurveDaliToPercent(parValueMax);
            
            // 100: 0% - 100% / 99
            // level = min + (max - min) * ((value - 1)/99)
            percentLevel = minPercent + (maxPercent - minPercent) * ((parValue - 1) / 99);
            // The curve result is held in a byte, so the int this method returns always lies
            // between 0 and 255.
            wertByte = DaliUtil.InverseDimmkurvePercentToDali(percentLevel);
         }
         return (wertByte);
      }
      #endregion Percent2Value

      #region Descriptionstuff
      /// <summary>
      /// Linear search in registration order; returns the first device whose GTIN equals parGTIN,
      /// or null when none matches.
      /// </summary>
      public static descriptionDevice DescriptionDeviceGet(String parGTIN)
      {
         descriptionDevice descDevice = null;
         foreach (descriptionDevice testDevice in Descr.Devices)
         {
            if (parGTIN == testDevice.GTIN)
            {
               descDevice = testDevice;
               break;
            }
         }
         return (descDevice);
      }

      // parGTIN: die GTIN-Nummer
      // parPort: die Portnummer
      // parType: der Typ der Unit (z.B. UnitPothButton)
      // parPlugAndPlayType: über die Eigenschaft am Gerät (wird vom System für die einzelnen Geräteteile verwendet)
      // parChannelIndex: Kanalnummer an einem Gerät
      // parDeviceIndex: der Index innerhalb der Geräteeigenschaft (Gerät an sich hat einen bestimmten Typ, in dem Gerät gibt es Geräteteile)
      public static String GetUnitFormatDescription(String parGTIN, DataType parType, int parPort, int parPlugAndPlayType, int parChannelIndex, int parDeviceIndex)
      {
         String unitFormat = "";

         descriptionDevice descDevice = null;
         // The device lookup runs once, before the part loop, instead of once per part.
         descDevice = DescriptionDeviceGet(parGTIN);
         if (descDevice != null)
         {
            // The loop does not stop at a match, so if two parts share the same channel,
            // deviceIndex and plugandPlayType, the last one in registration order decides the
            // text. Device definitions therefore need that triple to be unique per device.
            for (int i = 0; i < descDevice.Units.Count; i++)
            {
               if ((parChannelIndex == descDevice.Units[i].channel) && ((parDeviceIndex == descDevice.Units[i].deviceIndex) &&
                   (parPlugAndPlayType == descDevice.Units[i].plugandPlayType)))
               {
                  String portName = "";
                  // Here -1 means no port, and the part is then given an empty port name.
                  if (parPort != -1)
                  {
                     portName = unit.PortName(parPort);
                  }
                  unitFormat = descDevice.Units[i].GetFormatDescription(portName, parType);
               }
            }
         }

         // Fallback example: a known unit type on a valid port becomes its type name, a space, the
         // port name and " {0}". A type that unit.isUnit rejects becomes the localized "Unknown"
         // text plus " {0}", with no port.
         if (unitFormat.Length == 0)
         {
            if (unit.isUnit(parType))
            {
               unitFormat += unit.UnitTypeName(parType);
               // This check compares against Common.Const.Port_Invalid, while the part path above
               // compares against -1.
               if (parPort != Common.Const.Port_Invalid)
               {
                  unitFormat += " "; 
                  unitFormat += unit.PortName(parPort);
               }
            }
            else
            {
               unitFormat = Common.Resource.GetString("Unknown");
            }
            unitFormat += " {0}";
         }
         return (unitFormat);
      }
      /// <summary>
      /// Returns the position of the first Descr.Events entry that carries this coupler event, or
      /// -1 when there is none. The index follows the order of Add_Events, so inserting or
      /// reordering an event there shifts every index after it.
      /// </summary>
      public static int DescriptionEventIndexGet(CouplerEvent parEvent)
      {
         int index = -1;
         for (int i = 0; i < Descr.Events.Count; i++)
         {
            if (Descr.Events[i].coupEvent == parEvent)
            {
               index = i;
               break;
            }
         }
         return (index);
      }
      /// <summary>
      /// Translates a raw event code from a unit into a CouplerEvent. Codes are not unique across
      /// unit types: 0x01 is both ShortPress and Movement. For that reason a code is only matched
      /// against the events that the unit type's description allows.
      /// </summary>
      public static CouplerEvent CouplerEventGet(unit parUnit, int parEvent)
      {
         descriptionUnit descUnit = null;
         // The first unit description with the same type wins. parUnit must not be null, because
         // its type is read here.
         foreach (descriptionUnit testUnit in descr.Units)
         {
            if (testUnit.unitType == parUnit.type)
            {
               descUnit = testUnit;
               break;
            }
         }
         // The result stays None when the unit type has no description, has no allowed events (as
         // for Lightsensor and Buzzer), or none of its allowed events carries this code.
         CouplerEvent coupEvent = CouplerEvent.None;
         if (descUnit != null)
         {
            // Worked example: a PushButton with code 0x01 tries ShortPress first and matches. A
            // PirSensor with the same code allows only Movement, so it gets Movement. A PushButton
            // with 0x09 passes ShortPress, LongPress, DoublePress and On (0x0A), then matches Off.
            foreach (descriptionUnitEvent evntFeat in descUnit.Events)
            {
               foreach (descriptionEvent evntCode in descr.Events)
               {
                  if ((evntFeat.coupEvent == evntCode.coupEvent) && (evntCode.evntValue == parEvent))
                  {
                     coupEvent = evntCode.coupEvent;
                     break; 
                  }
               }
               // Leaves the outer loop as soon as the inner loop has matched, so the first allowed
               // event in the unit's list order wins.
               if(coupEvent != CouplerEvent.None)
               {
                  break; 
               }
            }
         }
         return(coupEvent);
      }
      #endregion

      #region Send
      /// <summary>
      /// Sends a raw text message through the unit's adapter. When the unit is null or offline the
      /// message is dropped silently, and nothing tells the caller.
      /// </summary>
      public static void SendProfessionalCommand(String parCmd, DaliUnit_Base parConnectedUnit)
      {
         if ((parConnectedUnit != null) && (parConnectedUnit.IsOnline() == true))
         {
            parConnectedUnit.adapter.SendTextMessage(parCmd);
         }
      }
      /// <summary>
      /// Returns a new DaliItem only when a waited send succeeded. Null means any of these: the
      /// unit is missing or offline, the list is null or empty, the port index is too high, all
      /// five attempts failed, or the send was not waited on.
      /// </summary>
      public static DaliItem SendDaliCmdLst(List<daliCmdEntry> parCmdList, int parPort, bool parWait, DaliUnit_Base parConnectedUnit)
      {
         // sendet alle Dali-Commands aus der Liste an ein Port-Objekt
         // erstellt dafür eine Sequence-Liste

         DaliItem result = null;
         if ((parConnectedUnit != null) && (parConnectedUnit.IsOnline() == true))
         {
            // The port index must be below the number of ports in the unit's container.
            if ((parCmdList != null) && (parCmdList.Count > 0) && (parPort < parConnectedUnit.daliPortContainer.container.Count))
            {
               DaliSequence seq = new DaliSequence();
               // AddEntry2Sequence changes each entry in place by shifting and flagging its
               // highByte, so an entry must not go through this method a second time.
               foreach (daliCmdEntry cmd in parCmdList)
               {
                  AddEntry2Sequence(cmd, seq);
               }

               // The container entry is cast to DaliPort, so every entry in it must be a DaliPort.
               DaliPort por = (DaliPort)parConnectedUnit.daliPortContainer.container[parPort];
               if (parWait == true)
               {
                  TypeSequenceResult seqRes = TypeSequenceResult.UnknownError;
                  // es kommt vor, dass eine einzelne Sequenz nicht sofort gesendet wird
                  for (int cnt = 0; cnt < 5; cnt++)
                  {
                     seqRes = por.SendSequenceSync(seq);
                     if (seqRes == TypeSequenceResult.Ok)
                     { // klappt
                        // The returned DaliItem is new and empty; it only signals success and
                        // carries no reply data, which arrives through DlgValueSet instead.
                        result = new DaliItem();
                        break;
                     }
                  }
                  // In waiting mode the caller's list is emptied whether or not the send
                  // succeeded. In the asynchronous branch the list is left as it was.
                  parCmdList.Clear();
               }
               else
               {
                  // Fire-and-forget, with no retry and no result, so replies can only come back
                  // through the dlgReply callbacks stored in the sequence.
                  por.SendSequence(seq);
               }
            }
         }
         return (result);
      }

      /// <summary>
      /// Same as the four-argument overload, aimed at unitConnected, so it depends on Init having
      /// run.
      /// </summary>
      public static DaliItem SendDaliCmdLst(List<daliCmdEntry> parCmdList, int parPort, bool parWait)
      {
         return (SendDaliCmdLst(parCmdList, parPort, parWait, unitConnected));
      }
      public static DaliItem SendDaliCmd(daliCmdEntry parCmd, int parPort, bool parWait)
      {
         // sendet ein einzelnes Kommando an den Port
         DaliItem di = null;
         // A fresh one-element list is used, so clearing it after a waited send does not affect
         // the caller.
         List<daliCmdEntry> cmdLst = new List<daliCmdEntry>();
         cmdLst.Add(parCmd);
         di = SendDaliCmdLst(cmdLst, parPort, parWait);
         return (di);
      }

      /// <summary>
      /// Encodes the addressing into the entry's highByte and appends the entry to the sequence in
      /// the byte format selected by bitSize. A null entry adds nothing. Because highByte is
      /// changed on the entry itself, the same entry gives different bytes if encoded again.
      /// </summary>
      public static void AddEntry2Sequence(daliCmdEntry parEntry, DaliSequence parSequence)
      {
         // adds a command to the sequence

         if (parEntry != null)
         {
            if (((parEntry.sendMode & SendMode.Send2Address) == SendMode.Send2Address) ||
               ((parEntry.sendMode & SendMode.Send2Group) == SendMode.Send2Group))
            {
               // adressing for broadcast must not be shifted 
               if (parEntry.highByte != 254)                                                   
               {
                  // In address or group mode the address moves up one bit, and group mode also
                  // sets the top bit. The value 254 is left as it is. Example: address 5 becomes
                  // 10; group 3 becomes 6, then 0x86.
                  parEntry.highByte <<= 1;
                  if ((parEntry.sendMode & SendMode.Send2Group) == SendMode.Send2Group)
                  { 
                     parEntry.highByte |= 0x80;
                  }
               }
            }
            // && binds tighter than ||, so this reads as (neither DirectArcPowerCmd nor Syrovio)
            // or SyrovioCmd. Continuing the examples: when this holds, address 5 ends as 11,
            // group 3 as 0x87, and 254 as 255.
            if (((parEntry.sendMode & SendMode.DirectArcPowerCmd) == 0) &&
               ((parEntry.sendMode & SendMode.Syrovio) == 0) ||
               ((parEntry.sendMode & SendMode.SyrovioCmd) != 0))
            {
               parEntry.highByte |= 1;                     // SetValue-Cmd
            }

            // Only a bitSize of exactly 16 uses a two-byte form. Every other value, 8 and 24
            // included, takes the three-byte form, which also sends thirdByte.
            if (parEntry.bitSize == 16)                    // Ab hier werden die Bytes im 2-Bytes-Format verschickt
            {
               // Either Syrovio flag selects this form. This differs from the set-value test
               // above, where only SyrovioCmd forces the low bit.
               if (((parEntry.sendMode & SendMode.Syrovio) == SendMode.Syrovio) || 
                  ((parEntry.sendMode & SendMode.SyrovioCmd) == SendMode.SyrovioCmd))
               { 
                  // dlgReply and tag are passed through with the entry, so a reply later reaches
                  // DlgValueSet with this same tag.
                  parSequence.AddSyrovioCommand(parEntry.highByte, parEntry.lowByte, false, parEntry.dlgReply, parEntry.tag);
               }
               else
               { 
                  parSequence.AddTwoByteCommand(parEntry.highByte, parEntry.lowByte, parEntry.dlgReply, parEntry.tag);
               }
            }
            else                                           // Ab hier werden die Bytes im 3-Bytes-Format verschickt
            {
               parSequence.AddThreeByteCommand(parEntry.highByte, parEntry.lowByte, parEntry.thirdByte, parEntry.dlgReply, parEntry.tag);
            }
         }
      }
      /// <summary>
      /// Reply handler that stores a reply byte into the ValidByte, ValidUInt16 or ValidString
      /// inside a daliCmdEntryData tag. It either replaces or adds to the stored value, depending
      /// on the entry's send mode. Timeouts and tags of any other type change nothing.
      /// </summary>
      public static void DlgValueSet(byte port, TypeReply replyType, byte replyValue, object tag)
      {
         // setzt den Antwortwert an die angegebene Stelle
         if ((tag != null) && (replyType != TypeReply.Timeout))
         {
            // This is an exact type comparison, so a subclass of daliCmdEntryData is ignored.
            // entryData.data must not be null, because GetType is called on it.
            if (tag.GetType() == typeof(daliCmdEntryData))                                                        // angegebene Stelle = Daten-Eintrag
            {
               daliCmdEntryData entryData = (daliCmdEntryData)tag;
               // The three type checks are separate ifs, but a value has one exact type, so at
               // most one branch runs.
               if (entryData.data.GetType() == typeof(ValidByte))                                                 // in 8 Bit
               {
                  byte atmByte = replyValue;
                  byte lastByte = ((ValidByte)entryData.data).Wert;
                  // With ValueAdd the reply is added to the stored value, and the byte cast wraps
                  // the sum, so 200 + 100 stores 44. Without ValueAdd the reply replaces the
                  // value.
                  if ((entryData.sendMode & SendMode.ValueAdd) != 0)
                  {
                     ((ValidByte)entryData.data).ValidWert = (byte)(lastByte + atmByte);
                  }
                  else
                  {
                     ((ValidByte)entryData.data).ValidWert = atmByte;
                  }
               }
               if (entryData.data.GetType() == typeof(ValidUInt16))                                               // in 16 Bit
               {
                  UInt16 atmUInt16 = replyValue;                                                                  // replyValue auf 16 Bit anheben
                  UInt16 lastUInt16 = ((ValidUInt16)entryData.data).Wert;
                  // ValueShift8 moves the reply into the high byte so that two replies can build
                  // one word. A first reply 0x34 without ValueAdd stores 0x34. A second reply 0x12
                  // with ValueShift8 and ValueAdd stores 0x1200 + 0x34 = 0x1234. The sum wraps at
                  // 16 bits.
                  if ((entryData.sendMode & SendMode.ValueShift8) != 0)
                  {
                     atmUInt16 <<= 8;
                  }
                  if ((entryData.sendMode & SendMode.ValueAdd) != 0)
                  {
                     ((ValidUInt16)entryData.data).ValidWert = (UInt16)(lastUInt16 + atmUInt16);
                  }
                  else
                  {
                     ((ValidUInt16)entryData.data).ValidWert = atmUInt16;
                  }
               }
               if (entryData.data.GetType() == typeof(ValidString))                                               // in Text
               {
                  // The reply is stored as decimal text, so 42 becomes "42" and 7 becomes "7",
                  // with no padding.
                  string atmString = replyValue.ToString();
                  string lastString = ((ValidString)entryData.data).Text;
                  if ((entryData.sendMode & SendMode.ValueAdd) != 0)
                  {
                     // With ValueAdd the new text is appended to the text already held, so the
                     // first reply of a series should come without ValueAdd to reset it.
                     lastString += atmString;
                  }
                  else
                  {
                     lastString = atmString;
                  }
                  // The separator is appended after the new part. Replies 1, 2 and 3, with
                  // ValueAdd on all but the first and ValueAddSep on all but the last, build
                  // "1-2-3". A separator on the last reply leaves a trailing dash.
                  if ((entryData.sendMode & SendMode.ValueAddSep) != 0)
                  {
                     lastString += "-";
                  }
                  ((ValidString)entryData.data).ValidText = lastString;
               }
            }
         }
      }
      #endregion 

      #region description-Daten
      /// <summary>
      /// Clears Descr first, so a second call rebuilds the catalogue rather than duplicating it.
      /// Events and unit types are added before the devices, and CalcData runs last, once every
      /// list is complete.
      /// </summary>
      public static void CreateDescriptionData()
      {
         #region create Description
         try
         {
            Descr.Clear();
            Add_Events();                       // alle Events
            Add_Units();                        // alle Units
            Add_SyrovioPushButtonCoupler();
            Add_SiemensObvilinPushButtonCoupler();
            Add_DaliProfessionalPushButtonCoupler();
            Add_GlassTouch_6T();
            Add_GlassTouch_6TR();
            Add_GlassTouch_12T();
            Add_SiemensObvilinDaliSensorCoupler();
            Add_DaliProSensorCoupler();
            Add_EBusDaliGateWay();
            Add_Generic32ButtonCoupler();
            // Stays last so that it works on the complete lists. An exception in any Add_ call
            // skips it.
            Descr.CalcData();
         }
         catch (Exception e)
         {
            // Any exception is reported and swallowed, so Descr keeps whatever was added before
            // the failure and the static constructor still completes.
            errorOut.Report(e, errorOut.ShowType.ErrorDebug);
         }

         #endregion create Description
      }

      /// <summary>
      /// Four-button coupler. All parts share channel 1 and plugandPlayType 1 and are told apart
      /// only by deviceIndex 0 to 3, which is part of the triple GetUnitFormatDescription matches.
      /// The postfixes run C, D, A, B over those indices.
      /// </summary>
      private static void Add_SyrovioPushButtonCoupler()
      {
         descriptionDevice descDevice = new descriptionDevice();
         descDevice.txtId = "SYROVIOPushButtonCoupler";
         // display and autoNaming are false for this device, unlike the other push-button
         // couplers.
         descDevice.display = false;
         descDevice.autoNaming = false;
         descDevice.multiChannel = false;
         descDevice.GTIN = "4050300870811";
         Descr.Devices.Add(descDevice);

         // Eigenschaften der Device stverden durch die Channeleigenschaften definiert
         descriptionDeviceUnit descDevUnit;
         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 1;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "PushbuttonPb";
         descDevUnit.postFix = "Pushbutton_C";
         descDevUnit.unitType = DataType.PushButton;
         // featureId 201 is used for every push-button part in this file, while the sensor parts
         // use 0.
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);        

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 1;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 1;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "PushbuttonPb";
         descDevUnit.postFix = "Pushbutton_D";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);           

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 2;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 1;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "PushbuttonPb";
         descDevUnit.postFix = "Pushbutton_A";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 3;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 1;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "PushbuttonPb";
         descDevUnit.postFix = "Pushbutton_B";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);
      }
      /// <summary>
      /// Same part layout as the first coupler, but the postfixes run A, B, C, D over deviceIndex 0
      /// to 3, and display is true.
      /// </summary>
      private static void Add_DaliProfessionalPushButtonCoupler()
      {
         descriptionDevice descDevice = new descriptionDevice();
         descDevice.display = true;
         descDevice.autoNaming = false;
         descDevice.multiChannel = false;
         descDevice.txtId = "DaliProPushButtonCoupler";
         descDevice.GTIN = "4008321496461";
         Descr.Devices.Add(descDevice);

         // Eigenschaften der Device stverden durch die Channeleigenschaften definiert
         descriptionDeviceUnit descDevUnit;
         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 1;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "PushbuttonPb";
         descDevUnit.postFix = "Pushbutton_A";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);        

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 1;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 1;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "PushbuttonPb";
         descDevUnit.postFix = "Pushbutton_B";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);           

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 2;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 1;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "PushbuttonPb";
         descDevUnit.postFix = "Pushbutton_C";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 3;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 1;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "PushbuttonPb";
         descDevUnit.postFix = "Pushbutton_D";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);
      }
      /// <summary>
      /// Same part layout as the first coupler, with the postfixes in the same C, D, A, B order
      /// over deviceIndex 0 to 3.
      /// </summary>
      private static void Add_SiemensObvilinPushButtonCoupler()
      {
         descriptionDevice descDevice = new descriptionDevice();
         descDevice.display = true;
         descDevice.autoNaming = false;
         descDevice.multiChannel = false;
         descDevice.txtId = "SiemensObvilinDaliPushbuttonCoupler";
         descDevice.GTIN = "4001869417332";
         Descr.Devices.Add(descDevice);

         // Eigenschaften der Device stverden durch die Channeleigenschaften definiert
         descriptionDeviceUnit descDevUnit;
         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 1;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "PushbuttonPb";
         descDevUnit.postFix = "Pushbutton_C";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);        

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 1;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 1;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "PushbuttonPb";
         descDevUnit.postFix = "Pushbutton_D";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);           

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 2;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 1;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "PushbuttonPb";
         descDevUnit.postFix = "Pushbutton_A";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 3;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 1;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "PushbuttonPb";
         descDevUnit.postFix = "Pushbutton_B";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);
      }
      /// <summary>
      /// Multi-channel panel. Every button uses deviceIndex 0 and is told apart by channel, 1 to 7.
      /// Channel 1 takes the bottom postfix, and channels 2 to 7 alternate left and right, rows 1
      /// to 3.
      /// </summary>
      private static void Add_GlassTouch_6T()
      {
         descriptionDevice descDevice = new descriptionDevice();
         descDevice.txtId= "DaliProGlassTouch6T";
         descDevice.display = true;
         descDevice.autoNaming = true;
         // multiChannel and autoNaming are true here, unlike the couplers, which are set to false.
         descDevice.multiChannel = true;
         descDevice.GTIN = GTIN_GLASTOUCH_6T;
         Descr.Devices.Add(descDevice);

         // Eigenschaften der Device stverden durch die Channeleigenschaften definiert
         descriptionDeviceUnit descDevUnit;

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 1;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_6T";
         descDevUnit.postFix = "GlassTouch_6T_Bottom";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 2;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_6T";
         descDevUnit.postFix = "GlassTouch_6T_Left_1";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);        

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 3;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_6T";
         descDevUnit.postFix = "GlassTouch_6T_Right_1";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);           
        
         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 4;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_6T";
         descDevUnit.postFix = "GlassTouch_6T_Left_2";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 5;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_6T";
         descDevUnit.postFix = "GlassTouch_6T_Right_2";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 6;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_6T";
         descDevUnit.postFix = "GlassTouch_6T_Left_3";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 7;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_6T";
         descDevUnit.postFix = "GlassTouch_6T_Right_3";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit); 
      }
      private static void Add_GlassTouch_6TR()
      {
         descriptionDevice descDevice = new descriptionDevice();
         descDevice.txtId = "DaliProGlassTouch6TR";
         descDevice.display = true;
         descDevice.autoNaming = true;
         descDevice.multiChannel = true;
         descDevice.GTIN = GTIN_GLASTOUCH_6TR;
         Descr.Devices.Add(descDevice);

         // Eigenschaften der Device stverden durch die Channeleigenschaften definiert
         descriptionDeviceUnit descDevUnit;

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 1;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_6TR";
         descDevUnit.postFix = "GlassTouch_6T_Bottom";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);        

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 2;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_6TR";
         descDevUnit.postFix = "GlassTouch_6T_Left_1";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);           

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 3;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_6TR";
         descDevUnit.postFix = "GlassTouch_6T_Right_1";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);
        
         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 4;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_6TR";
         descDevUnit.postFix = "GlassTouch_6T_Left_2";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 5;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_6TR";
         descDevUnit.postFix = "GlassTouch_6T_Right_2";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 6;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_6TR";
         descDevUnit.postFix = "GlassTouch_6T_Left_3";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 7;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_6TR";
         descDevUnit.postFix = "GlassTouch_6T_Right_3";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 8;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 5;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_6TR";
         descDevUnit.postFix = "GlassTouch_6TR_Top";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);
      }
      private static void Add_GlassTouch_12T()
      {
         descriptionDevice descDevice = new descriptionDevice();
         descDevice.txtId = "DaliProGlassTouch12T";
         descDevice.display = true;
         descDevice.autoNaming = true;
         descDevice.multiChannel = true;
         descDevice.GTIN = GTIN_GLASTOUCH_12T;
         Descr.Devices.Add(descDevice);

         // Eigenschaften der Device werden durch die Channeleigenschaften definiert
         descriptionDeviceUnit descDevUnit;

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 1;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix ="GlassTouch_12T";
         descDevUnit.postFix = "GlassTouch_12T_Bottom";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 2;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_12T";
         descDevUnit.postFix = "GlassTouch_12T_Left_1";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);        

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 3;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_12T";
         descDevUnit.postFix = "GlassTouch_12T_Right_1";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);           
        
         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 4;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_12T";
         descDevUnit.postFix = "GlassTouch_12T_Left_2";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 5;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_12T";
         descDevUnit.postFix = "GlassTouch_12T_Right_2";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 6;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_12T";
         descDevUnit.postFix = "GlassTouch_12T_Left_3";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 7;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_12T";
         descDevUnit.postFix = "GlassTouch_12T_Right_3";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);
         
         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 8;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_12T";
         descDevUnit.postFix = "GlassTouch_12T_Left_4";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);

        descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 9;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_12T";
         descDevUnit.postFix = "GlassTouch_12T_Right_4";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);

        descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 10;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_12T";
         descDevUnit.postFix = "GlassTouch_12T_Left_5";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);

        descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 11;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_12T";
         descDevUnit.postFix = "GlassTouch_12T_Right_5";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);

        descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 12;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_12T";
         descDevUnit.postFix = "GlassTouch_12T_Left_6";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);

        descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 13;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "GlassTouch_12T";
         descDevUnit.postFix = "GlassTouch_12T_Right_6";
         descDevUnit.unitType = DataType.PushButton;
         descDevUnit.featureId = 201;
         descDevice.Units.Add(descDevUnit);
      }

      /// <summary>
      /// Sensor coupler. Both parts sit on channel 1 and differ by deviceIndex and plugandPlayType:
      /// 0 and 2 for the PirSensor part, 1 and 3 for the BrightnessSensor part. Both have an empty
      /// postFix.
      /// </summary>
      private static void Add_DaliProSensorCoupler()
      {
         descriptionDevice descDevice = new descriptionDevice();
         descDevice.display = true;
         descDevice.autoNaming = true;
         descDevice.multiChannel = false;
         descDevice.txtId = "DaliProSensorCoupler";
         descDevice.GTIN = "4008321379269";
         Descr.Devices.Add(descDevice);

         // Eigenschaften der Device stverden durch die Channeleigenschaften definiert
         descriptionDeviceUnit descDevUnit;
         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 1;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 2;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "Pirsensor";
         descDevUnit.postFix = "";
         descDevUnit.unitType = DataType.PirSensor;
         descDevUnit.featureId = 0;
         descDevice.Units.Add(descDevUnit);        

            descDevUnit = new descriptionDeviceUnit();
            descDevUnit.deviceIndex = 1;                                      // erster Index (Software-)Gerät
            descDevUnit.channel = 1;                          // 1-4 im Gerät
            descDevUnit.plugandPlayType = 3;                     // Nach der Geräteanfrage mit Type des Channels
            descDevUnit.preFix = "Lightsensor";
            descDevUnit.postFix = "";
            descDevUnit.unitType = DataType.BrightnessSensor;
            descDevUnit.featureId = 0;
            descDevice.Units.Add(descDevUnit);  
      }
      /// <summary>
      /// Same two-part sensor layout as Add_DaliProSensorCoupler, registered under its own GTIN and
      /// txtId.
      /// </summary>
      private static void Add_SiemensObvilinDaliSensorCoupler()
      {
         descriptionDevice descDevice = new descriptionDevice();
         descDevice.display = true;
         descDevice.autoNaming = true;
         descDevice.multiChannel = false;
         descDevice.txtId = "SiemensObvilinDaliSensorCoupler";
         descDevice.GTIN = "4001869428154";
         Descr.Devices.Add(descDevice);

         // Eigenschaften der Device stverden durch die Channeleigenschaften definiert
         descriptionDeviceUnit descDevUnit;
         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 1;                                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 2;                                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "Pirsensor";
         descDevUnit.postFix = "";
         descDevUnit.unitType = DataType.PirSensor;
         descDevUnit.featureId = 0;
         descDevice.Units.Add(descDevUnit);        

         descDevUnit = new descriptionDeviceUnit();
         descDevUnit.deviceIndex = 1;                                      // erster Index (Software-)Gerät
         descDevUnit.channel = 1;                          // 1-4 im Gerät
         descDevUnit.plugandPlayType = 3;                     // Nach der Geräteanfrage mit Type des Channels
         descDevUnit.preFix = "Lightsensor";
         descDevUnit.postFix = "";
         descDevUnit.unitType = DataType.BrightnessSensor;
         descDevUnit.featureId = 0;
         descDevice.Units.Add(descDevUnit);  
      }
      /// <summary>
      /// A device entry with no parts that sets type to EBusDaliGateway instead, so
      /// GetUnitFormatDescription always falls back to the generic text for this GTIN. multiChannel
      /// keeps its default.
      /// </summary>
      private static void Add_EBusDaliGateWay()
      {
         descriptionDevice descDevice = new descriptionDevice();
         descDevice.txtId = "SyrovioEBusDaliGateWay";
         descDevice.display = false;
         descDevice.autoNaming = false;
         descDevice.GTIN = GTIN_DALI_ECUE_GATEWAY;
         descDevice.type = DataType.EBusDaliGateway;
         Descr.Devices.Add(descDevice);
      }
      private static void Add_Generic32ButtonCoupler()
      {
         descriptionDevice descDevice = new descriptionDevice();
         descDevice.txtId = "GenericPushButton32";
         descDevice.display = false;
         descDevice.autoNaming = false;
         descDevice.multiChannel = false;
         descDevice.GTIN = "4050300870999";
         Descr.Devices.Add(descDevice);

         // Eigenschaften der Device stverden durch die Channeleigenschaften definiert
         descriptionDeviceUnit descDevUnit;
         // cnt runs from 1 to 32, giving 32 push-button parts on channels 1 to 32, all with
         // deviceIndex 0, plugandPlayType 1 and an empty postFix.
         for (int cnt = 1; cnt < 33; cnt++)
         {
            descDevUnit = new descriptionDeviceUnit();
            descDevUnit.deviceIndex = 0;                                      // erster Index (Software-)Gerät
            descDevUnit.channel = cnt;                                          // 1-4 im Gerät
            descDevUnit.plugandPlayType = 1;                                     // Nach der Geräteanfrage mit Type des Channels
            descDevUnit.preFix = "PushbuttonPb";
            descDevUnit.postFix = "";
            descDevUnit.unitType = DataType.PushButton;
            descDevUnit.featureId = 201;
            descDevice.Units.Add(descDevUnit);        
         }
      }

      /// <summary>
      /// Defines the event codes and feature masks. evntValue is only unique within one unit type:
      /// PushButton and PirSensor both use 0x01, which is why CouplerEventGet filters by unit. List
      /// order fixes the indices that DescriptionEventIndexGet returns.
      /// </summary>
      private static void Add_Events()
      {
         // Eigenschaften der Events in der Unit-Konfiguration 
         descriptionEvent descEvent = new descriptionEvent();
         descEvent.txtId = "EventShortPress";
         descEvent.evntValue = 0x01;
         descEvent.coupEvent = CouplerEvent.ShortPress;
         descEvent.couplerType = DataType.PushButton;
         // Each push-button event gets its own featureMask bit: 0x001, 0x008, 0x040, 0x010 and
         // 0x020 for short, long, double, right-long and left-long.
         descEvent.featureMask = 0x001;
         Descr.Events.Add(descEvent);

         descEvent = new descriptionEvent();
         descEvent.txtId = "EventLongPress";
         descEvent.couplerType = DataType.PushButton;
         descEvent.evntValue = 0x04;
         descEvent.coupEvent = CouplerEvent.LongPress;
         descEvent.featureMask = 0x008;
         Descr.Events.Add(descEvent);

         descEvent = new descriptionEvent();
         descEvent.txtId = "EventDoublePress";
         descEvent.couplerType = DataType.PushButton;
         descEvent.evntValue = 0x08;
         descEvent.coupEvent = CouplerEvent.DoublePress;
         descEvent.featureMask = 0x040;
         Descr.Events.Add(descEvent);

         descEvent = new descriptionEvent();
         descEvent.txtId = "EventRightLongPress";
         descEvent.couplerType = DataType.PushButton;
         descEvent.evntValue = 0x05;
         descEvent.coupEvent = CouplerEvent.RightLongPress;
         descEvent.featureMask = 0x010;
         Descr.Events.Add(descEvent);

         descEvent = new descriptionEvent();
         descEvent.txtId = "EventLeftLongPress";
         descEvent.couplerType = DataType.PushButton;
         descEvent.evntValue = 0x06;
         descEvent.coupEvent = CouplerEvent.LeftLongPress;
         descEvent.featureMask = 0x020;
         Descr.Events.Add(descEvent);

         descEvent = new descriptionEvent();
         descEvent.txtId = "EventOpen";
         descEvent.couplerType = DataType.Switch;
         descEvent.evntValue = 0x09;
         descEvent.coupEvent = CouplerEvent.Off;
         // Open and Close share mask 0x80 and map to Off (0x09) and On (0x0A).
         descEvent.featureMask = 0x80;
         Descr.Events.Add(descEvent);

         descEvent = new descriptionEvent();
         descEvent.txtId = "EventClose";
         descEvent.couplerType = DataType.Switch;
         descEvent.evntValue = 0x0A;
         descEvent.coupEvent = CouplerEvent.On;
         descEvent.featureMask = 0x80;
         Descr.Events.Add(descEvent);

         descEvent = new descriptionEvent();
         descEvent.txtId = "EventMovement";
         descEvent.couplerType = DataType.PirSensor;
         descEvent.evntValue = 0x01;
         descEvent.coupEvent = CouplerEvent.Movement;
         // Movement uses mask 0x000, so it sets no feature bit.
         descEvent.featureMask = 0x000;
         Descr.Events.Add(descEvent);

         descEvent = new descriptionEvent();
         descEvent.txtId = "EventValue";
         // The value event leaves couplerType and featureMask at their defaults.
         descEvent.evntValue = 0x00;
         descEvent.coupEvent = CouplerEvent.Value;
         Descr.Events.Add(descEvent);

         descEvent = new descriptionEvent();
         descEvent.txtId = "EventLampFailureAnyDetected";
         // Controller events use codes 16 to 20 for detected failures and 32 to 36 for disappeared
         // ones. In each block the first code is the "any" or "last" entry, followed by ports A to
         // D.
         descEvent.evntValue = 16;
         descEvent.couplerType = DataType.Controller;
         descEvent.coupEvent = CouplerEvent.LampFailureAnyDetected;
         descEvent.featureMask = 0x00;
         Descr.Events.Add(descEvent);

         descEvent = new descriptionEvent();
         descEvent.txtId = "EventLampFailurePortA_Detected";
         descEvent.evntValue = 17;
         descEvent.couplerType = DataType.Controller;
         descEvent.coupEvent = CouplerEvent.LampFailurePortA_Detected;
         descEvent.featureMask = 0x00;
         Descr.Events.Add(descEvent);

         descEvent = new descriptionEvent();
         descEvent.txtId = "EventLampFailurePortB_Detected";
         descEvent.evntValue = 18;
         descEvent.couplerType = DataType.Controller;
         descEvent.coupEvent = CouplerEvent.LampFailurePortB_Detected;
         descEvent.featureMask = 0x00;
         Descr.Events.Add(descEvent);

         descEvent = new descriptionEvent();
         descEvent.txtId = "EventLampFailurePortC_Detected";
         descEvent.evntValue = 19;
         descEvent.couplerType = DataType.Controller;
         descEvent.coupEvent = CouplerEvent.LampFailurePortC_Detected;
         descEvent.featureMask = 0x00;
         Descr.Events.Add(descEvent);

         descEvent = new descriptionEvent();
         descEvent.txtId = "EventLampFailurePortD_Detected";
         descEvent.evntValue = 20;
         descEvent.couplerType = DataType.Controller;
         descEvent.coupEvent = CouplerEvent.LampFailurePortD_Detected;
         descEvent.featureMask = 0x00;
         Descr.Events.Add(descEvent);

         descEvent = new descriptionEvent();
         descEvent.txtId = "EventLampFailureLast_Disappeared";
         descEvent.evntValue = 32;
         descEvent.couplerType = DataType.Controller;
         descEvent.coupEvent = CouplerEvent.LampFailureLast_Disappeared;
         descEvent.featureMask = 0x00;
         Descr.Events.Add(descEvent);

         descEvent = new descriptionEvent();
         descEvent.txtId = "EventLampFailurePortA_Disappeared";
         descEvent.evntValue = 33;
         descEvent.couplerType = DataType.Controller;
         descEvent.coupEvent = CouplerEvent.LampFailurePortA_Disappeared;
         descEvent.featureMask = 0x00;
         Descr.Events.Add(descEvent);

         descEvent = new descriptionEvent();
         descEvent.txtId = "EventLampFailurePortB_Disappeared";
         descEvent.evntValue = 34;
         descEvent.couplerType = DataType.Controller;
         descEvent.coupEvent = CouplerEvent.LampFailurePortB_Disappeared;
         descEvent.featureMask = 0x00;
         Descr.Events.Add(descEvent);

         descEvent = new descriptionEvent();
         descEvent.txtId = "EventLampFailurePortC_Disappeared";
         descEvent.evntValue = 35;
         descEvent.couplerType = DataType.Controller;
         descEvent.coupEvent = CouplerEvent.LampFailurePortC_Disappeared;
         descEvent.featureMask = 0x00;
         Descr.Events.Add(descEvent);

         descEvent = new descriptionEvent();
         descEvent.txtId = "EventLampFailurePortD_Disappeared";
         descEvent.evntValue = 36;
         descEvent.couplerType = DataType.Controller;
         descEvent.coupEvent = CouplerEvent.LampFailurePortD_Disappeared;
         descEvent.featureMask = 0x00;
         Descr.Events.Add(descEvent);
      }
      /// <summary>
      /// Lists the unit types and, for each type, the coupler events it may raise. CouplerEventGet
      /// walks these lists in the order given here.
      /// </summary>
      private static void Add_Units()
      {
         // Übersicht über mögliche Devices
         descriptionUnit descDevice = new descriptionUnit();
         descDevice.conditionPossible = false;                       // ob für die ganze Unit Conditions wählbar sind oder ausgeschlossen sind
         descDevice.txtId = "Pushbutton";
         descDevice.unitType = DataType.PushButton;
         Descr.Units.Add(descDevice);

         // Eigenschaften der Device
         descriptionUnitEvent evntFeat;
         // PushButton allows five events, tried in this order: ShortPress, LongPress, DoublePress,
         // On, Off.
         evntFeat = new descriptionUnitEvent();
         evntFeat.coupEvent = CouplerEvent.ShortPress;
         descDevice.Events.Add(evntFeat);
         evntFeat = new descriptionUnitEvent();
         evntFeat.coupEvent = CouplerEvent.LongPress;
         descDevice.Events.Add(evntFeat);
         evntFeat = new descriptionUnitEvent();
         evntFeat.coupEvent = CouplerEvent.DoublePress;
         descDevice.Events.Add(evntFeat);
         // PushButton also accepts On and Off, so its codes 0x0A and 0x09 resolve to those events
         // too.
         evntFeat = new descriptionUnitEvent();
         evntFeat.coupEvent = CouplerEvent.On;
         descDevice.Events.Add(evntFeat);
         evntFeat = new descriptionUnitEvent();
         evntFeat.coupEvent = CouplerEvent.Off;
         descDevice.Events.Add(evntFeat);

         descDevice = new descriptionUnit();
         // Switch is the only unit type here with conditionPossible set to true.
         descDevice.conditionPossible = true;                       // ob für die ganze Unit Conditions wählbar sind oder ausgeschlossen sind
         descDevice.txtId = "Switch";
         descDevice.unitType = DataType.Switch;
         Descr.Units.Add(descDevice);

         // Eigenschaften der Device
         evntFeat = new descriptionUnitEvent();
         evntFeat.coupEvent = CouplerEvent.On;
         descDevice.Events.Add(evntFeat);
         evntFeat = new descriptionUnitEvent();
         evntFeat.coupEvent = CouplerEvent.Off;
         descDevice.Events.Add(evntFeat);

         descDevice = new descriptionUnit();
         descDevice.conditionPossible = false;                       // ob für die ganze Unit Conditions wählbar sind oder ausgeschlossen sind
         descDevice.txtId = "Encoder";
         descDevice.unitType = DataType.Encoder;
         Descr.Units.Add(descDevice);

         // Eigenschaften der Device
         evntFeat = new descriptionUnitEvent();
         // Encoder allows the three press events plus RightLongPress and LeftLongPress (0x05 and
         // 0x06), but not On or Off.
         evntFeat.coupEvent = CouplerEvent.ShortPress;
         descDevice.Events.Add(evntFeat);
         evntFeat = new descriptionUnitEvent();
         evntFeat.coupEvent = CouplerEvent.LongPress;
         descDevice.Events.Add(evntFeat);
         evntFeat = new descriptionUnitEvent();
         evntFeat.coupEvent = CouplerEvent.DoublePress;
         descDevice.Events.Add(evntFeat);
         evntFeat = new descriptionUnitEvent();
         evntFeat.coupEvent = CouplerEvent.RightLongPress;
         descDevice.Events.Add(evntFeat);
         evntFeat = new descriptionUnitEvent();
         evntFeat.coupEvent = CouplerEvent.LeftLongPress;
         descDevice.Events.Add(evntFeat);

         // Lightsensor and Buzzer get no events, so CouplerEventGet returns None for every code
         // they report.
         descDevice = new descriptionUnit();
         descDevice.conditionPossible = false;                       // ob für die ganze Unit Conditions wählbar sind oder ausgeschlossen sind
         descDevice.txtId= "Lightsensor";
         descDevice.unitType = DataType.BrightnessSensor;
         Descr.Units.Add(descDevice);

         descDevice = new descriptionUnit();
         descDevice.conditionPossible = false;                       // ob für die ganze Unit Conditions wählbar sind oder ausgeschlossen sind
         descDevice.txtId= "Buzzer";
         descDevice.unitType = DataType.Buzzer;
         Descr.Units.Add(descDevice);

         descDevice = new descriptionUnit();
         descDevice.conditionPossible = false;                       // ob für die ganze Unit Conditions wählbar sind oder ausgeschlossen sind
         descDevice.txtId= "Pirsensor";
         descDevice.unitType = DataType.PirSensor;
         Descr.Units.Add(descDevice);

         // Movement is added to the Pirsensor description created just above and is its only
         // allowed event.
         evntFeat = new descriptionUnitEvent();
         evntFeat.coupEvent = CouplerEvent.Movement;
         descDevice.Events.Add(evntFeat);
      }
      #endregion
   }
}
