/*
 * Records changes of element data as numbered DataChangeItem children of a DataChangeLog and
 * renders each logged value as a coloured string. AddChange numbers entries from a running
 * counter. For ReplyHighByte it also reserves and returns the next number, so the matching
 * low-byte entry can later be placed by AddLowByteChange at the position that number implies. The
 * enable flag gates all add methods.
 */
namespace Common {
  public class DataChangeItem:Element {
    public uint nr;
    public uint time;
    public Element element;
    public DataItemDiscriptor dataItemDiscriptor;
    public TypeDataChange change;
    public double wert;

    /// <summary>
    /// Public and static so DataChangeLog can offer the same columns before any item exists; it
    /// stays null until InitClass runs.
    /// </summary>
    public static DataItemDiscriptorList dataItemList;

    public static void InitClass() {
      if (dataItemList == null) {
        dataItemList = new DataItemDiscriptorList();
        dataItemList.list.Add(new DataItemDiscriptor("nr", 100));
        dataItemList.list.Add(new DataItemDiscriptor("time", 150));
        dataItemList.list.Add(new DataItemDiscriptor("element", 200));
        DataItemDiscriptor dataItem = new DataItemDiscriptor("name", 200);
        dataItem.ContentLanguageSensitive = true;
        dataItemList.list.Add(dataItem);

        dataItemList.list.Add(new DataItemDiscriptor("change", 150));
        dataItemList.list.Add(new DataItemDiscriptor("wert", 150));
      }
    }

    /// <summary>
    /// name is not set here, so the name column shows whatever the inherited name field holds.
    /// </summary>
    public DataChangeItem(uint nr, uint time, Element element, DataItemDiscriptor dataItemDiscriptor, TypeDataChange change, double wert) {
      if (dataItemList == null) {
        InitClass();
      }

      this.nr = nr;
      this.time = time;
      this.element = element;
      this.dataItemDiscriptor = dataItemDiscriptor;
      this.change = change;
      this.wert = wert;

    }


    public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax) {
      if (deep <= deepMax && deep > 0) {
        list.AddList(dataItemList);
      }
      base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
    }

    /// <summary>
    /// liefert einen StringObject der angeforderten Information über das Element
    /// z.B. spezialisierte Info als Grafik
    /// </summary>
    /// <param name="discriptor">Name und Aktion der gewünschten Information</param>
    public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor) {
      StringObject strObj = null;
      // Unknown names go to the base and return before the colouring below, so those values keep
      // the base status. The element column calls element.ToString(), so element must not be null
      // when that column is requested.
      switch (discriptor.Name) {
        case "nr":
          strObj = new StringObject(nr.ToString());
          break;
        case "time":
          strObj = new StringObject(EventTimeUtil.TimeToString(time));
          break;
        case "element":
          strObj = new StringObject(element.ToString());
          break;
        case "name":
          strObj = new StringObject(name);
          break;
        case "change":
          strObj = new StringObject(change.ToString());
          break;
        case "wert":
          strObj = new StringObject(wert.ToString());
          break;
        default:
          return base.GetDataItemStringObject(discriptor);
      }
      // Set and Change give Color_4; Invalid, LostReplyLowByte and SingleReplyLowByte give
      // Color_2; everything else, ReplyHighByte included, gives Color_6.
      switch (change) {
        case TypeDataChange.Set:
        case TypeDataChange.Change:
          strObj.status = TypeStringObjcetState.Color_4;
          break;
        case TypeDataChange.Invalid:
        case TypeDataChange.LostReplyLowByte:
        case TypeDataChange.SingleReplyLowByte:
          strObj.status = TypeStringObjcetState.Color_2;
          break;
        default:
          strObj.status = TypeStringObjcetState.Color_6;
          break;
      }
      return strObj;
    }

  }

  public class DataChangeLog: Element {
    /// <summary>
    /// Next entry number, starting at 0; every logged change advances it, and each ReplyHighByte
    /// reservation advances it once more.
    /// </summary>
    uint counter = 0;

    /// <summary>
    /// Marker für das Logging in den DataChangeLog-Container
    /// Erst freigeben, wenn das Element initialisiert ist
    /// </summary>
    public bool enable = true;


    public DataChangeLog() {
      xmlName = "DataChangeLog";
      name = "DataChangeLog";
      isClearable = true;
      isOnlyContainer = true;
    }



    public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax) {
      // Without entries the item columns are added directly and checked one level lower: deep 2
      // with deepMax 1 passes, since 1 <= 1 and 1 > 0.
      if (Count == 0) {
        if (deep - 1 <= deepMax && deep - 1 > 0) {
          if (DataChangeItem.dataItemList == null) {
            DataChangeItem.InitClass();
          }
          list.AddList(DataChangeItem.dataItemList);  // Spezifisch für eine Caption
        }
      }
      else {
        base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
      }
    }



    public override string ToString() {
      if (container == null || container.Count == 0) {
        return "No Change data";
      }
      return "Change data count: " + container.Count.ToString();
    }

    /// <summary>
    /// fügt eine Änderung zum Log hinzu
    /// </summary>
    /// <returns>bei ReplyHighByte die für das LowByte reservierte Nummer, sonst 0</returns>
	  public uint AddChange(uint time, Element element, DataItemDiscriptor dataItemDiscriptor, TypeDataChange change, double wert) {
      // Example: with counter 5, a ReplyHighByte change stores entry 5, returns 6 and leaves
      // counter at 7. Other changes, and a disabled log, return 0.
      if (enable) {
        DataChangeItem dataItem = new DataChangeItem(counter++, time, element, dataItemDiscriptor, change, wert);
        Add(dataItem);
        if (change == TypeDataChange.ReplyHighByte) {
          return counter++;
        }
      }
      return 0;
    }


	  public void AddChange(uint time, Element element, DataItemDiscriptor dataItemDiscriptor, TypeDataChange change, bool wert) {
      if (enable) {
        // Stores true as 1 and false as 0; this overload never reserves a number, even for
        // ReplyHighByte.
        int value = 0;
        if (wert == true) {
          value = 1;
        }
        DataChangeItem dataItem = new DataChangeItem(counter++, time, element, dataItemDiscriptor, change, value);
        Add(dataItem);
      }
    }


    public void AddLowByteChange(uint nr, uint time, Element element, DataItemDiscriptor dataItemDiscriptor, TypeDataChange change, double wert) {
      if (enable) {
        // The index is the distance from the first entry's number, so it is right only while no
        // reservation before it is still unfilled. Example: first entry 0 and reserved number 6
        // insert at index 6, ahead of entry 7. nr must not be below the first number. An empty log
        // drops the entry.
        if (container != null && container.Count > 0) {
          DataChangeItem elem = (DataChangeItem)container[0];
          uint pos = nr - elem.nr;
          DataChangeItem dataItem = new DataChangeItem(nr, time, element, dataItemDiscriptor, change, wert);
          AddAt((int)pos, dataItem);
        }
      }
    }
  }
}
