/*
 * Finds the devices on one bus line and gives each a free short address, reporting every step
 * through resultEventHandler. Start sends the first sequence, and each reply re-enters
 * ReplyEventHandler, which uses state to pick the next sequence. The run scans short addresses
 * 0..63, randomises, then repeats a 24-bit binary search once per device, using searchAddress,
 * newSearchAddress and bitPos. Each device is then kept at its short address or moved to a free
 * one, and withdrawn. The Send methods here only return false and are overridden to send the real
 * sequences with ReplyEventHandler as their reply callback.
 */
using System;
using System.Threading;
using System.Timers;
using Common;

namespace DaliCommunication
{
  /// <summary>
  /// Devices found are kept as AddressingDaliDevice children in the inherited container, and the
  /// lookups below cast every child to that type.
  /// </summary>
  public class Addressing_Base : Element
  {
    /// <summary>
    /// Only its port number is used here, cast to byte as the first argument of every result event.
    /// </summary>
    public DaliPort daliPort;
    
    /// <summary>
    /// Holds a TypeAddressingState as a byte. WaitUser is the idle value: Start requires it, and
    /// ReplyEventHandler ignores replies while it is set.
    /// </summary>
    public ValidByte state;

    /// <summary>
    /// Short address 0..63 being queried in the Scan phase.
    /// </summary>
    byte scanAddress;
    /// <summary>
    /// Set by Start and may be null, so every report checks it first.
    /// </summary>
    AddressingResultsEventHandler resultEventHandler;
    
    /// <summary>
    /// Search value last compared (24 bits). It is also passed with the SetAddress, FoundAddress
    /// and error reports.
    /// </summary>
    uint searchAddress;
    /// <summary>
    /// Next search value to compare. Reset sets it to 0xffffff.
    /// </summary>
    uint newSearchAddress;
    /// <summary>
    /// Bit of newSearchAddress being decided. It counts down from 24 to 0.
    /// </summary>
    byte bitPos;

    // mehrfache Konstruktoren nicht möglich, da Addressing_Base letztlich auch von Common.Element
    // abgeleitet ist und dort XmlSchemaAttribute bereits im Konstruktor verwendet wird.
    public void Init()
    {
      xmlName = "AddressingBase";
      name = "AddressingBase";

      state = new ValidByte();
    }

    public Addressing_Base():base()
    {
      Init();
    }

    public override void FillDataItemDiscriptorList(DataItemDiscriptorList list,
                                                    bool onlyDefault, int deep, int deepMax)
    {
      if (deep <= deepMax && deep > 0)
      {
      }
      base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
    }

    public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
    {
      // Stringausgabe für spezielle Daten dieser Subklasse
      switch (discriptor.Name)
      {
        case "state":
          // Shows the state by its TypeAddressingState name instead of the raw byte; every other
          // item goes to the base class.
          TypeAddressingState t = (TypeAddressingState) state.Wert;
          return new StringObject(t.ToString());
      }

      return base.GetDataItemStringObject(discriptor);
    }

    ///<summary>Addressing_Base.ToString();
    /// public override string ToString();
    /// <para>textliche Ausgabe</para>
    ///</summary>
    
    public override string ToString()
    {
      TypeAddressingState t = (TypeAddressingState) state.Wert;
      return "State: " + t.ToString();
    }

    ///<summary>Addressing_Base.Start;
    /// public virtual bool Start(AddressingResultsEventHandler resultEventHandler)
    /// <para>eingebettetes Ereignis</para>
    ///</summary>
    
    public virtual bool Start(AddressingResultsEventHandler resultEventHandler)
    {
      // Only one run at a time: state stays away from WaitUser until the run finishes, fails or
      // Abort is called.
      if (state.Wert != (byte) TypeAddressingState.WaitUser)
        return false;

      this.resultEventHandler = resultEventHandler;

      // Devices from an earlier run are discarded, so the scan rebuilds the list.
      if (container != null)
        container.Clear();

      state.Wert = (byte) TypeAddressingState.AnyExist;

      // The reply to this first sequence enters ReplyEventHandler in the AnyExist state.
      return SendAnyExistSequence(ReplyEventHandler);
    }

