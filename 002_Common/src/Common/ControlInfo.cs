/*
 * Describes one control as an element with four named data items. A descriptor list shared by the
 * class is built once. Each instance then creates its ValidString and ValidBool items, binds them
 * to those descriptors and to itself, and registers them in dataItems. The control to display
 * comes from the first child element.
 */

namespace Common {
  public class ControlInfo : ElementDataItems {
    /// <summary>
    /// Filled only on first use, so the four names here must stay identical to the names the
    /// constructor looks up.
    /// </summary>
    private static DataItemDiscriptorList dataItemList;

    public ValidString ownerXmlName;
    public ValidString ownerName;
    public ValidString controlName;
    public ValidBool isOpen;
    public object window;


    public static void InitClass() {
      if (dataItemList == null) {
        dataItemList = new DataItemDiscriptorList();
        dataItemList.list.Add(new DataItemDiscriptor("ownerXmlName"));
        dataItemList.list.Add(new DataItemDiscriptor("ownerName"));
        dataItemList.list.Add(new DataItemDiscriptor("controlName"));
        dataItemList.list.Add(new DataItemDiscriptor("isOpen"));
      }
    }

    public ControlInfo() {
      if (dataItemList == null) {
        InitClass();
      }
      xmlName = "ControlInfo";
      name = "Control";

      ownerXmlName = new ValidString(dataItemList.GetDataItemByName("ownerXmlName"),this);
      dataItems.Add(ownerXmlName);
      ownerName = new ValidString(dataItemList.GetDataItemByName("ownerName"),this);
      dataItems.Add(ownerName);
      controlName = new ValidString(dataItemList.GetDataItemByName("controlName"),this);
      dataItems.Add(controlName);
      isOpen = new ValidBool(dataItemList.GetDataItemByName("isOpen"),this);
      dataItems.Add(isOpen);
    }


    /// <summary>
    /// Adds this class's descriptors only while deep lies between 1 and deepMax; deep 2 with
    /// deepMax 1 adds nothing here.
    /// </summary>
    public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax) {
      if (deep <= deepMax && deep > 0) {
        list.AddList(dataItemList);
      }
      base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
    }

    /// <summary>
    /// liefert den Steuerlement des ControlInfo-Containers
    /// </summary>
    /// <returns></returns>
    public override System.Windows.Forms.Control GetUserControl() {
      // Only the first child is consulted; with no children the result is null.
      if (Count > 0) {
        Element elem = GetElement(0);
        return elem.GetUserControl();
      }
      return null;
    }

  }
}
