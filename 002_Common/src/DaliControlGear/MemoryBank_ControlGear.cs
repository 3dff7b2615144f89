/*
 * Describes the byte layout of a control gear's memory banks and supplies the bus commands that
 * select a bank, set a read address and query content. Whether bank 0 exists is decided from the
 * gear's version: ScanStep_IfBankExisting either settles it at once from a valid version or sends
 * a version query whose reply SetScanStepResult_IfBankExisting stores. The scan manager's
 * UserIndex is 1 while that query is outstanding and back to 0 once the version is valid.
 */
using System;

using DaliCommunication;
using Common;


namespace DaliControlGear 
  {
  public class MemoryBank_ControlGear : MemoryBank
    {
    public MemoryBank_ControlGear(ControlGear controlGear, byte bankNumber)
      {
      device = controlGear;
      this.bankNumber = bankNumber;
      xmlName = "MemoryBank_ControlGear";
      name = "ControlGear, Bank " + this.bankNumber.ToString();
      // Only bank 0 gets layout items, given as inclusive byte offsets within the bank, so gtin
      // covers bytes 3 to 8 and serialNumber bytes 11 to 14; firmwareVersion spans bytes 9 to 10
      // and so overlaps versionMajor and versionMinor, shown as one Version-formatted value.
      switch (this.bankNumber)
        {
        case 0:              
          AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("lastMemoryBank"), 2));
          AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("gtin"), 3, 8));
          AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("versionMajor"), 9));
          AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("versionMinor"), 10));
          AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("firmwareVersion"), 9, 10, TypeMemoryBankFormat.Version));
          AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("serialNumber"), 11, 14));
          break;
        case 1:
          break;

        default:
          return;
        }
      }


    public override int Port
      {
      get
        {
        ControlGear ctrlGear = device as ControlGear;
        // -2 marks a device that is not a ControlGear, including a null device.
        if (ctrlGear == null) return -2;
        return ctrlGear.port.Wert;
        }

      }



    public override void AddCommandSetBank(DaliSequence daliSequence)
      {
      daliSequence.AddTwoByteCommand(0xc3, bankNumber, null);
      }

    public override void AddCommandSetAddress(DaliSequence daliSequence, byte address)
      {
      daliSequence.AddTwoByteCommand(0xa3, address, null);
      }

    public override void AddCommandQueryContent(DaliSequence daliSequence)
      {
      // The exact type comparison excludes subclasses of ControlGear, and such a device gets no
      // query command added.
      if (device != null) 
        if (device.GetType() != typeof(ControlGear))
          return;

      ControlGear gear = (ControlGear)device;
      daliSequence.AddTwoByteCommand(gear.HighByteEins, 0xc5, null);
      }


    public override bool ScanStep_IfBankExisting(ScanManager_Base scanManager)
      {
      if (device.GetType() != typeof(ControlGear)) return false;

      ControlGear gear = (ControlGear)device;
      if (gear.version.Valid)
        UpdateBankExist(gear);
      else
        {
        // Returning true tells the caller a query was sent and a result is awaited; false below
        // means existence was settled without bus traffic.
        DaliSequence dqt = new DaliSequence(TypePriority.High, gear.HighByteEins, 0x97);
        scanManager.UserIndex = 1;
        scanManager.SendSequence(dqt);
        return true;
        }

      return false;

      }


    public override void SetScanStepResult_IfBankExisting(ScanManager_Base scanManager, DaliSequence sequence)
      {
      if (device.GetType() != typeof(ControlGear)) return;

      ControlGear gear = (ControlGear)device;
      gear.version.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));

      // A reply that leaves version invalid keeps UserIndex at 1 and leaves bankExisting
      // untouched.
      if (gear.version.Valid)
        {
        UpdateBankExist(gear);
        scanManager.UserIndex = 0;
        }


      }

    private void UpdateBankExist(ControlGear controlGear)
      {
      // Version 0 marks the bank as absent; version 1 or more marks only bank 0 as present and
      // leaves the flag of any other bank as it was.
      if (controlGear.version.Wert >= 1)
        {
        if (bankNumber == 0)
          {
          bankExisting.ValidWert = true;
          return;
          }

        }

      else
        bankExisting.ValidWert = false;
      }

    }
  }