    /// <summary>
    /// Addressing_Base.Abort;
    /// abbrechen des Softwareprogrammieren
    /// </summary>
    public virtual bool Abort()
    {
      // A reply still arriving hits the default case of ReplyEventHandler and is dropped, so the
      // run stops at its next step.
      state.Wert = (byte) TypeAddressingState.WaitUser;
      return false;
    }

    bool StartSearch()
    {
      // Variablen und gefundene Geräte zurücksetzen, damit mehrmaliges Programmieren überhaupt geht
      Reset();

      state.Wert = (byte) TypeAddressingState.Search;

      // Called for the first search and again after each Withdraw, so each device is located by a
      // new search from 0xffffff.
      return SendSearchStepSequence(ReplyEventHandler);
    }

    bool SetNewShortAddress()
    {
      byte newAddress = 0;

      // Lowest short address not yet held by any device in the list.
      newAddress = GetNextFreeShortAddress();
      if (newAddress == 0xff)
      {
        state.Wert = (byte) TypeAddressingState.WaitUser;
        return false;
      }

      state.Wert = (byte) TypeAddressingState.SetShortAddress;

      // The device is recorded before sending, so the next GetNextFreeShortAddress call skips this
      // address.
      AddressingDaliDevice newDevice = new AddressingDaliDevice(newAddress);
      Add(newDevice);

      if (resultEventHandler != null)
      {
        resultEventHandler(daliPort.port, TypeAddressingResult.SetAddress, newAddress, searchAddress);
      }

      return SendSetShortAddressSequence(newAddress, ReplyEventHandler);
    }

    public AddressingDaliDevice GetDaliDeviceByShortAddress(byte shortAddress)
    {
      // Short addresses are 0..63; a larger value, or no container yet, gives null.
      if (container == null || shortAddress >= 64)
        return null;

      foreach (Element e in container)
      {
        AddressingDaliDevice device = (AddressingDaliDevice) e;
        if (device.shortAddress.Wert == shortAddress)
          return device;
      }
      return null;
    }

    public byte GetNextFreeShortAddress()
    {
      // Linear pass over all 64 addresses; with devices at 0, 1 and 3 it returns 2.
      for (byte address = 0; address < 64; address++)
      {
        AddressingDaliDevice device = GetDaliDeviceByShortAddress(address);
        if (device == null)
          return address;
      }

      // 0xff means all 64 short addresses are taken.
      return 0xff;
    }

    /// <summary>
    /// Takes the outcome of a sent sequence. Any failure ends the run in WaitUser and reports
    /// ErrorNoDaliVoltage for NoDaliVoltage and ErrorDali for every other failure, with 255 as the
    /// address.
    /// </summary>
    public void DaliSequenceResult(byte port, TypeSequenceResult result, DaliSequence sequence)
    {
      if (result != TypeSequenceResult.Ok)
      {
        state.Wert = (byte) TypeAddressingState.WaitUser;
        if (resultEventHandler != null)
        {
          if (result != TypeSequenceResult.NoDaliVoltage)
            resultEventHandler(daliPort.port, TypeAddressingResult.ErrorDali, 255, 0);
          else
            resultEventHandler(daliPort.port, TypeAddressingResult.ErrorNoDaliVoltage, 255, 0);
        }
      }
    }

    ///<summary>Addressing_Base.ReplyEventHandler;
    /// public void ReplyEventHandler(byte port, TypeReply replyType,
    /// byte replyValue, object tag);
    /// <para>eingebettetes Ereignis</para>
    ///</summary>
    
