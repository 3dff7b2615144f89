/*
 * Holds one ballast's configuration (port, short address, group bits, fade values, levels, 16
 * scene levels) as valid-flagged data items built from one shared static descriptor list. It turns
 * those values into bus command sequences. GetSendDiscriptorList first picks which items need
 * sending. AddSendSequence is then called once per picked item, with the container naming the
 * item, and builds the commands for it. The static AddSendResetSequence broadcasts factory-style
 * values to every ballast on the ports in a mask. ResetGear sets the same values in this object,
 * so after a reset only items that differ from them are sent.
 */
using Common;
using System.Collections.Generic;
namespace DaliControlGear
{
    public class ControlGearConfig102 : ElementDataItems
    {
        /// <summary>
        /// Shared by all instances and built once by Init. Every data item and every send or
        /// display lookup finds its descriptor here by name.
        /// </summary>
        static DataItemDiscriptorList dataItemList = null;

        /// <summary>
        /// Adds all existing DataItemDiscriptors into a common list
        /// </summary>
        /// 
        public static void Init()
        {
            // The early return makes repeated calls harmless, because the constructor also calls
            // Init when the list is still null.
            if (dataItemList != null) return;
            dataItemList = new DataItemDiscriptorList();
            dataItemList.list.Add(new DataItemDiscriptor("titel", 150));
            // "toString" and "groups" have no field of their own. "groups" is built from the two
            // group bytes in GetDataItemStringObject.
            dataItemList.list.Add(new DataItemDiscriptor("toString", 150));
            dataItemList.list.Add(new DataItemDiscriptor("port"));
            dataItemList.list.Add(new DataItemDiscriptor("shortAddress", 75));
            dataItemList.list.Add(new DataItemDiscriptor("group0_7", 75));
            dataItemList.list.Add(new DataItemDiscriptor("group8_15", 75));
            dataItemList.list.Add(new DataItemDiscriptor("groups", 250));
            dataItemList.list.Add(new DataItemDiscriptor("fadeTime", 75));
            dataItemList.list.Add(new DataItemDiscriptor("fadeRate", 75));
            dataItemList.list.Add(new DataItemDiscriptor("levelPhysMin", 100));
            dataItemList.list.Add(new DataItemDiscriptor("levelMin", 75));
            dataItemList.list.Add(new DataItemDiscriptor("levelMax", 75));
            dataItemList.list.Add(new DataItemDiscriptor("levelPowerOn", 100));
            dataItemList.list.Add(new DataItemDiscriptor("levelSysFailure", 150));
            dataItemList.list.Add(new DataItemDiscriptor("scene_0", 75));
            dataItemList.list.Add(new DataItemDiscriptor("scene_1", 75));
            dataItemList.list.Add(new DataItemDiscriptor("scene_2", 75));
            dataItemList.list.Add(new DataItemDiscriptor("scene_3", 75));
            dataItemList.list.Add(new DataItemDiscriptor("scene_4", 75));
            dataItemList.list.Add(new DataItemDiscriptor("scene_5", 75));
            dataItemList.list.Add(new DataItemDiscriptor("scene_6", 75));
            dataItemList.list.Add(new DataItemDiscriptor("scene_7", 75));
            dataItemList.list.Add(new DataItemDiscriptor("scene_8", 75));
            dataItemList.list.Add(new DataItemDiscriptor("scene_9", 75));
            dataItemList.list.Add(new DataItemDiscriptor("scene_10", 75));
            dataItemList.list.Add(new DataItemDiscriptor("scene_11", 75));
            dataItemList.list.Add(new DataItemDiscriptor("scene_12", 75));
            dataItemList.list.Add(new DataItemDiscriptor("scene_13", 75));
            dataItemList.list.Add(new DataItemDiscriptor("scene_14", 75));
            dataItemList.list.Add(new DataItemDiscriptor("scene_15", 75));
            dataItemList.list.Add(new DataItemDiscriptor("relay", 75));
        }
        public ValidString titel;
        public ValidByte port;
        public ValidByte shortAddress;
        public ValidByte group0_7;
        public ValidByte group8_15;
        public ValidByte fadeTime;
        public ValidByte fadeRate;
        public ValidByte levelPhysMin;
        public ValidByte levelMin;
        public ValidByte levelMax;
        public ValidByte levelPowerOn;
        public ValidByte levelSysFailure;
        public ValidByte relay;
        /// <summary>
        /// Filled by the constructor with exactly 16 entries in order, so scenes[i] is the item for
        /// descriptor "scene_i". ResetGear, GetSendDiscriptorList and AddSendSequence all index 0
        /// to 15.
        /// </summary>
        public List<ValidByte> scenes = new List<ValidByte>();

