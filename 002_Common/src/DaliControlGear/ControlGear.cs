/*
 * Keeps the known settings and state flags of one DALI control gear as named data items, fills
 * them by querying the gear during a scan, and keeps them current from commands and replies seen
 * on its port. InitClass builds one static descriptor list, and its names are used throughout:
 * Init creates one item per name, ScanStep turns a requested name into a query sequence, and
 * SetScanStepResult stores that sequence's replies under the same name. GetDaliItem applies
 * observed bus traffic to level, limits, scenes, groups, fade values, DTR registers and status
 * flags. When the simulateBehavior option is set, it also imitates the gear's limiting rules.
 * Sending goes through the DaliPort found via the container.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Common;
using DaliCommunication;

namespace DaliControlGear
{
    /// <summary>
    /// Represents a DALI ECG.
    /// </summary>
    public class ControlGear : ElementDataItems
    {
        /// <summary>
        /// List of data items accessible via ECGs.
        /// </summary>
        public static DataItemDiscriptorList dataItemList;

        /// <summary>
        /// Port the ECG is connected to.
        /// </summary>
        public Common.ValidByte port;

        /// <summary>
        /// Short address of the ECG.
        /// </summary>
        public Common.ValidByte shortAddress;

        /// <summary>
        /// Group mask for groups 0-7.
        /// </summary>
        public Common.ValidByte group0_7;

        /// <summary>
        /// Group mask for groups 8-15.
        /// </summary>
        public Common.ValidByte group8_15;
        
        /// <summary>
        /// Current ECG level.
        /// </summary>
        public Common.ValidByte level;

        /// <summary>
        /// Physical minimum level for the ECG (fixed value).
        /// </summary>
        public Common.ValidByte levelPhysMin;

        /// <summary>
        /// Minimum level for the ECG.
        /// </summary>
        public Common.ValidByte levelMin;

        /// <summary>
        /// Maximum level for the ECG.
        /// </summary>
        public Common.ValidByte levelMax;

        /// <summary>
        /// Power-on level for the ECG.
        /// </summary>
        public Common.ValidByte levelPowerOn;

        /// <summary>
        /// System failure fallback level for the ECG.
        /// </summary>
        public Common.ValidByte levelSysFailure;

        /// <summary>
        /// List of ECG scenes.
        /// </summary>
        public List<Common.ValidByte> scenes = new List<Common.ValidByte>();

        /// <summary>
        /// Fading time between levels.
        /// </summary>
        public Common.ValidByte fadeTime;

        /// <summary>
        /// Fading rate between levels.
        /// </summary>
        public Common.ValidByte fadeRate;

        #region ECG-status

        /// <summary>
        /// The ECG status byte.
        /// </summary>
        public Common.ValidByte status;

        /// <summary>
        /// If true, the ECG reports no control gear failure.
        /// </summary>
        public Common.ValidBool controlGear;

        /// <summary>
        /// If true, the ECG has detected a lamp failure.
        /// </summary>
        public Common.ValidBool lampFailure;

        /// <summary>
        /// If true, the lamp is lit.
        /// </summary>
        public Common.ValidBool lampPowerOn;

        /// <summary>
        /// If true, the last level change had to be limited to minimum or maximum.
        /// </summary>
        public Common.ValidBool limitError;

        /// <summary>
        /// If true, the ECG has been reset without a STORE DTR command.
        /// </summary>
        public Common.ValidBool resetState;

        /// <summary>
        /// If true, the ECG has no short address set.
        /// </summary>
        public Common.ValidBool missingShortAddress;

        /// <summary>
        /// If true, the ECG powered up after a power failure.
        /// </summary>
        public Common.ValidBool powerFailure;

        #endregion

        /// <summary>
        /// The ECG DALI version.
        /// </summary>
        public Common.ValidByte version;

        /// <summary>
        /// The DALI device type supported.
        /// </summary>
        public Common.ValidByte deviceType;

        /// <summary>
        /// Register for SET DTR and GET DTR command.
        /// </summary>
        public Common.ValidByte dtr;

        /// <summary>
        /// Register for SET DTR1 and QUERY DTR1 command.
        /// </summary>
        public Common.ValidByte dtr1;

        /// <summary>
        /// Register for SET DTR2 and QUERY DTR2 command.
        /// </summary>
        public Common.ValidByte dtr2;

        /// <summary>
        /// High byte of the ECGs random address.
        /// </summary>
        public Common.ValidByte randomHigh;

        /// <summary>
        /// Mid byte of the ECGs random address.
        /// </summary>
        public Common.ValidByte randomMid;

        /// <summary>
        /// Low byte of the ECGs random address.
        /// </summary>
        public Common.ValidByte randomLow;

        /// <summary>
        /// Address byte for sending direct arc-power-commands.
        /// </summary>
        public byte HighByteEins { get { return (byte)((shortAddress.Wert << 1) | 0x01); } }

        /// <summary>
        /// Address byte for sending special ECG-commands.
        /// </summary>
        public byte HighByte { get { return (byte)((shortAddress.Wert << 1)); } }

        /// <summary>
        /// The DALI-port the ECG is connected to.
        /// </summary>
        public DaliPort DaliPort
        {
            get
            {
                // Both links must be set before a port can be found. A gear built with a null
                // container, or whose container has no port container yet, gets null here, and
                // SendSequence then returns false without sending.
                if (controlGearContainer != null && controlGearContainer.daliPortContainer != null)
                {
                    // The port container is searched by the byte held in port. An element of
                    // another type makes this explicit cast throw, while a null lookup result
                    // passes through as null.
                    return (DaliPort)controlGearContainer.daliPortContainer.GetElement(port.Wert);
                }
                // Reached only when one of the two container links is missing.
                return null;
            }
        }

        /// <summary>
        /// Used to access and change ECGs's data items.
        /// </summary>
        public ControlGearContainer controlGearContainer;
        /// <summary>
        /// Set only by the two-argument constructor, before Init runs, and handed by Init to the
        /// level item alone. It stays null when the one-argument constructor is used.
        /// </summary>
        DataChangeLog dataChangeLog;
        /// <summary>
        /// Written by GetDaliItem for every item in the reply group. Command items never change it.
        /// </summary>
        DaliItem lastCommand;

        /// <summary>
        /// Initializes data item list.
        /// </summary>
        public static void InitClass()
        {
            // The list is static and shared by every instance, and it is built only while the
            // field is still null. Calling InitClass again, or once more from Init, therefore adds
            // no duplicate descriptors.
            if (dataItemList == null)
            {
                // The names added below are the string keys that Init, ScanStep, SetScanStepResult
                // and GetDataItemStringObject look up. Renaming one here without changing those
                // literals makes GetDataItemByName miss it. The order of the Add calls is also the
                // order in which FillDataItemDiscriptorList passes the full list on through
                // AddList.
                dataItemList = new DataItemDiscriptorList();
                dataItemList.list.Add(new DataItemDiscriptor("toString",          150));
                // port and the three DTR registers use the one-argument descriptor constructor.
                // Every other entry passes a second number.
                dataItemList.list.Add(new DataItemDiscriptor("port"             ));
                dataItemList.list.Add(new DataItemDiscriptor("shortAddress",       75));
                dataItemList.list.Add(new DataItemDiscriptor("level",              75));
                dataItemList.list.Add(new DataItemDiscriptor("group0_7",           75));
                dataItemList.list.Add(new DataItemDiscriptor("group8_15",          75));
                // groups has no field of its own. GetDataItemStringObject builds its text from
                // group0_7 and group8_15, and ScanStep queries both masks in one sequence under
                // this name.
                dataItemList.list.Add(new DataItemDiscriptor("groups",            250));
                dataItemList.list.Add(new DataItemDiscriptor("levelPhysMin",      100));
                dataItemList.list.Add(new DataItemDiscriptor("levelMin",           75));
                dataItemList.list.Add(new DataItemDiscriptor("levelMax",           75));                
                dataItemList.list.Add(new DataItemDiscriptor("levelPowerOn",      100));
                dataItemList.list.Add(new DataItemDiscriptor("levelSysFailure",   150));
                // The sixteen scene names must run from scene_0 to scene_15 without gaps. Init
                // builds them from its loop counter, so the number in each name equals the item's
                // index in scenes.
                dataItemList.list.Add(new DataItemDiscriptor("scene_0",            75));
                dataItemList.list.Add(new DataItemDiscriptor("scene_1",            75));
                dataItemList.list.Add(new DataItemDiscriptor("scene_2",            75));
                dataItemList.list.Add(new DataItemDiscriptor("scene_3",            75));
                dataItemList.list.Add(new DataItemDiscriptor("scene_4",            75));
                dataItemList.list.Add(new DataItemDiscriptor("scene_5",            75));
                dataItemList.list.Add(new DataItemDiscriptor("scene_6",            75));
                dataItemList.list.Add(new DataItemDiscriptor("scene_7",            75));
                dataItemList.list.Add(new DataItemDiscriptor("scene_8",            75));
                dataItemList.list.Add(new DataItemDiscriptor("scene_9",            75));
                dataItemList.list.Add(new DataItemDiscriptor("scene_10",           75));
                dataItemList.list.Add(new DataItemDiscriptor("scene_11",           75));
                dataItemList.list.Add(new DataItemDiscriptor("scene_12",           75));
                dataItemList.list.Add(new DataItemDiscriptor("scene_13",           75));
                dataItemList.list.Add(new DataItemDiscriptor("scene_14",           75));
                dataItemList.list.Add(new DataItemDiscriptor("scene_15",           75));
                dataItemList.list.Add(new DataItemDiscriptor("fadeTime",           75));
                dataItemList.list.Add(new DataItemDiscriptor("fadeRate",           75));
                dataItemList.list.Add(new DataItemDiscriptor("status",             75));
                dataItemList.list.Add(new DataItemDiscriptor("controlGear",        75));
                dataItemList.list.Add(new DataItemDiscriptor("lampFailure",        75));
                dataItemList.list.Add(new DataItemDiscriptor("lampPowerOn",        75));
                dataItemList.list.Add(new DataItemDiscriptor("limitError",         75));
                dataItemList.list.Add(new DataItemDiscriptor("resetState",         75));
                dataItemList.list.Add(new DataItemDiscriptor("missingShortAddress",75));
                dataItemList.list.Add(new DataItemDiscriptor("powerFailure",       75));
                dataItemList.list.Add(new DataItemDiscriptor("version",            75));
                dataItemList.list.Add(new DataItemDiscriptor("deviceType",         75));
                dataItemList.list.Add(new DataItemDiscriptor("dtr"              ));
                dataItemList.list.Add(new DataItemDiscriptor("dtr1"             ));
                dataItemList.list.Add(new DataItemDiscriptor("dtr2"             ));
                dataItemList.list.Add(new DataItemDiscriptor("randomHigh",         75));
                dataItemList.list.Add(new DataItemDiscriptor("randomMid",          75));
                dataItemList.list.Add(new DataItemDiscriptor("randomLow",          75));
            }
        }

        /// <summary>
        /// Initializes ECG.
        /// </summary>
        /// <param name="controlGearContainer">Container object (needed to retrieve information about ECG port).</param>
        public void Init(ControlGearContainer controlGearContainer)
        {
            // Both constructors call Init. Each data item is created from the descriptor of the
            // same name and then added to dataItems, so the order of those Add calls fixes the
            // item order in that collection.
            this.xmlName = "ControlGear";
            this.name = "Ballast";
            this.controlGearContainer = controlGearContainer;
            // An instance may be created before anything called InitClass. The shared list is
            // built first because every GetDataItemByName below depends on it.
            if (dataItemList == null)
            {
                InitClass();
            }

            // The memory bank and QtiGear objects go to the inherited Add, separate from the
            // dataItems collection filled below.
            Add(new MemoryBank_ControlGear(this, 0));
            Add(new QtiGear(this));

            port = new Common.ValidByte(dataItemList.GetDataItemByName("port"), this);
            dataItems.Add(port);

            shortAddress = new Common.ValidByte(dataItemList.GetDataItemByName("shortAddress"), this);
            // 255 is the value this class treats as no short address: ToString and
            // GetDataItemStringObject show it as MASK. With 255, HighByteEins computes as (255 <<
            // 1) | 1 = 511, which the byte cast cuts to 0xFF.
            shortAddress.Wert = 255;
            dataItems.Add(shortAddress);

            group0_7 = new Common.ValidByte(dataItemList.GetDataItemByName("group0_7"), this);
            dataItems.Add(group0_7);

            group8_15 = new Common.ValidByte(dataItemList.GetDataItemByName("group8_15"), this);
            dataItems.Add(group8_15);



            // Only level is given the change log, so only the level updates made through the
            // WithChangeLog calls in GetDaliItem can reach it. The field is still null here when
            // the one-argument constructor was used.
            level = new Common.ValidByte(dataItemList.GetDataItemByName("level"), this, dataChangeLog);
            // Before any scan, level, levelMax, levelPowerOn, levelSysFailure and all sixteen
            // scenes start at 254.
            level.Wert = 254;
            dataItems.Add(level);

            levelPhysMin = new Common.ValidByte(dataItemList.GetDataItemByName("levelPhysMin"), this);
            // levelPhysMin and levelMin both start from the defaultLevelPhysMin option. Before a
            // scan, the simulated limits therefore run from that option value up to levelMax at
            // 254.
            levelPhysMin.Wert = Options.GetOptionByte("defaultLevelPhysMin");
            dataItems.Add(levelPhysMin);

            levelMin = new Common.ValidByte(dataItemList.GetDataItemByName("levelMin"), this);
            levelMin.Wert = Options.GetOptionByte("defaultLevelPhysMin");
            dataItems.Add(levelMin);

            levelMax = new Common.ValidByte(dataItemList.GetDataItemByName("levelMax"), this);
            levelMax.Wert = 254;
            dataItems.Add(levelMax);

            levelPowerOn = new Common.ValidByte(dataItemList.GetDataItemByName("levelPowerOn"), this);
            levelPowerOn.Wert = 254;
            dataItems.Add(levelPowerOn);

            levelSysFailure = new Common.ValidByte(dataItemList.GetDataItemByName("levelSysFailure"), this);
            levelSysFailure.Wert = 254;
            dataItems.Add(levelSysFailure);

            // Creates scene_0 to scene_15 in order, so scenes[i] is always the item named scene_i.
            // ScanStep, SetScanStepResult and GetDaliItem rely on this when they pick a scene by
            // name, by index or by command offset, and the list must hold all sixteen entries.
            for (byte i = 0; i < 16; i++)
            {
                Common.ValidByte scene = new Common.ValidByte(dataItemList.GetDataItemByName("scene_" + i.ToString()), this);
                // A scene starts at 254. The remove branch in GetDaliItem writes 255 instead, and
                // a recall then leaves the level unchanged.
                scene.Wert = 254;
                dataItems.Add(scene);
                scenes.Add(scene);
            }

            fadeTime = new Common.ValidByte(dataItemList.GetDataItemByName("fadeTime"), this);
            fadeTime.Wert = 0;
            dataItems.Add(fadeTime);

            fadeRate = new Common.ValidByte(dataItemList.GetDataItemByName("fadeRate"), this);
            // fadeRate starts at 7 and fadeTime at 0. With fadeRate 7, an Up or Down command seen
            // by GetDaliItem moves the level by 9 steps, as traced there.
            fadeRate.Wert = 7;
            dataItems.Add(fadeRate);

            // status and the seven flags below get no start value here. They are filled by the
            // scan or by a QueryStatus reply, and the flags only when the analyseStatusByte option
            // is set.
            status = new Common.ValidByte(dataItemList.GetDataItemByName("status"), this);
            dataItems.Add(status);

            controlGear = new Common.ValidBool(dataItemList.GetDataItemByName("controlGear"), this);
            dataItems.Add(controlGear);

            lampFailure = new Common.ValidBool(dataItemList.GetDataItemByName("lampFailure"), this);
            dataItems.Add(lampFailure);

            lampPowerOn = new Common.ValidBool(dataItemList.GetDataItemByName("lampPowerOn"), this);
            dataItems.Add(lampPowerOn);

            limitError = new Common.ValidBool(dataItemList.GetDataItemByName("limitError"), this);
            dataItems.Add(limitError);

            resetState = new Common.ValidBool(dataItemList.GetDataItemByName("resetState"), this);
            dataItems.Add(resetState);

            missingShortAddress = new Common.ValidBool(dataItemList.GetDataItemByName("missingShortAddress"), this);
            dataItems.Add(missingShortAddress);

            powerFailure = new Common.ValidBool(dataItemList.GetDataItemByName("powerFailure"), this);
            dataItems.Add(powerFailure);

            // version, deviceType, the DTR registers and the random address bytes also get no
            // start value. They change only through scan results or observed traffic.
            version = new Common.ValidByte(dataItemList.GetDataItemByName("version"), this);
            dataItems.Add(version);

            deviceType = new Common.ValidByte(dataItemList.GetDataItemByName("deviceType"), this);
            dataItems.Add(deviceType);

            // dtr is the source for every Set command handled in GetDaliItem, and
            // StoreActualLevelInDtr or a QueryContentDTR reply also writes it. Its value at the
            // moment a Set command arrives decides the stored setting.
            dtr = new Common.ValidByte(dataItemList.GetDataItemByName("dtr"), this);
            dataItems.Add(dtr);

            dtr1 = new Common.ValidByte(dataItemList.GetDataItemByName("dtr1"), this);
            dataItems.Add(dtr1);

            dtr2 = new Common.ValidByte(dataItemList.GetDataItemByName("dtr2"), this);
            dataItems.Add(dtr2);

            // The three random address bytes are kept as separate items. GetDataItemStringObject
            // and SendMessage treat them together under the name randomAddress.
            randomHigh = new Common.ValidByte(dataItemList.GetDataItemByName("randomHigh"), this);
            dataItems.Add(randomHigh);

            randomMid = new Common.ValidByte(dataItemList.GetDataItemByName("randomMid"), this);
            dataItems.Add(randomMid);

            randomLow = new Common.ValidByte(dataItemList.GetDataItemByName("randomLow"), this);
            dataItems.Add(randomLow);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="controlGearContainer">Container object (needed to retrieve information about ECG port).</param>
        public ControlGear(ControlGearContainer controlGearContainer)
        {
            // Builds a gear without a change log, so the level item is created with a null log.
            Init(controlGearContainer);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="controlGearContainer">Container object (needed to retrieve information about ECG port).</param>
        /// <param name="dataChangeLog">Log object for level changes.</param>
        public ControlGear(ControlGearContainer controlGearContainer, DataChangeLog dataChangeLog)
        {
            // The log must be stored before Init runs, because Init passes this field to the level
            // item when it creates it. With the two lines swapped, level would receive null.
            this.dataChangeLog = dataChangeLog;
            Init(controlGearContainer);
        }

        /// <summary>
        /// Adds one notice and then forwards every message to the base class. When one of this
        /// gear's three random address bytes changes value, a change notice for randomAddress is
        /// sent as well. That name has no stored item; GetDataItemStringObject builds its text from
        /// the three bytes.
        /// </summary>
        override public void SendMessage(ChangeMessage message)
        {
            // Messages about another element, or of a type other than ChangeValue, skip the extra
            // notice and go straight to the base class.
            if (message.element == this && message.type == TypeMessage.ChangeValue)
            {
                switch(message.name)
                {
                    case "randomHigh":
                    case "randomMid":
                    case "randomLow":
                        SendChangeMessage("randomAddress");
                        break;
                }
            }
            base.SendMessage(message);
        }

        /// <summary>
        /// Used to get a list of all available data items.
        /// </summary>
        /// <param name="list">Pass a list object. Default data items and default-order are added to that object when calling the function.</param>
        /// <param name="onlyDefault">Add only the default data items.</param>
        /// <param name="deep">Set by the container objects to tell the objects how many levels below they are in the hierarchy. The deepstest-object has deep == 1, its container-objects have deep == 2, the container-objects of the ECG-container have deep == 3, and the ECGs have deep == 4.</param>
        /// <param name="deepMax">Maximum deep (levels in hierarchy).</param>
        override public void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            // Items are added here only when deep is between 1 and deepMax, both included. For
            // example, deep 4 with deepMax 3 adds nothing at this level, but the base method is
            // still called.
            if (deep <= deepMax && deep > 0)
            {
                // onlyDefault adds just toString, port, shortAddress and level, in that order.
                // Otherwise the whole static list is added in the order InitClass built it.
                if (onlyDefault)
                {
                    list.AddItem(dataItemList.GetDataItemByName("toString"));
                    list.AddItem(dataItemList.GetDataItemByName("port"));
                    list.AddItem(dataItemList.GetDataItemByName("shortAddress"));
                    list.AddItem(dataItemList.GetDataItemByName("level"));
                }
                else
                {
                    list.AddList(dataItemList);
                }
            }
            // The base call runs in every case, including when this level added nothing.
            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        /// <summary>
        /// Provides access to the ECGs data items.
        /// </summary>
        /// <param name="discriptor">The data item.</param>
        /// <returns>A StringObject.</returns>
        override public StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            // Holds the address as shown in the grid. It is computed only in the shortAddress
            // case.
            byte i;
            switch (discriptor.Name)
            {
                case "port":
                    // The port byte is turned into text by PortToString and passed with true as
                    // the second argument, as in the MASK case.
                    return new Common.StringObject(Common.DaliHelper.PortToString(port.Wert), true);
                case "shortAddress":
                    // 255 is shown as the word MASK instead of a number.
                    if (shortAddress.Wert == 255)
                    {
                        return new Common.StringObject("MASK", true);
                    }
                    else
                    {
                        // With the startWithOne option the shown address is one higher than the
                        // stored one: stored 0 shows as 1, and stored 63 shows as 64. The stored
                        // value, and the address bytes built from it for sending, stay as they
                        // are.
                        if (Options.GetOptionBool("startWithOne"))
                        {
                            i = (byte)(shortAddress.Wert + 1);
                        }
                        else
                        {
                            i = shortAddress.Wert;
                        }
                        return new Common.StringObject(i.ToString());
                    }
                case "groups":
                    // The text comes from both masks through HelperGroupString. It counts as valid
                    // only when both masks are valid, so one mask still unknown marks the whole
                    // groups entry invalid.
                    Common.StringObject strObj = new StringObject(Common.DaliHelper.HelperGroupString(group0_7.Wert, group8_15.Wert));
                    if (group0_7.Valid && group8_15.Valid)
                    {
                        strObj.SetValid();
                    }
                    else
                    {
                        strObj.SetInValid();
                    }
                    return strObj;
                case "randomAddress":
                    // randomAddress has no field. Its text is built from the three separate bytes
                    // on every call.
                    return Common.DaliHelper.RandomAddressToStringObject(randomHigh, randomMid, randomLow);
                default:
                    // Every other name, including all the plain byte and flag items, is left to
                    // the base class.
                    return base.GetDataItemStringObject(discriptor);
            }
        }

        override public string ToString()
        {
            // Builds "Port " plus the PortToString text, then ", Address " and either MASK for 255
            // or the stored address. Unlike the shortAddress grid value, this text ignores
            // startWithOne, so stored address 5 shows as 5 even while the grid shows 6.
            StringBuilder builder = new StringBuilder();
            builder.Append("Port ");
            builder.Append(DaliHelper.PortToString(port.Wert));
            builder.Append(", Address ");
            if (shortAddress.Wert == 255)
            {
                builder.Append("MASK");
            }
            else
            {
                // Uses the item's own ToString rather than shortAddress.Wert.
                builder.Append(shortAddress.ToString());
            }
            return builder.ToString();
        }

        override public TypeQueryDataItemResult ScanStep(DaliCommunication.ScanManager_Base scanManager)
        {
            // Stays null only on the return paths below, so the send further down always has a
            // sequence.
            DaliSequence sequence = null;
            // A gear on a port other than the one being scanned sends nothing and returns Ok, the
            // same result as a name without a query.
            if (port.Wert != scanManager.Port)
            {
                return TypeQueryDataItemResult.Ok;
            }
            // Each name here must also appear in SetScanStepResult. The number of commands queued
            // for a name must match the number of reply positions read back there.
            switch (scanManager.GetItemName())
            {
                case "group0_7":
                    // Every query here is one two-byte frame: the address byte from HighByteEins,
                    // then the query number. For short address 5 the address byte is (5 << 1) | 1
                    // = 11.
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 192);
                    break;
                case "group8_15":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 193);
                    break;
                case "groups":
                    // This sequence is created empty, and two commands are appended to it. Their
                    // replies come back at positions 0 and 1, which SetScanStepResult stores as
                    // group0_7 and group8_15, so the two calls must keep this order.
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5);
                    sequence.AddTwoByteCommand(this.HighByteEins, 192, null);
                    sequence.AddTwoByteCommand(this.HighByteEins, 193, null);
                    break;
                case "level":
                    // level uses the same HighByteEins address byte as every other query in this
                    // switch.
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, HighByteEins, 160);
                    break;
                case "levelPhysMin":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 154);
                    break;
                case "levelMin":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 162);
                    break;
                case "levelMax":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 161);
                    break;
                case "levelPowerOn":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 163);
                    break;
                case "levelSysFailure":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 164);
                    break;
                // Scene queries run from 176 for scene_0 to 191 for scene_15. The number is 176
                // plus the scene index, so scene_5 uses 181.
                case "scene_0":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 176);
                    break;
                case "scene_1":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 177);
                    break;
                case "scene_2":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 178);
                    break;
                case "scene_3":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 179);
                    break;
                case "scene_4":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 180);
                    break;
                case "scene_5":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 181);
                    break;
                case "scene_6":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 182);
                    break;
                case "scene_7":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 183);
                    break;
                case "scene_8":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 184);
                    break;
                case "scene_9":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 185);
                    break;
                case "scene_10":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 186);
                    break;
                case "scene_11":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 187);
                    break;
                case "scene_12":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 188);
                    break;
                case "scene_13":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 189);
                    break;
                case "scene_14":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 190);
                    break;
                case "scene_15":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 191);
                    break;
                // fadeRate and fadeTime share one query because its single reply carries both
                // values. Scanning either name refreshes both items in SetScanStepResult.
                case "fadeRate":
                case "fadeTime":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 165);
                    break;
                case "version":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 151);
                    break;
                case "deviceType":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 153);
                    break;
                case "status":
                    // The status byte and each flag have their own query in the scan. Only
                    // GetDaliItem splits a status byte into the flags, and only when the
                    // analyseStatusByte option is set.
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 144);
                    break;
                case "controlGear":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 145);
                    break;
                case "lampFailure":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 146);
                    break;
                case "lampPowerOn":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 147);
                    break;
                case "limitError":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 148);
                    break;
                case "resetState":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 149);
                    break;
                case "missingShortAddress":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 150);
                    break;
                case "powerFailure":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 155);
                    break;
                case "dtr":
                    // The three DTR registers are read back with their own query numbers: 152, 156
                    // and 157.
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 152);
                    break;
                case "dtr1":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 156);
                    break;
                case "dtr2":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 157);
                    break;
                case "randomHigh":
                    // The single-byte queries here reuse the numbers 194 to 196 that randomAddress
                    // below sends together.
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 194);
                    break;
                case "randomMid":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 195);
                    break;
                case "randomLow":
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 196);
                    break;
                case "randomAddress":
                    // The three bytes are queued high, middle, low. SetScanStepResult reads them
                    // back from positions 0, 1 and 2 in that order.
                    sequence = new DaliCommunication.DaliSequence(TypePriority.Priority5, this.HighByteEins, 194);
                    sequence.AddTwoByteCommand(this.HighByteEins, 195, null);
                    sequence.AddTwoByteCommand(this.HighByteEins, 196, null);
                    break;
                default:
                    // Names without a query, such as toString, port and shortAddress, send nothing
                    // and count as finished at once.
                    return TypeQueryDataItemResult.Ok;
            }
            // Only reached when a case above built a sequence.
            scanManager.SendSequence(sequence);
            // Run is returned only after a sequence has been handed to the manager.
            return TypeQueryDataItemResult.Run;
        }

        /// <summary>
        /// Stores the replies to the sequence that ScanStep sent for the current item name. Each
        /// target item gets the reply type and value from the matching position through
        /// ClearSetReplay. The method returns false on every path.
        /// </summary>
        override public bool SetScanStepResult(DaliCommunication.ScanManager_Base scanManager, DaliCommunication.DaliSequence sequence)
        {
            // While the manager's spy mode is on, the whole switch is skipped and no item changes
            // here.
            if (!scanManager.SpyEnabled)
            {
                // The same name that chose the query in ScanStep decides where the reply goes, so
                // the two switches must list the same names.
                switch (scanManager.GetItemName())
                {
                    case "group0_7":
                        group0_7.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "group8_15":
                        group8_15.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "groups":
                        // Position 0 holds the mask for groups 0 to 7 and position 1 the mask for
                        // groups 8 to 15, in the order ScanStep appended them.
                        group0_7.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        group8_15.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "level":
                        level.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "levelPhysMin":
                        levelPhysMin.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "levelMin":
                        levelMin.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "levelMax":
                        levelMax.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "levelPowerOn":
                        levelPowerOn.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "levelSysFailure":
                        levelSysFailure.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "scene_0":
                        // scene_n is stored in scenes[n], the list Init filled in name order.
                        scenes[0].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "scene_1":
                        scenes[1].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "scene_2":
                        scenes[2].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "scene_3":
                        scenes[3].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "scene_4":
                        scenes[4].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "scene_5":
                        scenes[5].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "scene_6":
                        scenes[6].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "scene_7":
                        scenes[7].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "scene_8":
                        scenes[8].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "scene_9":
                        scenes[9].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "scene_10":
                        scenes[10].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "scene_11":
                        scenes[11].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "scene_12":
                        scenes[12].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "scene_13":
                        scenes[13].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "scene_14":
                        scenes[14].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "scene_15":
                        scenes[15].ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "fadeRate":
                    case "fadeTime":
                        // The one reply byte is split: the low four bits become fadeRate and the
                        // high four bits fadeTime. For example, reply 0x47 gives fadeRate 7 and
                        // fadeTime 4. Both items receive the same reply type.
                        fadeRate.ClearSetReplay(sequence.GetReplyType(0), (byte)(sequence.GetReplyValue(0) & 15));
                        fadeTime.ClearSetReplay(sequence.GetReplyType(0), (byte)(sequence.GetReplyValue(0) >> 4));
                        break;
                    case "version":
                        version.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "deviceType":
                        deviceType.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "status":
                        status.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "controlGear":
                        controlGear.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "lampFailure":
                        lampFailure.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "lampPowerOn":
                        lampPowerOn.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "limitError":
                        limitError.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "resetState":
                        resetState.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "missingShortAddress":
                        missingShortAddress.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "powerFailure":
                        powerFailure.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "dtr":
                        dtr.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "dtr1":
                        dtr1.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "dtr2":
                        dtr2.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "randomHigh":
                        randomHigh.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "randomMid":
                        randomMid.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "randomLow":
                        randomLow.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "randomAddress":
                        // The three bytes come from positions 0, 1 and 2, as ScanStep queued them.
                        randomHigh.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        randomMid.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        randomLow.ClearSetReplay(sequence.GetReplyType(2), sequence.GetReplyValue(2));
                        break;
                }
            }
            // The result is false whether or not spy mode skipped the stores.
            return false;
        }

        /// <summary>
        /// Sends sequence to own DALI port.
        /// </summary>
        /// <param name="sequence">The sequence to send.</param>
        /// <returns>Returns false if the port is busy (run scanmode).</returns>
        public bool SendSequence(DaliSequence sequence)
        {
            // The port is looked up again on each call through the DaliPort property. Without a
            // reachable port, the sequence is dropped and false is returned, the same result the
            // port gives when it refuses a sequence.
            if (DaliPort != null)
            {
                return DaliPort.SendSequence(sequence);
            }
            return false;
        }

        /// <summary>
        /// Checks if the ECG is in a group.
        /// </summary>
        /// <param name="group">Groupnumber.</param>
        /// <returns>Returns a boolean.</returns>
        public bool InGroup(byte group)
        {
            // Groups 0 to 7 test bit group of group0_7, and group 8 upward tests bit group - 8 of
            // group8_15. For group 10 that is bit 2 of group8_15, value 4, and a mask of 0x04
            // gives true.
            if (group < 8)
            {
                // A mask that is not valid gives false even when the bit is set in its stored
                // value.
                if (group0_7.Valid && (group0_7.Wert & (1 << group)) != 0)
                {
                    return true;
                }
            }
            else
            {
                if (group8_15.Valid && (group8_15.Wert & (1 << (group - 8))) != 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies a level from a scene recall, or re-limits the current level after SetMax or
        /// SetMin. 255 is never applied, so a scene set to 255 by the remove branch leaves the
        /// level as it is.
        /// </summary>
        private void SetLevelWithLimitation(byte setLevel)
        {
            if (setLevel != 255)
            {
                // With simulateBehavior on, non-zero levels are clamped to the range levelMin to
                // levelMax, and 0 passes through unchanged. For example, with levelMin 20 and
                // levelMax 200, 10 becomes 20, 230 becomes 200, and 100 stays 100.
                if (Options.GetOptionBool("simulateBehavior") && setLevel > 0)
                {
                    // check limitations
                    if (setLevel < levelMin.Wert)
                    {
                        setLevel = levelMin.Wert;
                    }
                    else if (setLevel > levelMax.Wert)
                    {
                        setLevel = levelMax.Wert;
                    }
                }
                // No time is passed here, unlike the WithChangeLog calls in GetDaliItem.
                level.ValidUnchangedWert = setLevel;
            }
        }

        /// <summary>
        /// Checks if the DALI item belongs to the ECG and modifies the data items if necessary.
        /// Used for example by the spy.
        /// </summary>
        /// <param name="daliItem">Command or reply.</param>
        override public void GetDaliItem(DaliItem daliItem)
        {
            // i holds a scene offset or the decoded short address. fadeStep holds the per-command
            // step for Up and Down.
            int i;
            double fadeStep;
            bool callDataChangeEvent = false;
            // real dali bus instructions
            switch (daliItem.group)
            {
                // Commands change the model as the gear is expected to react to them, and replies
                // overwrite items with what the gear reported. Items of other groups match neither
                // case and change nothing.
                case TypDaliItemGroup.Command:
                    // A command that must be sent twice is acted on only when its twice marker is
                    // TypeTwice.Yes. Any other copy returns before a state change.
                    if (daliItem.IsTwice && (daliItem.twice != TypeTwice.Yes))
                    {
                        return;
                    }
                    // real scene instructions
                    if (daliItem.cmdNr >= TypeCmdNr.Cmd_SceneBegin && daliItem.cmdNr <= TypeCmdNr.Cmd_SceneEnd)
                    {
                        // The scene number is the offset from Cmd_SceneBegin, so the values from
                        // Cmd_SceneBegin to Cmd_SceneEnd must be consecutive and no more than
                        // sixteen, or scenes[i] is out of range. A scene without a valid value is
                        // skipped. A valid one goes through SetLevelWithLimitation, where 255
                        // changes nothing.
                        i = (int)daliItem.cmdNr - (int)TypeCmdNr.Cmd_SceneBegin;
                        if (scenes[i].Valid)
                        {
                            SetLevelWithLimitation(scenes[i].Wert);
                        }
                    }
                    // pseudo scene instructions
                    if (daliItem.cmdNr >= TypeCmdNr.Cmd_PseudoSceneBegin && daliItem.cmdNr <= TypeCmdNr.Cmd_PseudoSceneEnd)
                    {
                        // The scene takes whatever dtr holds at this moment. A QueryContentDTR
                        // reply or a StoreActualLevelInDtr command seen earlier therefore decides
                        // the stored level.
                        i = (int)daliItem.cmdNr - (int)TypeCmdNr.Cmd_PseudoSceneBegin;
                        scenes[i].SetValidByte = dtr;
                        byte dummy = scenes[i].Wert;
                        callDataChangeEvent = true;
                    }
                    if (daliItem.cmdNr >= TypeCmdNr.Cmd_PseudoRemoveSceneBegin && daliItem.cmdNr <= TypeCmdNr.Cmd_PseudoRemoveSceneEnd)
                    {
                        i = (int)daliItem.cmdNr - (int)TypeCmdNr.Cmd_PseudoRemoveSceneBegin;
                        // Removing a scene stores 255, the value SetLevelWithLimitation ignores,
                        // so a later recall of this scene leaves the level unchanged.
                        scenes[i].ValidWert = 255;
                        byte dummy = scenes[i].Wert;
                        callDataChangeEvent = true;
                    }
                    switch (daliItem.cmdNr)
                    {
                        case TypeCmdNr.Cmd_ArcPower:
                            // Direct arc power takes the level from the frame's low byte with no
                            // limiting, even with simulateBehavior on, and passes the item's time
                            // to the change log setter.
                            level.SetWertWithChangeLog(daliItem.time, daliItem.lowByte);
                            break;
                        case TypeCmdNr.Cmd_Off:
                            level.SetWertWithChangeLog(daliItem.time, 0);
                            break;
                        case TypeCmdNr.Cmd_Up:
                            // Up and Down do nothing while the level is 0, so neither ever
                            // switches a lamp on.
                            if (level.Wert != 0)
                            {
                                // The step is 101.2 divided by the square root of 2 to the power
                                // fadeRate. fadeRate 7 gives 101.2 / 11.31 = 8.95, rounded to 9.
                                // fadeRate 1 gives 71.56, rounded to 72, and fadeRate 15 gives
                                // 0.56, rounded to 1.
                                fadeStep = 101.2 / Math.Sqrt(Math.Pow(2, fadeRate.Wert));
                                byte upLevel = (byte)(Math.Round(fadeStep, 0));
                                // The sum is compared as an int before the byte cast, so it cannot
                                // wrap, and any result at or above levelMax becomes levelMax. With
                                // step 9 and levelMax 254, level 100 becomes 109 and level 250
                                // becomes 254.
                                upLevel = (byte)((level.Wert + upLevel) < levelMax.Wert ? level.Wert + upLevel : levelMax.Wert);
                                level.ValidUnchangedWertWithChangeLog(daliItem.time, upLevel);
                            }
                            break;
                        case TypeCmdNr.Cmd_Down:
                            if (level.Wert != 0)
                            {
                                fadeStep = 101.2 / Math.Sqrt(Math.Pow(2, fadeRate.Wert));
                                byte downLevel = (byte)(Math.Round(fadeStep, 0));
                                // The difference is also an int, so a step larger than the level
                                // gives a negative value that fails the test and yields levelMin.
                                // With step 9 and levelMin 20, level 50 gives 41 and level 25
                                // gives 20. With levelMin 0 and a difference of exactly 0, the
                                // level becomes 1, so Down never switches off.
                                downLevel = (byte)((level.Wert - downLevel) >= levelMin.Wert ? (level.Wert - downLevel) == 0 ? 1 : level.Wert - downLevel : levelMin.Wert);
                                level.ValidUnchangedWertWithChangeLog(daliItem.time, downLevel);
                            }
                            break;
                        case TypeCmdNr.Cmd_StepUp:
                            if (level.Wert != 0)
                            {
                                // Steps up by exactly one and caps at levelMax. For example, level
                                // 254 with levelMax 254 stays 254.
                                byte upLevel = (byte)((level.Wert + 1) < levelMax.Wert ? level.Wert + 1 : levelMax.Wert);
                                level.ValidUnchangedWertWithChangeLog(daliItem.time, upLevel);
                            }
                            break;
                        case TypeCmdNr.Cmd_StepDown:
                            if (level.Wert > 0)
                            {
                                // Steps down by one, never below levelMin and never to 0. With
                                // levelMin 20, level 21 gives 20 and level 20 stays 20. With
                                // levelMin 0, level 1 stays 1.
                                byte downLevel = (byte)((level.Wert - 1) >= levelMin.Wert ? (level.Wert - 1) == 0 ? 1 : level.Wert - 1 : levelMin.Wert);
                                level.ValidUnchangedWertWithChangeLog(daliItem.time, downLevel);
                            }
                            break;
                        case TypeCmdNr.Cmd_RecallMaxLevel:
                            // The recall takes its value from the levelMax or levelMin item
                            // through SetValidByteWithChangeLog, with no further limiting.
                            level.SetValidByteWithChangeLog(daliItem.time, levelMax);
                            break;
                        case TypeCmdNr.Cmd_RecallMinLevel:
                            level.SetValidByteWithChangeLog(daliItem.time, levelMin);
                            break;
                        case TypeCmdNr.Cmd_StepDownAndOff:
                            // Unlike StepDown, this may switch off. With levelMin 20, level 21
                            // gives 20 and level 20 gives 0. Level 0 gives -1, which is below any
                            // levelMin, so it stays 0.
                            level.ValidUnchangedWert = (byte)((level.Wert - 1) < levelMin.Wert ? 0 : level.Wert - 1);
                            break;
                        case TypeCmdNr.Cmd_OnAndStepUp:
                            // From off, the gear goes straight to levelMin. Otherwise it steps up
                            // one, capped at levelMax as in StepUp.
                            if (level.Wert == 0)
                            {
                                level.ValidUnchangedWert = levelMin.Wert;
                            }
                            else
                            {
                                level.ValidUnchangedWert = (byte)((level.Wert + 1) < levelMax.Wert ? level.Wert + 1 : levelMax.Wert);
                            }
                            break;
                        case TypeCmdNr.Cmd_StoreActualLevelInDtr:
                            // dtr now follows level, so a following Set command handled here
                            // stores the actual level.
                            dtr.SetValidByte = level;
                            break;
                        case TypeCmdNr.Cmd_SetMax:
                            // With simulateBehavior, SetMax keeps levelMax at or above levelMin
                            // and then re-limits the current level. Without it, dtr is copied as
                            // it is, 255 included.
                            if (Options.GetOptionBool("simulateBehavior"))
                            {
                                // forbidden value?
                                if (dtr.Wert == 255)
                                {
                                    // 255 leaves levelMax unchanged and returns from the method at
                                    // once.
                                    return;
                                }
                                // 1 <= level < levelMin
                                if (dtr.Wert < levelMin.Wert)
                                {
                                    // A dtr below levelMin lifts the new maximum to levelMin. For
                                    // example, levelMin 20 and dtr 10 give levelMax 20.
                                    levelMax.SetValidByte = levelMin;
                                }
                                else
                                {
                                    levelMax.SetValidByte = dtr;
                                }
                                // The current level is pushed into the new range, so continuing
                                // the example, level 100 becomes 20. Level 0 stays 0.
                                SetLevelWithLimitation(level.Wert);
                            }
                            else
                            {
                                levelMax.SetValidByte = dtr;
                            }
                            byte dummy = levelMax.Wert;
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_SetMin:
                            // With simulateBehavior, the new minimum is kept between levelPhysMin
                            // and levelMax and the current level is re-limited. Without it, dtr is
                            // copied as it is.
                            if (Options.GetOptionBool("simulateBehavior"))
                            {
                                // forbidden value?
                                if (dtr.Wert == 255)
                                {
                                    // 255 leaves levelMin unchanged and leaves only the inner
                                    // switch.
                                    break;
                                }
                                // dtr < levelPhysMin
                                if (dtr.Wert < levelPhysMin.Wert)
                                {
                                    // The lower bound is tested first, so a dtr below levelPhysMin
                                    // gives levelPhysMin even when that is above levelMax. With
                                    // levelPhysMin 1 and levelMax 200, dtr 0 gives 1, dtr 230
                                    // gives 200, and dtr 50 gives 50.
                                    levelMin.SetValidByte = levelPhysMin;
                                }
                                // dtr > levelMax
                                else if (dtr.Wert > levelMax.Wert)
                                {
                                    levelMin.SetValidByte = levelMax;
                                }
                                else
                                {
                                    levelMin.SetValidByte = dtr;
                                }
                                // As in SetMax, the current level is clamped to the new limits.
                                // With levelMin raised to 50, a level of 30 becomes 50.
                                SetLevelWithLimitation(level.Wert);
                            }
                            else
                            {
                                levelMin.SetValidByte = dtr;
                            }
                            byte dummy1 = levelMin.Wert;
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_SetSystemFailureLevel:
                            // The system failure and power-on levels take dtr with no range check
                            // in either mode.
                            levelSysFailure.SetValidByte = dtr;
                            byte dummy2 = levelSysFailure.Wert;
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_SetPowerOnLevel:
                            levelPowerOn.SetValidByte = dtr;
                            byte dummy3 = levelPowerOn.Wert;
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_SetFadeTime:
                            // With simulateBehavior, fadeTime is capped at 15: dtr 20 gives 15 and
                            // dtr 4 gives 4.
                            if (Options.GetOptionBool("simulateBehavior"))
                            {
                                if (dtr.Wert > 15)
                                {
                                    fadeTime.ValidWert = 15;
                                }
                                else
                                {
                                    fadeTime.SetValidByte = dtr;
                                }
                            }
                            else
                            {
                                fadeTime.SetValidByte = dtr;
                            }
                            byte dummy4 = fadeTime.Wert;
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_SetFadeRate:
                            // With simulateBehavior, fadeRate ends between 1 and 15: dtr 0 gives
                            // 1, dtr 20 gives 15, and dtr 7 gives 7. The Up and Down step uses
                            // this value, so fadeRate 1 makes each step 72.
                            if (Options.GetOptionBool("simulateBehavior"))
                            {
                                if (dtr.Wert > 15)
                                {
                                    fadeRate.ValidWert = 15;
                                }
                                else
                                {
                                    if (dtr.Wert == 0)
                                    {
                                        fadeRate.ValidWert = 1;
                                    }
                                    else
                                    {
                                        fadeRate.SetValidByte = dtr;
                                    }
                                }
                            }
                            else
                            {
                                fadeRate.SetValidByte = dtr;
                            }
                            byte dummy5 = fadeRate.Wert;
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_AddToGroup0_7:
                            // Adding to a group sets one bit: a command ending in _n sets bit n,
                            // and the name without a suffix sets bit 0. For example, group0_7 at
                            // 0x05 plus group 1 gives 0x07. Groups 8 to 15 use the same bits in
                            // group8_15, so group 11 is bit 3 there.
                            group0_7.ValidUnchangedWert |= (1 << 0);
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_AddToGroup0_7_1:
                            group0_7.ValidUnchangedWert |= (1 << 1);
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_AddToGroup0_7_2:
                            group0_7.ValidUnchangedWert |= (1 << 2);
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_AddToGroup0_7_3:
                            group0_7.ValidUnchangedWert |= (1 << 3);
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_AddToGroup0_7_4:
                            group0_7.ValidUnchangedWert |= (1 << 4);
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_AddToGroup0_7_5:
                            group0_7.ValidUnchangedWert |= (1 << 5);
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_AddToGroup0_7_6:
                            group0_7.ValidUnchangedWert |= (1 << 6);
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_AddToGroup0_7_7:
                            group0_7.ValidUnchangedWert |= (1 << 7);
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_AddToGroup8_15:
                            // Same bit rule for the upper mask: group8_15 at 0x00 plus group 8
                            // gives 0x01.
                            group8_15.ValidUnchangedWert |= (1 << 0);
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_AddToGroup8_15_1:
                            group8_15.ValidUnchangedWert |= (1 << 1);
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_AddToGroup8_15_2:
                            group8_15.ValidUnchangedWert |= (1 << 2);
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_AddToGroup8_15_3:
                            group8_15.ValidUnchangedWert |= (1 << 3);
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_AddToGroup8_15_4:
                            group8_15.ValidUnchangedWert |= (1 << 4);
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_AddToGroup8_15_5:
                            group8_15.ValidUnchangedWert |= (1 << 5);
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_AddToGroup8_15_6:
                            group8_15.ValidUnchangedWert |= (1 << 6);
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_AddToGroup8_15_7:
                            group8_15.ValidUnchangedWert |= (1 << 7);
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_RemoveFromGroup0_7:
                            // Removal clears one bit and keeps the others, reading the current
                            // mask through Wert before writing. For example, group0_7 at 0x07 less
                            // group 1 gives 0x05.
                            group0_7.ValidUnchangedWert = (byte)(group0_7.Wert & ~(byte)(1 << 0));
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_RemoveFromGroup0_7_1:
                            group0_7.ValidUnchangedWert = (byte)(group0_7.Wert & ~(byte)(1 << 1));
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_RemoveFromGroup0_7_2:
                            group0_7.ValidUnchangedWert = (byte)(group0_7.Wert & ~(byte)(1 << 2));
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_RemoveFromGroup0_7_3:
                            group0_7.ValidUnchangedWert = (byte)(group0_7.Wert & ~(byte)(1 << 3));
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_RemoveFromGroup0_7_4:
                            group0_7.ValidUnchangedWert = (byte)(group0_7.Wert & ~(byte)(1 << 4));
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_RemoveFromGroup0_7_5:
                            group0_7.ValidUnchangedWert = (byte)(group0_7.Wert & ~(byte)(1 << 5));
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_RemoveFromGroup0_7_6:
                            group0_7.ValidUnchangedWert = (byte)(group0_7.Wert & ~(byte)(1 << 6));
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_RemoveFromGroup0_7_7:
                            group0_7.ValidUnchangedWert = (byte)(group0_7.Wert & ~(byte)(1 << 7));
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_RemoveFromGroup8_15:
                            // group8_15 at 0x0F less group 11, which is bit 3, gives 0x07.
                            group8_15.ValidUnchangedWert = (byte)(group8_15.Wert & ~(byte)(1 << 0));
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_RemoveFromGroup8_15_1:
                            group8_15.ValidUnchangedWert = (byte)(group8_15.Wert & ~(byte)(1 << 1));
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_RemoveFromGroup8_15_2:
                            group8_15.ValidUnchangedWert = (byte)(group8_15.Wert & ~(byte)(1 << 2));
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_RemoveFromGroup8_15_3:
                            group8_15.ValidUnchangedWert = (byte)(group8_15.Wert & ~(byte)(1 << 3));
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_RemoveFromGroup8_15_4:
                            group8_15.ValidUnchangedWert = (byte)(group8_15.Wert & ~(byte)(1 << 4));
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_RemoveFromGroup8_15_5:
                            group8_15.ValidUnchangedWert = (byte)(group8_15.Wert & ~(byte)(1 << 5));
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_RemoveFromGroup8_15_6:
                            group8_15.ValidUnchangedWert = (byte)(group8_15.Wert & ~(byte)(1 << 6));
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_RemoveFromGroup8_15_7:
                            group8_15.ValidUnchangedWert = (byte)(group8_15.Wert & ~(byte)(1 << 7));
                            callDataChangeEvent = true;
                            break;
                        case TypeCmdNr.Cmd_Store_DTR_As_Short_Address:
                            // dtr 255 sets the short address to 255, shown as MASK. Any other
                            // value drops bit 7 and is shifted right once. So dtr 11 (0x0B) gives
                            // (11 & 127) >> 1 = 5, and dtr 129 gives 1 >> 1 = 0.
                            if (dtr.Wert != 255)
                            {
                                i = (byte)((127 & dtr.Wert) >> 1);
                                // The mask and shift keep i between 0 and 63, so a stored address
                                // always lies in that range.
                                if (i <= 63)
                                {
                                    shortAddress.ValidWert = (byte)i;
                                }
                            }
                            else
                            {
                                shortAddress.ValidWert = 255;
                            }
                            byte dummy6 = shortAddress.Wert;
                            callDataChangeEvent = true;
                            break;
                    }
                    break;
                case TypDaliItemGroup.Reply:
                    switch (daliItem.cmdNr)
                    {
                        // The actual level is handled before the validity test and receives the
                        // reply type together with the value. Every QueryActualLevel reply,
                        // answered or not, reaches the level item this way.
                        case TypeCmdNr.Cmd_QueryActualLevel:
                            level.ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            break;
                    }
                    // Only when ReplyExistOk holds are the plain byte items overwritten. Otherwise
                    // they keep their old values.
                    if (daliItem.ReplyExistOk)
                    {
                        // Scene replies are mapped by their offset from Cmd_QuerySceneLevelBegin,
                        // the same scheme the scene commands above use. Scene n therefore lands in
                        // scenes[n].
                        if (daliItem.cmdNr >= TypeCmdNr.Cmd_QuerySceneLevelBegin && daliItem.cmdNr <= TypeCmdNr.Cmd_QuerySceneLevelEnd)
                        {
                            byte index = (byte)daliItem.cmdNr;
                            scenes[index - (byte)TypeCmdNr.Cmd_QuerySceneLevelBegin].ValidWert = daliItem.reply;
                        }
                        switch (daliItem.cmdNr)
                        {
                            // Matches here only so that no other case applies, because level was
                            // already set above.
                            case TypeCmdNr.Cmd_QueryActualLevel:
                                break;
                            case TypeCmdNr.Cmd_QueryStatus:
                                // The status byte is always stored. The seven flags are derived
                                // from it only when the analyseStatusByte option is set, and bit 7
                                // is not read. For example, 0x06 gives controlGear true,
                                // lampFailure true, lampPowerOn true, and the other four false.
                                status.ValidWert = daliItem.reply;
                                if (Options.GetOptionBool("analyseStatusByte"))
                                {
                                    // analyse Status-Byte
                                    // Bit 0: 1 = Fehler wurde erkannt
                                    if ((status.Wert & (1)) == 0)
                                    {
                                        // controlGear is true when bit 0 is clear, the reverse
                                        // sense of the six flags below.
                                        controlGear.ValidWert = true;
                                    }
                                    else
                                    {
                                        controlGear.ValidWert = false;
                                    }
                                    // Bit 1: 1 = Lampenausfall
                                    if ((status.Wert & (2)) != 0)
                                    {
                                        lampFailure.ValidWert = true;
                                    }
                                    else
                                    {
                                        lampFailure.ValidWert = false;
                                    }
                                    // Bit 2: 1 = Lampe brennt
                                    if ((status.Wert & (4)) != 0)
                                    {
                                        lampPowerOn.ValidWert = true;
                                    }
                                    else
                                    {
                                        lampPowerOn.ValidWert = false;
                                    }
                                    // Bit 3: 1 = letzte Level-Einstellung konnte nicht auf den gewünschten Wert geändert werden, 
                                    // da der Wert größer als "max level" oder kleiner als "min level" war.
                                    if ((status.Wert & (8)) != 0)
                                    {
                                        limitError.ValidWert = true;
                                    }
                                    else
                                    {
                                        limitError.ValidWert = false;
                                    }
                                    // Bit 4: 1 = letzter Reset wurde ohne anschließendes STORE DTR AS SHORT ADDRESS ausgeführt.
                                    if ((status.Wert & (16)) != 0)
                                    {
                                        resetState.ValidWert = true;
                                    }
                                    else
                                    {
                                        resetState.ValidWert = false;
                                    }
                                    // Bit 5: 1 = keine Short Address gesetzt.
                                    if ((status.Wert & (32)) != 0)
                                    {
                                        missingShortAddress.ValidWert = true;
                                    }
                                    else
                                    {
                                        missingShortAddress.ValidWert = false;
                                    }
                                    // Bit 6: 1 = Spannung nach Power Failure wieder anliegend.
                                    if ((status.Wert & (64)) != 0)
                                    {
                                        powerFailure.ValidWert = true;
                                    }
                                    else
                                    {
                                        powerFailure.ValidWert = false;
                                    }
                                }
                                break;
                            case TypeCmdNr.Cmd_QueryControlGearPresent:
                                // These six yes/no flags take the raw reply through Reply, here
                                // and again in the branch without a valid reply. Each of these
                                // queries therefore updates its flag whether or not a reply
                                // existed.
                                controlGear.Reply = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryLampFailure:
                                lampFailure.Reply = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryLampPowerOn:
                                lampPowerOn.Reply = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryLimitError:
                                limitError.Reply = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryResetState:
                                resetState.Reply = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryMissingShortAddress:
                                missingShortAddress.Reply = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryVersionNumber:
                                // Plain byte replies such as version, the DTR contents and the
                                // levels are stored through ValidWert with no range check.
                                version.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryContentDTR:
                                dtr.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryDeviceType:
                                deviceType.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryPhysicalMinLevel:
                                levelPhysMin.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryPowerFailure:
                                powerFailure.Reply = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryContentDTR1:
                                dtr1.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryContentDTR2:
                                dtr2.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryMaxLevel:
                                // A reported maximum or minimum is stored as it is and does not
                                // re-limit the current level, unlike the SetMax and SetMin
                                // commands above.
                                levelMax.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryMinLevel:
                                levelMin.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryPowerOnLevel:
                                levelPowerOn.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QuerySystemFailureLevel:
                                levelSysFailure.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryFadeTimeFadeRate:
                                // Uses the same split as the scan: the high four bits give
                                // fadeTime and the low four bits fadeRate. For example, reply 0x27
                                // gives fadeTime 2 and fadeRate 7.
                                fadeTime.ValidWert = (byte)(daliItem.reply >> 4);
                                fadeRate.ValidWert = (byte)(daliItem.reply & 15);
                                break;
                            case TypeCmdNr.Cmd_QueryGroups0_7:
                                // A reported mask replaces the whole stored mask, dropping any
                                // bits set or cleared earlier by observed group commands.
                                group0_7.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryGroups8_15:
                                group8_15.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryRandomAddressH:
                                randomHigh.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryRandomAddressM:
                                randomMid.ValidWert = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryRandomAddressL:
                                randomLow.ValidWert = daliItem.reply;
                                break;
                        }
                    }
                    else
                    {
                        // Without a valid reply, only the seven yes/no flags take the reply value,
                        // levelPowerOn records the reply type, and every other item keeps its old
                        // value.
                        switch (daliItem.cmdNr)
                        {
                            case TypeCmdNr.Cmd_QueryControlGearPresent:
                                controlGear.Reply = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryLampFailure:
                                lampFailure.Reply = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryLampPowerOn:
                                lampPowerOn.Reply = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryLimitError:
                                limitError.Reply = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryResetState:
                                resetState.Reply = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryMissingShortAddress:
                                missingShortAddress.Reply = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryPowerFailure:
                                powerFailure.Reply = daliItem.reply;
                                break;
                            case TypeCmdNr.Cmd_QueryPowerOnLevel:
                                levelPowerOn.ClearSetReplay(daliItem.ReplyType, daliItem.reply);
                                break;
                        }
                    }
                    // Runs for every reply item, answered or not. Command items never reach this
                    // line.
                    lastCommand = daliItem;
                    break;
            }
        }

        private void CmdReset()
        {
        }
    }
}