    public void ReplyEventHandler(byte port, TypeReply replyType, byte replyValue, object tag)
    {
      // Each reply moves the run one state on: AnyExist, Delete, Scan, Random, Initialise, then
      // Search, QueryShortAddress, SetShortAddress and Withdraw per device, and finally Finish.
      switch ((TypeAddressingState) state.Wert)
      {
        default: return;

        case TypeAddressingState.AnyExist:       // DALI1-95
          // wenn keine Antwort, dann sindaher keine Geräte auf dem Bus vorhanden
          if (replyType == TypeReply.Timeout)
          {
            state.Wert = (byte) TypeAddressingState.WaitUser;
            if (resultEventHandler != null)
            {
              resultEventHandler(daliPort.port, TypeAddressingResult.Finish, 255, 0);
            }
          }
          else
          {
            state.Wert = (byte) TypeAddressingState.Delete;
            DeleteShortAddressSequence(ReplyEventHandler);
          }
          break;

        case TypeAddressingState.Delete:
          // After the Delete sequence, every short address is queried from 0 upward to learn which
          // are in use.
          state.Wert = (byte) TypeAddressingState.Scan;
          scanAddress = 0;
          SendQueryExistingSequence(scanAddress, ReplyEventHandler);
          return;

        case TypeAddressingState.Scan:
          switch (replyType)
          {
            case TypeReply.Value:
              // A Value reply records a device at scanAddress.
              AddressingDaliDevice newDevice = new AddressingDaliDevice(scanAddress);
              Add(newDevice);

              if (resultEventHandler != null)
              {
                resultEventHandler(daliPort.port, TypeAddressingResult.See, scanAddress, 0);
              }
              break;

            case TypeReply.Invalid:
              // An Invalid reply is recorded with multi set and reported as SeeMulti.
              newDevice = new AddressingDaliDevice(scanAddress);
              newDevice.multi.Wert = true;
              Add(newDevice);

              if (resultEventHandler != null)
              {
                resultEventHandler(daliPort.port, TypeAddressingResult.SeeMulti, scanAddress, 0);
              }
              break;

            default:
              // nichts angeschlossen
              break;
          }

          // One query per reply up to address 63. After 63 the Random sequence is sent, and its
          // reply leads to Initialise and then to the search.
          if (scanAddress < 63)
          {
            scanAddress++;
            SendQueryExistingSequence(scanAddress, ReplyEventHandler);
          }
          else
          {
            SendRandomNoShortAddressSequence(ReplyEventHandler);
            state.Wert = (byte) TypeAddressingState.Random;
          }
          return;

        case TypeAddressingState.Random:
          SendInitialiseAllAddressSequence(ReplyEventHandler);
          state.Wert = (byte) TypeAddressingState.Initialise;
          return;

        case TypeAddressingState.Initialise:
          StartSearch();
          return;

        case TypeAddressingState.Search:
          // Once every bit is decided and the last compare left the value unchanged, searchAddress
          // is the found value, and that device is asked for its short address.
          if (DeviceFound())
          {
            SendQueryShortAddressSequence(ReplyEventHandler);
            state.Wert = (byte) TypeAddressingState.QueryShortAddress;
          }
          else
          {
            bool compareResult = false;

            // Value or Invalid counts as an answer to the compare; a timeout counts as none.
            if (replyType == TypeReply.Invalid || replyType == TypeReply.Value)
              compareResult = true;

            // SetCompareResult returns false only when nothing answered the first compare at
            // 0xffffff, which ends the search.
            if (SetCompareResult(compareResult))
              SendSearchStepSequence(ReplyEventHandler);
            else
            {
              state.Wert = (byte) TypeAddressingState.Finish;
              SendFinish(ReplyEventHandler);
            }
          }
          return;

        case TypeAddressingState.QueryShortAddress:
          switch (replyType)
          {
            // Invalid is reported as ErrorMultiRandom and ends the run.
            case TypeReply.Invalid:
              if (resultEventHandler != null)
              {
                resultEventHandler(daliPort.port, TypeAddressingResult.ErrorMultiRandom, 255, 0);
              }
              state.Wert = (byte) TypeAddressingState.Finish;
              SendFinish(ReplyEventHandler);
              return;

            // No reply to the query is reported as ErrorMissingDevice and ends the run.
            case TypeReply.Timeout:
              if (resultEventHandler != null)
              {
                resultEventHandler(daliPort.port, TypeAddressingResult.ErrorMissingDevice, 255, 0);
              }
              state.Wert = (byte) TypeAddressingState.Finish;
              SendFinish(ReplyEventHandler);
              return;

            case TypeReply.Value:
              // 255 means the device has no short address yet, so a free one is assigned.
              if (replyValue == 255)
              {
                SetNewShortAddress();
              }
              else
              {
                // The reply's lowest bit is dropped to get the short address: 0x0B gives 5. The
                // address must have been seen during Scan; otherwise ErrorAppearanceDevice ends
                // the run.
                AddressingDaliDevice newDevice = GetDaliDeviceByShortAddress((byte) (replyValue >> 1));
                if (newDevice == null)
                {
                  if (resultEventHandler != null)
                  {
                    resultEventHandler(daliPort.port, TypeAddressingResult.ErrorAppearanceDevice,
                                       (byte) (replyValue >> 1), searchAddress);
                  }
                  state.Wert = (byte) TypeAddressingState.Finish;
                  SendFinish(ReplyEventHandler);
                  return;
                }

                // found is already set, so an earlier device in this run held the same short
                // address. This one is flagged multi and moved to a free address.
                if (newDevice.found.Wert == true)
                {
                  newDevice.multi.Wert = true;
                  if (resultEventHandler != null)
                  {
                    resultEventHandler(daliPort.port, TypeAddressingResult.MultiAddress,
                                       (byte) (replyValue >> 1), searchAddress);
                  }
                  SetNewShortAddress();
                }
                else
                {
                  // The first device to report this address keeps it and is withdrawn without a
                  // new address.
                  newDevice.found.Wert = true;
                  if (resultEventHandler != null)
                  {
                    resultEventHandler(daliPort.port, TypeAddressingResult.FoundAddress,
                                       (byte) (replyValue >> 1), searchAddress);
                  }
                  SendWithdrawSequence(ReplyEventHandler);
                  state.Wert = (byte) TypeAddressingState.Withdraw;
                }
              }
              return;
          }
          break;

        case TypeAddressingState.SetShortAddress:
          // After the new address is set, the device is withdrawn like one that kept its address.
          SendWithdrawSequence(ReplyEventHandler);
          state.Wert = (byte) TypeAddressingState.Withdraw;
          return;

        case TypeAddressingState.Withdraw:
          // Withdraw is done: search again for the next device.
          StartSearch();
          return;

        case TypeAddressingState.Finish:
          // The reply to SendFinish returns the run to idle and reports Finish.
          state.Wert = (byte) TypeAddressingState.WaitUser;

          if (resultEventHandler != null)
          {
            resultEventHandler(daliPort.port, TypeAddressingResult.Finish, 255, 0);
          }
          break;

      }
    }

