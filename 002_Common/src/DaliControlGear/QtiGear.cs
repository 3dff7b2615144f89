/*
 * Holds a control gear's qti flag and its eight-part cin, and reads them over the bus during a
 * scan, only on the gear's own port and only while factory mode is enabled. ScanStep builds and
 * sends a query sequence for the scan manager's current item, and SetScanStepResult stores the
 * replies. The two share state through scanManager.UserIndex: 0xff when nothing was sent, 1 when a
 * qti query was sent on behalf of cin, 0 otherwise. Descriptors are static, shared by all
 * instances and created once by InitClass.
 */
using Common;
using DaliCommunication;


namespace DaliControlGear
  {
  public class QtiGear : ElementDataItems
    {
    public static DataItemDiscriptorList dataItemList;

    public ControlGear controlGear;


    public ValidBool qti;
    public ValidCin cin;




    public static void InitClass()
      {
      if (dataItemList == null)
        {
        dataItemList = new DataItemDiscriptorList();

        // Each second argument is passed through unchanged; "toString" has no matching data item
        // and appears only in the full descriptor set.
        dataItemList.list.Add(new DataItemDiscriptor("toString", 150));
        dataItemList.list.Add(new DataItemDiscriptor("qti", 75));
        dataItemList.list.Add(new DataItemDiscriptor("cin", 150));
        }
      }


    public QtiGear(ControlGear controlGear)
      {
      xmlName = "QtiGear";
      name = "Qti";
      this.controlGear = controlGear;

      // The descriptors must exist before the lookups below, which fetch them by name.
      if (dataItemList == null) 
        InitClass();

      qti = new ValidBool(dataItemList.GetDataItemByName("qti"), this);
      dataItems.Add(qti);

      cin = new ValidCin(dataItemList.GetDataItemByName("cin"), this); 
      dataItems.Add(cin);


      }


    public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
      {
      // Items are added here only at a depth from 1 to deepMax; with deep 0 or above deepMax
      // nothing is added here, while the base call still runs.
      if (deep <= deepMax && deep > 0)
        {
        if (onlyDefault)
          {
          list.AddItem(dataItemList.GetDataItemByName("qti"));
          list.AddItem(dataItemList.GetDataItemByName("cin"));
          }
        else
          { 
          list.AddList(dataItemList);
          }
        }

      base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);  

      }


    public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
      {
      string name = discriptor.Name;


      return base.GetDataItemStringObject(discriptor);

      }

    public override string ToString()
      {
      System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
      strBuilder.Append("QTi: ");
      strBuilder.Append(qti.ToString());

      return strBuilder.ToString();
      }

    #region Scan-Routinen

    public override TypeQueryDataItemResult ScanStep(ScanManager_Base scanManager)
      {
      DaliSequence dSequence = null;

      // No gear, or a gear on another port than the scan, counts as finished without any bus
      // traffic.
      if (controlGear == null || controlGear.port.Wert != scanManager.Port)
			  return TypeQueryDataItemResult.Ok;
      
      if (scanManager.IfGearFactoryModeEnabled() == false)
        {
        //auf init-case setzen.
        scanManager.UserIndex = 0xff;
        // Run is returned without a sequence; SetScanStepResult returns true at once for UserIndex
        // 0xff.
        return TypeQueryDataItemResult.Run;
        }

      scanManager.UserIndex = 0;
      switch (scanManager.GetItemName())
        {
        case "qti":
          dSequence = new DaliSequence(TypePriority.High, controlGear.HighByteEins, 0x04, false);
          break;

        case "cin":
          // cin is read only when qti is known, so an unknown qti is queried first, and UserIndex
          // 1 routes its reply to qti instead of cin.
          if (!qti.Valid)
            {
            dSequence = new DaliSequence(TypePriority.High, controlGear.HighByteEins, 0x04, false);
            scanManager.UserIndex = 1;
            break;
            }

          // A gear whose qti is false is not queried for cin, and the item ends as Ok.
          if (qti.Wert == false)
            return TypeQueryDataItemResult.Ok;


          // Eight queries, 0x08 to 0x0F, share one sequence, so reply i answers command 0x08 + i;
          // for example reply 3 comes from 0x0B and is stored in cin[3].
          dSequence = new DaliSequence(TypePriority.High, controlGear.HighByteEins, 0x08, false);
          dSequence.AddSyrovioCommand(controlGear.HighByteEins, 0x09, false, null);
          dSequence.AddSyrovioCommand(controlGear.HighByteEins, 0x0A, false, null);
          dSequence.AddSyrovioCommand(controlGear.HighByteEins, 0x0B, false, null);
          dSequence.AddSyrovioCommand(controlGear.HighByteEins, 0x0C, false, null);
          dSequence.AddSyrovioCommand(controlGear.HighByteEins, 0x0D, false, null);
          dSequence.AddSyrovioCommand(controlGear.HighByteEins, 0x0E, false, null);
          dSequence.AddSyrovioCommand(controlGear.HighByteEins, 0x0F, false, null);
          break;

        default:
          return TypeQueryDataItemResult.Ok;
        }
      scanManager.SendSequence(dSequence);

      return TypeQueryDataItemResult.Run;
      }

    public override bool SetScanStepResult(ScanManager_Base scanManager, DaliSequence sequence)
      {
      if (scanManager.UserIndex == 0xff)
        return true;

      // Reply to the qti query sent for cin: the method returns true only when qti became valid
      // and false when it stayed invalid.
      if (scanManager.UserIndex == 1)
        {
        scanManager.UserIndex = 0;
        qti.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
        if (qti.Valid)
          return true;
        return false;
        }
      switch (scanManager.GetItemName())
        {
        case "qti":
          qti.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
          break;

        case "cin":
          // Each of the eight replies is stored in the cin part with the same index.
          for (byte b = 0; b < 8; b++)
            cin[b].ClearSetReplay(sequence.GetReplyType(b), sequence.GetReplyValue(b));
          break;
        }

      return false;
      }

    #endregion

    }
  }