        /// <summary>
        /// Constructor of a ControlGearConfig102
        /// The ControlGearConfig102 has no valid parameter values after constructing
        /// </summary>
        public ControlGearConfig102()
        {
            // The list must exist before any GetDataItemByName call below, so creating a ballast
            // without an earlier Init still works.
            if (dataItemList == null) Init();
            xmlName = "ControlGearConfig102";
            name = "Ballast";

            titel = new ValidString(dataItemList.GetDataItemByName("titel"), this);
            dataItems.Add(titel);

            port = new ValidByte(dataItemList.GetDataItemByName("port"), this);
            dataItems.Add(port);

            shortAddress = new ValidByte(dataItemList.GetDataItemByName("shortAddress"), this);
            // 0xff is shown as "MASK" and is refused by AddSendSequence, so a fresh ballast sends
            // nothing until a real short address is set. GetGear does that.
            shortAddress.Wert = 0xff;
            dataItems.Add(shortAddress);
           
            group0_7 = new ValidByte(dataItemList.GetDataItemByName("group0_7"), this);
            dataItems.Add(group0_7);
            group8_15 = new ValidByte(dataItemList.GetDataItemByName("group8_15"), this);
            dataItems.Add(group8_15);

            fadeTime = new ValidByte(dataItemList.GetDataItemByName("fadeTime"), this);
            // Defaults are assigned through Wert, not ValidWert. Per the summary the items are not
            // valid yet and are left out of send lists, unlike after ResetGear.
            fadeTime.Wert = 0x00;
            dataItems.Add(fadeTime);
            fadeRate = new ValidByte(dataItemList.GetDataItemByName("fadeRate"), this);
            fadeRate.Wert = 0x07;
            dataItems.Add(fadeRate);

            levelPhysMin = new ValidByte(dataItemList.GetDataItemByName("levelPhysMin"), this);
            // The physical minimum and the minimum level both start from the same configurable
            // option, which is also the reset value compared in GetSendDiscriptorList.
            levelPhysMin.Wert = Options.GetOptionByte("defaultLevelPhysMin");
            dataItems.Add(levelPhysMin);

            levelMin = new ValidByte(dataItemList.GetDataItemByName("levelMin"), this);
            levelMin.Wert = Options.GetOptionByte("defaultLevelPhysMin");
            dataItems.Add(levelMin);

            levelMax = new ValidByte(dataItemList.GetDataItemByName("levelMax"), this);
            levelMax.Wert = 0xFE;
            dataItems.Add(levelMax);

            levelPowerOn = new ValidByte(dataItemList.GetDataItemByName("levelPowerOn"), this);
            levelPowerOn.Wert = 0xFE;
            dataItems.Add(levelPowerOn);

            levelSysFailure = new ValidByte(dataItemList.GetDataItemByName("levelSysFailure"), this);
            levelSysFailure.Wert = 0xFE;
            dataItems.Add(levelSysFailure);

            // The loop counter builds the names "scene_0" to "scene_15". The items go both into
            // dataItems, for generic handling, and into scenes, for indexed access.
            for (byte i = 0; i < 16; i++)
            {
                ValidByte valBte = new ValidByte(dataItemList.GetDataItemByName("scene_" + i.ToString()), this);
                valBte.Wert = 0xFE;
                dataItems.Add(valBte);
                scenes.Add(valBte);
            }

            relay = new ValidByte(dataItemList.GetDataItemByName("relay"), this);
            relay.Wert = 0;
            dataItems.Add(relay);
        }
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            // Own descriptors are added only for depths 1 to deepMax. In default mode only
            // toString, port and shortAddress are added. The base call runs at every depth.
            if (deep <= deepMax && deep > 0)
            {
                if (onlyDefault)
                {
                    list.AddItem(dataItemList.GetDataItemByName("toString"));
                    list.AddItem(dataItemList.GetDataItemByName("port"));
                    list.AddItem(dataItemList.GetDataItemByName("shortAddress"));
                }
                else
                    list.AddList(dataItemList);
            }
            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }
        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            switch (discriptor.Name)
            {
                case "port":
                    return new StringObject(DaliHelper.PortToString(port.Wert), true);
                case "shortAddress":
                    // The 0xff placeholder is checked before any offset is applied, so it shows as
                    // "MASK" rather than a number.
                    if (shortAddress.Wert == 0xff)
                        return new StringObject("MASK", true);
                    byte laufk;
                    // With the startWithOne option, the display counts from one. A stored address
                    // 0 shows as "1", and 63 shows as "64". The stored value is not changed.
                    if (Options.GetOptionBool("startWithOne"))
                    {
                        laufk = (byte)(shortAddress.Wert+1);
                    }
                    else
                    {
                        laufk = shortAddress.Wert;
                    }
                        return new StringObject(laufk.ToString());
                case "groups":
                    // The group text is marked valid only when both group bytes are valid. If one
                    // half is unknown, the whole field shows as invalid.
                    StringObject value = new StringObject(DaliHelper.HelperGroupString(group0_7.Wert, group8_15.Wert));
                    if (group0_7.Valid && group8_15.Valid)
                        value.SetValid();
                    else
                        value.SetInValid();
                    return value;
                default:
                    break;
            }
            return base.GetDataItemStringObject(discriptor);
        }

        /// <returns>A string containing the port and the address of a control gear </returns>
        /// 
        public override string ToString()
        {
            System.Text.StringBuilder build = new System.Text.StringBuilder();
            build.Append("Port ");
            build.Append(DaliHelper.PortToString(port.Wert));
            build.Append(", Address ");
            // Here the address text comes from ValidByte.ToString without the startWithOne offset.
            // The result is, for example, "Port …, Address MASK" for an unassigned ballast.
            if (shortAddress.Wert == 0xff)
                build.Append("MASK");
            else
                build.Append(shortAddress.ToString());
            return build.ToString();
        }
        public bool ExistDeviceTypeConfig(byte deviceType)
        {
            string subType=null;

            // Only device type 7 has a sub-configuration, ControlGearConfig208. Any other type
            // returns false without searching the child elements.
            switch (deviceType)
            {
                case 7:
                    subType = "ControlGearConfig208";
                    break;
                default:
                    return false;
            }

            // The result is true when this ballast already has a ControlGearConfig208 child, as
            // added by GetGearPart208 or ReadXml.
            Element elem = GetElementByXmlName(subType);
            if (elem != null)
                return true;
            return false;
        }
        /// <summary>
        /// Reset control gear
        /// </summary>
        /// 
        public void ResetGear()
        {
            // These values match what the static AddSendResetSequence broadcasts. They are set
            // through ValidWert so the object reflects the bus state after a reset. Port and short
            // address are left alone.
            group0_7.ValidWert = 0x00;
            group8_15.ValidWert = 0x00;
            fadeTime.ValidWert = 0x00;
            fadeRate.ValidWert = 0x07;
            levelPhysMin.ValidWert = Options.GetOptionByte("defaultLevelPhysMin");
            levelMin.ValidWert = Options.GetOptionByte("defaultLevelPhysMin");
            levelMax.ValidWert = 0xFE;
            levelPowerOn.ValidWert = 0xFE;
            levelSysFailure.ValidWert = 0xFE;

            // Scenes go to 255, the value GetSendDiscriptorList treats as the scene reset state.
            // The reset broadcast removes the ballast from every scene.
            for (byte i = 0; i < 16; i++)
                scenes[i].ValidWert = 255;
        }
        /// <summary>
        /// Fills list with all valid parameters to be sent
        /// </summary>
        /// <param name="list">List to be filled</param>
        /// <param name="flagReset">FlagReset to be copied</param>
        /// <returns>updated DataItemDiscriptorList</returns>
        /// 
        public override DataItemDiscriptorList GetSendDiscriptorList(DataItemDiscriptorList list, bool flagReset)
        {
            // A caller may pass null to get a new list, or pass an existing list so that several
            // ballasts add to one set of descriptors.
            if (list == null) list = new DataItemDiscriptorList();
            // Read once so that levelMin is compared against the same default that ResetGear and
            // the reset broadcast use.
            byte minLevel = Options.GetOptionByte("defaultLevelPhysMin");

            // Invalid items are never sent. With flagReset, an item is also skipped when it
            // already equals its reset value, because the reset broadcast has set it on the bus.
            // For example, fadeRate 7 is skipped after a reset, but fadeRate 3 is sent.
            if (group0_7.Valid)
                if (!flagReset || group0_7.Wert != 0x00)
                    list.AddItem(dataItemList.GetDataItemByName("group0_7"));
            if (group8_15.Valid)
                if (!flagReset || group8_15.Wert != 0x00)
                    list.AddItem(dataItemList.GetDataItemByName("group8_15"));

            if (fadeTime.Valid)
                if (!flagReset || fadeTime.Wert != 0x00)
                    list.AddItem(dataItemList.GetDataItemByName("fadeTime"));
            if (fadeRate.Valid)
                if (!flagReset || fadeRate.Wert != 0x07)
                    list.AddItem(dataItemList.GetDataItemByName("fadeRate"));

            // levelPhysMin is not in this list and AddSendSequence has no case for it, so it is
            // never written to the bus here.
            if (levelMin.Valid)
                if (!flagReset || levelMin.Wert != minLevel)
                    list.AddItem(dataItemList.GetDataItemByName("levelMin"));
            if (levelMax.Valid)
                if (!flagReset || levelMax.Wert != 0xFE)
                    list.AddItem(dataItemList.GetDataItemByName("levelMax"));
            if (levelPowerOn.Valid)
                if (!flagReset || levelPowerOn.Wert != 0xFE)
                    list.AddItem(dataItemList.GetDataItemByName("levelPowerOn"));
            if (levelSysFailure.Valid)
                if (!flagReset || levelSysFailure.Wert != 0xFE)
                    list.AddItem(dataItemList.GetDataItemByName("levelSysFailure"));

            // The scene reset value is 0xff, not the 0xFE that the constructor assigns. A scene at
            // 0xFE is therefore sent even after a reset.
            for (byte i = 0; i < 16; i++)
                if (scenes[i].Valid)
                    if (!flagReset || scenes[i].Wert!=0xff)
                        list.AddItem(dataItemList.GetDataItemByName("scene_" + i.ToString()));
            return list;
        }
        /// <summary>
        /// Add a DaliSequenceContainer a sequence to send the valid parameters of a control gear to the group
        /// </summary>
        /// <param name="daliSequenceContainer">Object to which the sequence will be added</param>
        /// <returns>true if there is a valid parameter (which then has been added to the sequence)</returns>
        /// 
        public override bool AddSendSequence(DaliCommunication.DaliSequenceContainer daliSequenceContainer)
        {
            // No commands can go to a ballast without a valid port and a real short address. 0xff
            // is the unassigned placeholder.
            if (!port.Valid || !shortAddress.Valid || shortAddress.Wert == 0xff)
                return false;
            // The container collects sequences for one port only, so ballasts on other ports add
            // nothing to it.
            if (daliSequenceContainer.Port != port.Wert)
                return false;
            // This builds the address byte of a DALI forward frame: the short address sits in bits
            // 1 to 6, and bit 0 set marks the second byte as a command. For example, short address
            // 5 gives 0x0B, and 63 gives 0x7F.
            byte sa = (byte)(shortAddress.Wert << 1 | 0x01);
            DaliCommunication.DaliSequence seq = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.EXEC_SEND_WHILE_1);
            // The container says which data item is being sent, so one call adds the commands for
            // one item only. Unknown names return false.
            switch (daliSequenceContainer.GetItemName())
            {
                case "group0_7":
                    // Bit i of group0_7 means membership in group i. For example, 0x05 adds the
                    // ballast to groups 0 and 2 and removes it from groups 1 and 3 to 7.
                    for (byte i = 0; i < 8; i++)
                    {
                        if ((group0_7.Wert & (1 << i)) != 0)
                        {
                            // Each configuration command is added twice in a row, because DALI
                            // gear only carries out such commands when it gets them twice in quick
                            // succession.
                            seq.AddTwoByteCommand(sa, (byte)(DaliStandard.DirectCommandLights.ADD_TO_GROUP + i));
                            seq.AddTwoByteCommand(sa, (byte)(DaliStandard.DirectCommandLights.ADD_TO_GROUP + i));
                        }
                        else if (!daliSequenceContainer.FlagReset)
                        {
                            // After a reset broadcast every ballast is already out of all groups,
                            // so removals are sent only when FlagReset is false.
                            seq.AddTwoByteCommand(sa, (byte)(DaliStandard.DirectCommandLights.REMOVE_FROM_GROUP + i));
                            seq.AddTwoByteCommand(sa, (byte)(DaliStandard.DirectCommandLights.REMOVE_FROM_GROUP + i));
                        }
                    }
                    break;
                case "group8_15":
                    // The same bit test covers groups 8 to 15: bit i selects group 8 + i.
                    for (byte i = 0; i < 8; i++)
                    {
                        if ((group8_15.Wert & (1 << i)) != 0)
                        {
                            seq.AddTwoByteCommand(sa, (byte)(DaliStandard.DirectCommandLights.ADD_TO_GROUP + 8 + i));
                            seq.AddTwoByteCommand(sa, (byte)(DaliStandard.DirectCommandLights.ADD_TO_GROUP + 8 + i));
                        }
                        else if (!daliSequenceContainer.FlagReset)
                        {
                            seq.AddTwoByteCommand(sa, (byte)(DaliStandard.DirectCommandLights.REMOVE_FROM_GROUP + 8 + i));
                            seq.AddTwoByteCommand(sa, (byte)(DaliStandard.DirectCommandLights.REMOVE_FROM_GROUP + 8 + i));
                        }
                    }
                    break;
                case "fadeTime":
                    // The value is first loaded into DTR, the data transfer register, by a
                    // broadcast special command. The following store command copies DTR into the
                    // addressed ballast, so this order must be kept.
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, fadeTime.Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_TIME_AS_FADE_TIME);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_TIME_AS_FADE_TIME);
                    break;
                case "fadeRate":
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, fadeRate.Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_FADE_RATE);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_FADE_RATE);
                    break;
                case "levelMin":
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, levelMin.Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_MINIMAL_LEVEL);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_MINIMAL_LEVEL);
                    break;
                case "levelMax":
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, levelMax.Wert); // für Befehl bereit machen
                    // The level cases repeat the DTR-then-store pattern. Only the source field and
                    // the store command change between cases.
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_MAKSIMAL_LEVEL);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_MAKSIMAL_LEVEL);
                    break;
                case "levelPowerOn":
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, levelPowerOn.Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_TURN_ON_LEVEL);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_TURN_ON_LEVEL);
                    break;
                case "levelSysFailure":
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, levelSysFailure.Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_SYSTEM_FAILURE_LEVEL);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_SYSTEM_FAILURE_LEVEL);
                    break;
                case "scene_0":
                    // Each scene case loads scenes[n] into DTR and stores it as scene n. The index
                    // in the case name, the list index and the store command must all agree.
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, scenes[0].Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_0);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_0);
                    break;
                case "scene_1":
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, scenes[1].Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_1);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_1);
                    break;
                case "scene_2":
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, scenes[2].Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_2);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_2);
                    break;
                case "scene_3":
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, scenes[3].Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_3);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_3);
                    break;
                case "scene_4":
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, scenes[4].Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_4);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_4);
                    break;
                case "scene_5":
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, scenes[5].Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_5);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_5);
                    break;
                case "scene_6":
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, scenes[6].Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_6);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_6);
                    break;
                case "scene_7":
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, scenes[7].Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_7);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_7);
                    break;
                case "scene_8":
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, scenes[8].Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_8);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_8);
                    break;
                case "scene_9":
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, scenes[9].Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_9);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_9);
                    break;
                case "scene_10":
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, scenes[10].Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_10);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_10);
                    break;
                case "scene_11":
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, scenes[11].Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_11);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_11);
                    break;
                case "scene_12":
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, scenes[12].Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_12);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_12);
                    break;
                case "scene_13":
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, scenes[13].Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_13);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_13);
                    break;
                case "scene_14":
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, scenes[14].Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_14);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_14);
                    break;
                case "scene_15":
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, scenes[15].Wert); // für Befehl bereit machen
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_15);
                    seq.AddTwoByteCommand(sa, (byte)DaliStandard.DirectCommandLights.STORE_LEVEL_SCENE_15);
                    break;
                // Items with no bus command, such as port, shortAddress, levelPhysMin and relay,
                // fall through here and add nothing.
                default:
                    return false;
            }
            // The result of the container's Add is passed back, so the caller sees whether the
            // sequence was accepted.
            return daliSequenceContainer.Add(seq);
        }
        /// <summary>
        /// Add reset sequences to DaliSequenceContainerPorts
        /// </summary>
        /// <param name="daliSequenceContainerPorts">sequences to be added</param>
        /// <param name="portMask">Mask with valid ports</param>
        /// <returns>Allways true</returns>
        /// 
        public static bool AddSendResetSequence(DaliCommunication.DaliSequenceContainerPorts daliSequenceContainerPorts, uint portMask)
        {
            DaliCommunication.DaliSequence seq;
            // This works on ports 0 up to one less than the container's port count. Set bits above
            // that count are ignored.
            for (byte port = 0; port < daliSequenceContainerPorts.Count; port++)
            {
                // Bit n of portMask selects port n. For example, mask 0x5 resets ports 0 and 2 and
                // leaves port 1 alone.
                if ((portMask & (1ul << port)) != 0)
                {
                    seq = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.EXEC_SEND_WHILE_1);
                    for (byte i = 0; i < 8; i++)
                    {
                        // 0xff as the address byte is a DALI broadcast command, so every ballast
                        // on the port leaves groups 0 to 7. Each command is sent twice, as
                        // configuration commands require.
                        seq.AddTwoByteCommand(0xff, (byte)(DaliStandard.DirectCommandLights.REMOVE_FROM_GROUP + i));
                        seq.AddTwoByteCommand(0xff, (byte)(DaliStandard.DirectCommandLights.REMOVE_FROM_GROUP + i));
                    }
                    daliSequenceContainerPorts.AddSequence(seq, port);
                    seq = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.EXEC_SEND_WHILE_1);
                    for (byte i = 0; i < 8; i++)
                    {
                        seq.AddTwoByteCommand(0xff, (byte)(DaliStandard.DirectCommandLights.REMOVE_FROM_GROUP + 8 + i));
                        seq.AddTwoByteCommand(0xff, (byte)(DaliStandard.DirectCommandLights.REMOVE_FROM_GROUP + 8 + i));
                    }
                    daliSequenceContainerPorts.AddSequence(seq, port);
                    seq = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.EXEC_SEND_WHILE_1);
                    // Fade time 0 and fade rate 7 match the values ResetGear sets and
                    // GetSendDiscriptorList treats as reset values.
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, 0x00); // für Befehl bereit machen
                    seq.AddTwoByteCommand(0xff, (byte)DaliStandard.DirectCommandLights.STORE_TIME_AS_FADE_TIME);
                    seq.AddTwoByteCommand(0xff, (byte)DaliStandard.DirectCommandLights.STORE_TIME_AS_FADE_TIME);
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, 0x07); // für Befehl bereit machen
                    seq.AddTwoByteCommand(0xff, (byte)DaliStandard.DirectCommandLights.STORE_FADE_RATE);
                    seq.AddTwoByteCommand(0xff, (byte)DaliStandard.DirectCommandLights.STORE_FADE_RATE);
                    daliSequenceContainerPorts.AddSequence(seq, port);
                    seq = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.EXEC_SEND_WHILE_1);
                    // The minimum level reset uses the same option value as ResetGear, so both
                    // sides agree on what is already set after a reset.
                    byte defMinL = Options.GetOptionByte("defaultLevelPhysMin");
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, defMinL);
                    seq.AddTwoByteCommand(0xff, (byte)DaliStandard.DirectCommandLights.STORE_MINIMAL_LEVEL);
                    seq.AddTwoByteCommand(0xff, (byte)DaliStandard.DirectCommandLights.STORE_MINIMAL_LEVEL);
                    daliSequenceContainerPorts.AddSequence(seq, port);
                    seq = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.EXEC_SEND_WHILE_1);
                    // DTR is loaded with 0xfe only once. DTR keeps its value, so the maximum,
                    // power-on and system failure store commands below all store 0xfe.
                    seq.AddTwoByteCommand((byte)DaliStandard.SpecialCommand.DATA_TRANSFER_REGISTER_DTR, 0xfe); // für Befehl bereit machen
                    seq.AddTwoByteCommand(0xff, (byte)DaliStandard.DirectCommandLights.STORE_MAKSIMAL_LEVEL);
                    seq.AddTwoByteCommand(0xff, (byte)DaliStandard.DirectCommandLights.STORE_MAKSIMAL_LEVEL);
                    seq.AddTwoByteCommand(0xff, (byte)DaliStandard.DirectCommandLights.STORE_TURN_ON_LEVEL);
                    seq.AddTwoByteCommand(0xff, (byte)DaliStandard.DirectCommandLights.STORE_TURN_ON_LEVEL);
                    seq.AddTwoByteCommand(0xff, (byte)DaliStandard.DirectCommandLights.STORE_SYSTEM_FAILURE_LEVEL);
                    seq.AddTwoByteCommand(0xff, (byte)DaliStandard.DirectCommandLights.STORE_SYSTEM_FAILURE_LEVEL);
                    daliSequenceContainerPorts.AddSequence(seq, port);
                    seq = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.EXEC_SEND_WHILE_1);
                    for (byte i = 0; i < 8; i++)
                    {
                        // Every ballast is removed from all 16 scenes, in two sequences of eight.
                        // This reset state matches the scene value 255 in ResetGear.
                        seq.AddTwoByteCommand(0xff, (byte)(DaliStandard.DirectCommandLights.REMOVE_FROM_SCENE + i));
                        seq.AddTwoByteCommand(0xff, (byte)(DaliStandard.DirectCommandLights.REMOVE_FROM_SCENE + i));
                    }
                    daliSequenceContainerPorts.AddSequence(seq, port);
                    seq = new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.EXEC_SEND_WHILE_1);
                    for (byte i = 0; i < 8; i++)
                    {
                        seq.AddTwoByteCommand(0xff, (byte)(DaliStandard.DirectCommandLights.REMOVE_FROM_SCENE + 8 + i));
                        seq.AddTwoByteCommand(0xff, (byte)(DaliStandard.DirectCommandLights.REMOVE_FROM_SCENE + 8 + i));
                    }
                    daliSequenceContainerPorts.AddSequence(seq, port);
                }
            }
            // Always returns true. Nothing is checked about whether the sequences were accepted.
            return true;
        }
    }
}