    //*** eingebettete DALI-Sequenzen mit Überschreibung in Adressing nach DALI1  ***//
    //*** Initialising      DALI1-95  Beginning                                   ***//


    protected virtual bool DeleteShortAddressSequence(DaliSequenceReplyEventHandler dlgReply)
    {
      // These base versions send nothing and return false. Nothing then calls dlgReply, so an
      // override must send the sequence and deliver its reply to dlgReply, or the run never
      // advances.
      return false;
    }

    protected virtual bool SendQueryExistingSequence(byte address, DaliSequenceReplyEventHandler dlgReply)
    {
      return false;
    }

    public virtual bool SendRandomSequence(DaliSequenceReplyEventHandler dlgReply)
    {
      return false;
    }

    protected virtual bool SendRandomNoShortAddressSequence(DaliSequenceReplyEventHandler dlgReply)
    {
      return false;
    }

    protected virtual bool SendInitialiseAllAddressSequence(DaliSequenceReplyEventHandler dlgReply)
    {
      return false;
    }

    protected virtual bool SendSearchStepSequence(DaliSequenceReplyEventHandler dlgReply)
    {
      return false;
    }

    ///<summary>Addressing_Base.SendAnyExistSequence;
    /// virtual bool SendAnyExistSequence(DaliSequenceReplyEventHandler);
    /// <para>virtuell eingebettete DALI-Sequenzen mit Überschreibung in Addressing nach DALI1</para>
    ///</summary>
    
