/*
 * Carries one message for the user interface: an event type plus optional strings, a number and
 * two objects. Every instance draws a fresh number from the static counter in data, and IsEqual
 * compares only that number, so identity goes by ObjectId, not by content. Set copies every field
 * including ObjectId, which makes the target equal to its source until CreateObjectId draws a new
 * number.
 */
using System;
using Professional;

namespace Common.Global {
  public static class data {
    /// <summary>
    /// Shared by all DataInfo instances; counts up from 0 and, in an unchecked context, wraps to 0
    /// after uint.MaxValue.
    /// </summary>
    private static uint nextObjectID = 0;
    static public uint GetNextObjectID() {
      return nextObjectID++;
    }
  }

  public class DataInfo {
    /// <summary>
    /// Handler signature that passes a DataInfo as sender.
    /// </summary>
    public delegate void DataInfoInvokeHandler(DataInfo sender, EventArgs e);

    /// <summary>
    /// The numbers step mostly by ten with a few in-between values (15, 17, 55, 56, 285, 365). A
    /// new member can therefore take a free number without renumbering the others.
    /// </summary>
    public enum Events {
      None = 0,
      ActionChanged = 10,
      ActionMappingAdd = 15,
      ActionMappingSelected = 17,
      ActionRemovedFromRoom = 20,
      BallastsSelected = 30,
      ClearLayout = 40,
      ClearPageLayout = 50,
      DrawStart = 55,
      DrawEnd = 56,
      ConfigSelected = 60,
      CouplersSelected = 70,
      DaliResourceCalc = 80,
      DaliResourceChanged = 90,
      DeviceConnected = 100,
      DeviceDisconnected = 110,
      DocumentChanged = 120,
      FileLoaded = 130,
      FlagChanged = 140,
      GridLedMouseHover = 150,
      GridLedSelected = 160,
      GroupAdded = 170,
      GroupRemoved = 180,
      GroupSelected = 190,
      Language = 200,
      MeasureSetPoint = 210,
      MultiSelect = 220,
      NameChanged = 230,
      PanelAddGroup = 240,
      PanelAddUnit = 250,
      PickMoving = 260,
      PickMovingEnd = 270,
      Progress = 280,
      Removed = 285,
      RoomAdded = 290,
      RoomDataChanged = 300,
      RoomRemoved = 320,
      RoomSelected = 330,
      RoomsSelected = 340,
      SceneRemoved = 350,
      SceneValueChanged = 360,
      Selected = 365,
      SetDisplay = 370,
      ShowContent = 380,
      TreeSelected = 390,
      UnitAdded = 400,
      UnitAdded2Action = 410,
      UnitAdded2Group = 420,
      UnitAdded2Room = 430,
      UnitAssignmentChanged = 440,
      UnitMouseDownLeftButtonPressed = 450,
      UnitMouseMoveLeftButtonPressed = 460,
      UnitMouseUpLeftButtonPressed = 470,
      UnitRemoved = 480,
      UnitRemovedFromAction = 490,
      UnitRemovedFromGroup = 500,
      UnitSelected = 510,
      UnitsSelected = 520,

      UnitValueSelected = 540,

      ValueChanged = 550,

      ValueChanging = 560
    }

    /// <summary>
    /// Flags lets values combine bitwise; None is 0 and Percent is the single bit 1.
    /// </summary>
    [Flags]
    public enum DataFormat {
      None = 0,
      Percent = 1
    }

    public enum ProgressMode { Close, Create, Maximum, Start, Step }

    private bool forceSend = false;

    private DataInfo.Events eventType = DataInfo.Events.None;

    private Professional.DataType typeInfo = DataType.None;

    private string valueString = "";

    private string oldValueString = "";


    private string element = "";


    private string room = "";

    private string unit = "";

    private string sceneId = "";

    private string group = "";

    private string actionMapping = "";

    private string action = "";


    /// <summary>
    /// Unlike the other string fields, which start empty, title1 and title2 start as null, so
    /// readers of Title1 and Title2 must allow null.
    /// </summary>
    string title1;


    string title2;


    double dataDouble;

    object data1;

    object data2;