    protected virtual bool SendAnyExistSequence(DaliSequenceReplyEventHandler dlgReply)
    {
      return false;
    }

    protected virtual bool SendQueryShortAddressSequence(DaliSequenceReplyEventHandler dlgReply)
    {
      return false;
    }

    protected virtual bool SendSetShortAddressSequence(byte shortAddress, DaliSequenceReplyEventHandler dlgReply)
    {
      return false;
    }

    protected virtual bool SendWithdrawSequence(DaliSequenceReplyEventHandler dlgReply)
    {
      return false;
    }

    protected virtual bool SendFinish(DaliSequenceReplyEventHandler dlgReply)
    {
      return false;
    }

    //*** Initialising      DALI1-95  Ending                                   ***//


    public byte HighByte
    {
      // These split searchAddress into bytes: for 0x12AB34, HighByte is 0x12, MidByte 0xAB and
      // LowByte 0x34.
      get { return (byte) ((searchAddress & 0xff0000) >> 16); }
    }

    public byte MidByte
    {
      get { return (byte) ((searchAddress & 0x00ff00) >> 8); }
    }

    public byte LowByte
    {
      get { return (byte) ((searchAddress & 0x0000ff)); }
    }

    public void Reset()
    {
      // Starts at the top 24-bit value with bitPos 24. searchAddress 0 differs in every byte, so
      // all three GetNextSearchAddress calls report a change on the first step.
      newSearchAddress = 0xffffff;
      searchAddress = 0x0000000;
      bitPos = 24;
    }

    public bool GetNextSearchAddressHigh(ref byte value)
    {
      // Gives the high byte of newSearchAddress only when it differs from the value last compared,
      // so a caller can leave unchanged bytes unsent; Mid and Low work the same way.
      if ((searchAddress & 0xff0000) != (newSearchAddress & 0xff0000))
      {
        value = (byte) ((newSearchAddress & 0xff0000) >> 16);
        return true;
      }
      return false;
    }

    public bool GetNextSearchAddressMid(ref byte value)
    {
      if ((searchAddress & 0x00ff00) != (newSearchAddress & 0x00ff00))
      {
        value = (byte) ((newSearchAddress & 0x00ff00) >> 8);
        return true;
      }
      return false;
    }

    public bool GetNextSearchAddressLow(ref byte value)
    {
      if ((searchAddress & 0x0000ff) != (newSearchAddress & 0x0000ff))
      {
        value = (byte) ((newSearchAddress & 0x0000ff));
        return true;
      }
      return false;
    }

    /// <returns>false if last</returns>

    public bool SetCompareResult(bool result)
    {
      // Nothing answered the first compare at 0xffffff, so there is no device left to find.
      if (!result && newSearchAddress == 0xffffff && bitPos == 24)
      {
        return false;
      }

      // Teste wie Searchadresse beim letzen mal war
      // wenn die nuneSuchAdresse nicht mehr verändert wird, kann sie zur SearchAdresse übernommen
      // werden. Dann wird die letzte searchAdresse übernommen und das bit auf immer 1 gesetzt bei 
      // jedem Bit.
      searchAddress = newSearchAddress;
      // No answer: the bit cleared for this compare is set again.
      if (!result)
      {
        newSearchAddress |= (uint) (1 << bitPos);
      }

      // Clears the next lower bit for the next compare. From 0xffffff, an answer gives 0x7fffff;
      // if 0x7fffff then gets no answer, bit 23 is restored and 0xbfffff is tried. At bit 0 the
      // value stops moving, so a compare that changes nothing makes DeviceFound true.
      if (bitPos != 0)
      {
        bitPos--;
        newSearchAddress &= ~(uint) (1 << bitPos);
      }

      return true;
    }

    ///<summary>Addressing_Base.DeviceFound;
    /// public bool DeviceFound();
    /// <para>gefundenes Gerät?</para>
    ///</summary>
    
    public bool DeviceFound()
    {
      // True once bitPos is 0 and the last SetCompareResult left newSearchAddress equal to the
      // value compared.
      if (bitPos == 0 & searchAddress == newSearchAddress)
        return true;
      return false;
    }
  }
}