    /// <summary>
    /// Set by the field initializer, so every constructor, the parameterless one included, draws a
    /// number and advances the shared counter.
    /// </summary>
    uint objectId = data.GetNextObjectID();   // in dieser ObjektId kann sich eine Nachricht (msgUnitAssigmentChange) merken woher sie stammt und empfängt diese Info beim Empfang

    public DataInfo() {
    }

    /// <summary>
    /// Only the event type is set; all other fields keep their initial values.
    /// </summary>
    public DataInfo(DataInfo.Events parEventType) {
      EventType = parEventType;
    }

    public void Set(DataInfo di) {
      // di must not be null. Strings and the Data1 and Data2 objects are copied as references, so
      // both instances share those objects. Because ObjectId is copied too, this.IsEqual(di)
      // returns true afterwards.
      this.actionMapping = di.ActionMapping;
      this.EventType = di.EventType;
      this.Element = di.Element;
      this.ForceSend = di.ForceSend;
      this.Title1 = di.Title1;
      this.Title2 = di.Title2;
      this.Data1 = di.Data1;
      this.Data2 = di.Data2;
      this.DataDouble = di.DataDouble;
      this.ObjectId = di.ObjectId;
      this.TypeInfo = di.TypeInfo;
      this.valueString = di.valueString;
      this.oldValueString = di.oldValueString;
      this.Action = di.Action;
      this.Room = di.Room;
      this.Unit = di.Unit;
      this.Group = di.Group;
      this.SceneId = di.SceneId;
    }


    public bool ForceSend {
      get {
        return forceSend;
      }
      set {
        forceSend = value;
      }
    }

    public DataInfo.Events EventType {
      get {
        return eventType;
      }
      set {
        eventType = value;
      }
    }


    public Professional.DataType TypeInfo {
      get {
        return typeInfo;
      }
      set {
        typeInfo = value;
      }
    }

    public string ValueString {
      get {
        return valueString;
      }
      set {
        valueString = value;
      }
    }

    public string OldValueString {
      get {
        return oldValueString;
      }
      set {
        oldValueString = value;
      }
    }


    public string Element {
      get {
        return element;
      }
      set { 
        element = value;
      }
    }

    public string Room {
      get {
        return room;
      }
      set {
        room = value;
      }
    }

    public string Unit {
      get {
        return unit;
      }
      set {
        unit = value;
      }
    }

    public string SceneId {
      get {
        return sceneId;
      }
      set {
        sceneId = value;
      }
    }

    public string Group {
      get {
        return group;
      }
      set {
        group = value;
      }
    }

    public string ActionMapping {
      get {
        return actionMapping;
      }
      set {
        actionMapping = value;
      }
    }

    public string Action {
      get {
        return action;
      }
      set {
        action = value;
      }
    }

    public string Title1 {
      get {
        return title1;
      }
      set {
        title1 = value;
      }
    }

    public string Title2 {
      get {
        return title2;
      }
      set {
        title2 = value;
      }
    }

    public double DataDouble {
      get {
        return dataDouble;
      }
      set {
        dataDouble = value;
      }
    }

    public object Data1 {
      get { 
        return data1; 
      }
      set { 
        data1 = value; 
      }
    }

    public object Data2 {
      get { 
        return data2; 
      }
      set { 
        data2 = value; 
      }
    }

    /// <summary>
    /// im Objekt-Identifier kann eine Nachricht eine von message2GUI gestartete Nachricht merken
    /// </summary>
    public uint ObjectId {
      get { 
        return objectId; 
      }

      set {
        objectId = value;
      }
    }

    public void CreateObjectId() {
      // Used after Set, for example, so that the copy no longer counts as equal to its source.
      this.ObjectId = data.GetNextObjectID();
    }

    /// <summary>
    /// vergleicht 2 DataInfo-Container auf Identität (DataInfo Instanz)
    /// </summary>
    /// <param name="parDi">zu vergleichende DataInfo Instanz</param>
    /// <returns></returns>
    public bool IsEqual(DataInfo parDi) {
      // Contents play no part: two instances with the same ObjectId are equal even if every other
      // field differs. parDi must not be null.
      if (this.ObjectId == parDi.ObjectId) {
        return true;
      }
      return false;
    }

  }
}
