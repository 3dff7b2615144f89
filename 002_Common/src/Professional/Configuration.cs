/*
 * Holds one project's lighting configuration in memory and keeps it consistent. The configuration
 * is made of rooms, groups, scenes, actions, action mappings (functions) and bus units. The load
 * path clears the lists, reads the root element, then runs DataCheckNew, DataCheck and Check(4) in
 * that order, so rooms and relays are rebuilt from the mappings. CalcDaliResource must run before
 * the resource managers' groups and scenes are used, because it resets and refills the unit fields
 * and resource tallies that they read. The send methods build command lists and pass them to
 * Global.data.SendDaliCmdLst. CouplerSet4Identify stores unit state that CouplerSetAfterIdentify
 * later reads back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Common;
using DaliCommunication;
using RenteLor;
using System.IO;
using Bralatix;

namespace Professional
{
    /// <summary>
    /// Owns all project lists and is the single place that resolves names and ids to objects. Most
    /// lookups compare case-insensitively, so two items whose names differ only in case are treated
    /// as the same name.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// Callback used while units are written to XML; it receives the configuration and the unit
        /// list so a caller can add units to the output.
        /// </summary>
        public delegate void Expander(Configuration cfg, List<unit> ul);
        /// <summary>
        /// Predicate handed on to the unit container's XML writer to choose which units are
        /// written.
        /// </summary>
        public delegate bool Filter(unit u);

        /// <summary>
        /// Selects the configuration flavour; it is stored by Clear and passed on to every XML read
        /// and write call.
        /// </summary>
        public enum ConfigType
        {
            Professional,
            Syrovio,
            CommonTool
        }

        private Configuration.ConfigType cfgType;
        public Configuration.ConfigType CfgType
        {
            get { return cfgType; }
            set { cfgType = value; }
        }

        /// <summary>
        /// Per-port resource tallies plus the group and scene managers; CalcDaliResource resets and
        /// rebuilds it.
        /// </summary>
        private DaliResource daliRes = new DaliResource();
        private List<oldUnitInRoom> oldUirList = new List<oldUnitInRoom>();
        private List<actionMapping> amList = new List<actionMapping>();
        private List<sceneInRoom> sirList = new List<sceneInRoom>();
        private List<action> actionList = new List<action>();
        private List<room> roomList = new List<room>();
        public List<Group> groupList = new List<Group>();
        public UnitContainer unitList = new UnitContainer();

        /// <summary>
        /// These three check flags are static, so every Configuration instance shares them; the
        /// instance properties below read and write the same values.
        /// </summary>
        public static bool checkLampFailure = true;
        public static bool checkBallastLevel = true;
        public static bool checkBallastLevelContinous = true;

        /// <summary>
        /// Runs in two passes. The first adds every coupler of each mapping, and every ballast of
        /// the mapping's groups, to the mapping's room at position 0,0 with size 0.05 by 0.05. The
        /// second removes any room unit that no mapping of that room uses. Returns true if either
        /// pass changed a room.
        /// </summary>
        public bool DataCheck()
        {
            bool hasChanged = false;
            room r = null;
            Group g = null;
            unit u;
            foreach (actionMapping am in this.AmList)
            {

                // A mapping whose room name does not resolve is skipped entirely, so its units are
                // not placed anywhere.
                r = this.RoomGet(am.room);
                if (r != null)
                {
                    foreach (unitInRoomCoupler item in am.Couplers)
                        if (item.coupler != null)
                            hasChanged |= this.UnitAdd2Room(item.coupler, r, 0.0f, 0.0f, 0.05f, 0.05f);

                    foreach (unitInRoomGroup item in am.Groups)
                    {
                        g = this.GroupGet(item.name);
                        if (g != null)
                            foreach (string ballastName in g.ballasts)
                            {
                                u = this.UnitGet(ballastName);
                                if (u != null)
                                    hasChanged |= this.UnitAdd2Room(u, r, 0.0f, 0.0f, 0.05f, 0.05f);
                            }
                    }
                }
            }

            // Second pass: drops room entries that no mapping of the same room uses any more.
            unit cou;
            {
                bool used = false;
                foreach (room item in this.RoomList)
                {
                    // Walks backwards so that RemoveAt does not shift entries that are still to be
                    // visited.
                    for (int idx = item.Units.Count - 1; idx >= 0; idx--)
                    {
                        used = false;
                        cou = this.UnitGet(item.Units[idx].unit);
                        // Room entries whose name no longer resolves to a unit are left in place,
                        // because only resolved units are tested.
                        if (cou != null)
                        {
                            foreach (actionMapping am in this.AmList)
                                if (am.room == item.name)
                                {
                                    // A unit counts as used if any one mapping of this room
                                    // reports it; the first hit ends the search.
                                    used = am.isUnitUsed(this, cou);
                                    if (used)
                                        break;
                                }

                            if (!used)
                            {
                                item.Units.RemoveAt(idx);
                                hasChanged = true;
                            }
                        }
                    }
                }
                return hasChanged;
            }
        }

        /// <summary>
        /// Validates the mappings and throws AlnoRa at the first real problem. In
        /// CommonTool mode it first makes sure the default room exists and puts every group and
        /// coupler of every mapping into it.
        /// </summary>
        public void DataCheckNew(Configuration.ConfigType parConfigType)
        {
            List<SyrovioProjectError> errors = new List<SyrovioProjectError>();
            List<unit> myCouplers = new List<unit>();
            room r = null;
            Group g = null;

            if (parConfigType == Configuration.ConfigType.CommonTool)
            {
                // The same constant is used as both the room id and its name when the room is
                // created.
                r = this.RoomGetById(Common.Const.Obvilin_DefaultRoom_Id);
                if (r == null)
                {
                    this.RoomAdd(Common.Const.Obvilin_DefaultRoom_Id, Common.Const.Obvilin_DefaultRoom_Id, room.roomState.None);
                    r = this.RoomGetById(Common.Const.Obvilin_DefaultRoom_Id);
                }

                if (r != null)
                {
                    foreach (actionMapping am in this.AmList)
                    {
                        foreach (unitInRoomGroup item in am.Groups)
                        {
                            g = this.GroupGet(item.name);
                            if (g != null)
                            {
                                // In CommonTool mode the default room lists groups by group name,
                                // not their individual ballasts.
                                r.UnitAdd(g.name);
                            }
                        }
                        foreach (unitInRoomCoupler item in am.Couplers)
                        {
                            if (item.coupler == null)
                                continue;
                            r.UnitAdd(item.coupler.name);

                            // An enabled coupler that sends events may belong to only one mapping.
                            // Seeing it a second time throws, naming the coupler's id.
                            if (item.coupler.state == unit.unitState.Enabled && item.coupler.isSendingEvents())
                            {
                                if (!myCouplers.Contains(item.coupler))
                                    myCouplers.Add(item.coupler);
                                else
                                    throw new AlnoRa(Resource.GetString("CouplerOnlyOneFunction"), item.coupler.id, "CouplerOnlyOneFunction");
                            }
                        }
                    }
                }

                this.AddObvilinLampFailureHandling();
            }
            // Runs for every configuration type. A mapping whose errors are all of the ignore type
            // passes, and the first other error is thrown with its text.
            foreach (actionMapping am in this.AmList)
            {
                // The error list is reused, so it is cleared before each mapping's check.
                errors.Clear();
                if (!am.isValid(errors, this))
                {
                    foreach (SyrovioProjectError err in errors)
                    {
                        if (err.Error != SolrodorProjectError.NoError)
                        {
                            throw new AlnoRa(err.Txt, err.Txt, "Error");
                        }
                    }
                }
            }
        }

        public void AddObvilinLampFailureHandling()
        {
        }

        public bool CheckLampFailure
        {
            get { return checkLampFailure; }
            set { checkLampFailure = value; }
        }

        public bool CheckBallastLevel
        {
            get { return checkBallastLevel; }
            set { checkBallastLevel = value; }
        }

        public bool CheckBallastLevelContinous
        {
            get { return checkBallastLevelContinous; }
            set { checkBallastLevelContinous = value; }
        }

        public DaliResource DaliRes { get { return daliRes; } }
        public List<oldUnitInRoom> OldUirList { get { return oldUirList; } }
        public List<actionMapping> AmList { get { return amList; } }
        public List<sceneInRoom> SirList { get { return sirList; } }
        public List<action> ActionList { get { return actionList; } }
        public List<room> RoomList { get { return this.roomList; } }
        public List<Group> GroupList { get { return this.groupList; } }
        public UnitContainer UnitList { get { return unitList; } set { unitList = value; } }

        /// <summary>
        /// Case-insensitive lookup by action name; returns null when there is no match.
        /// </summary>
        public action ActionGet(string name)
        {
            action ret = null;
            int idx = this.ActionIndexGet(name);
            if (idx != -1)
                ret = this.actionList[idx];

            return ret;
        }

        /// <summary>
        /// Returns the index of the first action whose name matches case-insensitively, or -1.
        /// </summary>
        public int ActionIndexGet(string name)
        {
            int ret = -1;
            for (int idx = 0; idx < this.actionList.Count; idx++)
            {
                if (string.Compare(actionList[idx].Name, name, true) == 0)
                {
                    ret = idx;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Finds the action's index in this configuration's list and removes that index from
        /// parConfig's list. When deleteFromActionMappping is set, every mapping first loses its
        /// reference to the action.
        /// </summary>
        public void ActionRemove(Configuration parConfig, string parAction, bool deleteFromActionMappping)
        {
            int idx = this.ActionIndexGet(parAction);

            if (idx != -1)
            {
                if (deleteFromActionMappping)
                    this.ActionRemoveFromActionMapping(parAction);

                parConfig.ActionList.RemoveAt(idx);
            }
        }

        /// <summary>
        /// Drops at most one reference per mapping, the index that ActionNameIndexGet reports.
        /// </summary>
        public void ActionRemoveFromActionMapping(string parAction)
        {
            int index;
            foreach (actionMapping am in this.amList)
            {
                index = am.ActionNameIndexGet(parAction);
                if (index != -1)
                    am.Actions.RemoveAt(index);
            }
        }

        public actionMapping ActionMappingGet(string parName)
        {
            actionMapping ret = null;
            foreach (actionMapping item in this.amList)
            {
                if (string.Compare(item.name, parName, true) == 0)
                {
                    ret = item;
                    break;
                }
            }
            return ret;
        }

        public actionMapping ActionMappingGetById(string parId)
        {
            actionMapping ret = null;
            foreach (actionMapping item in this.amList)
            {
                if (string.Compare(item.id, parId, true) == 0)
                {
                    ret = item;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the first mapping of the given room that contains a coupler with the given name.
        /// Both names are compared case-insensitively. Coupler entries without a unit are skipped.
        /// </summary>
        public actionMapping ActionMappingGet(string parRoom, string parCoupler)
        {
            actionMapping ret = null;
            foreach (actionMapping item in this.amList)
            {
                if (string.Compare(item.room, parRoom, true) == 0)
                {
                    foreach (unitInRoomCoupler coupler in item.Couplers)
                        if (coupler.coupler != null && string.Compare(coupler.coupler.name, parCoupler, true) == 0)
                        {
                            ret = item;
                            break;
                        }

                    // The inner break only leaves the coupler loop, so this second check is needed
                    // to stop at the first matching mapping.
                    if (ret != null)
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Counts the mappings that contain the coupler name, using an exact, case-sensitive match.
        /// The break counts each mapping only once. Counting stops as soon as two are found, and
        /// the method returns true only for two or more.
        /// </summary>
        public bool isCouplerInSeveralActionMappings(string parCouplerName)
        {
            int count = 0;
            foreach (actionMapping item in this.amList)
            {
                foreach (unitInRoomCoupler coupler in item.Couplers)
                {
                    if (coupler.coupler != null && coupler.coupler.name == parCouplerName)
                    {
                        count++;
                        break;
                    }
                }
                if (count > 1)
                    break;
            }
            return count > 1;
        }

        /// <summary>
        /// Like ActionMappingGet(room, coupler), but returns the coupler entry itself so its
        /// per-mapping settings can be changed.
        /// </summary>
        public unitInRoomCoupler ActionMappingCouplerGet(string parRoom, string parCoupler)
        {
            unitInRoomCoupler ret = null;
            foreach (actionMapping item in this.amList)
            {
                if (string.Compare(item.room, parRoom, true) == 0)
                {
                    foreach (unitInRoomCoupler coupler in item.Couplers)
                    {
                        if (coupler.coupler != null && string.Compare(coupler.coupler.name, parCoupler, true) == 0)
                        {
                            ret = coupler;
                            break;
                        }
                    }
                    if (ret != null)
                        break;
                }
            }
            return ret;
        }

        public int ActionMappingIndexGet(string parName)
        {
            int ret = -1;
            for (int i = 0; i < this.amList.Count; i++)
            {
                if (string.Compare(this.amList[i].name, parName, true) == 0)
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Empties the actions, mappings, groups, rooms, scenes and units and sets the new type.
        /// The old-unit list and the resource tallies are not touched here. CalcDaliResource resets
        /// the tallies.
        /// </summary>
        public void Clear(Configuration.ConfigType parCfgType)
        {
            this.cfgType = parCfgType;
            this.actionList.Clear();
            this.amList.Clear();
            this.groupList.Clear();
            this.roomList.Clear();
            this.sirList.Clear();
            this.unitList.Clear();
        }

        /// <summary>
        /// Passes the relay count to the unit container. Loading calls this with 4 so relays are
        /// renumbered.
        /// </summary>
        public void Check(int parRelays)
        {
            unitList.CheckRelayList(parRelays);
        }

        /// <summary>
        /// Rebuilds all derived bus resources from scratch. First it clears each unit's group,
        /// regulation and event links and counts enabled units per port as couplers or lamps,
        /// together with their current. Then, for each used mapping, it gathers enabled couplers,
        /// ballasts, PIR use and regulation settings into a ballast list. It registers that list
        /// with the resource, assigns a bus group, collects valid events and scenes, and sets the
        /// event masks of button couplers. Finally it lets the group and scene managers calculate.
        /// </summary>
        public void CalcDaliResource(DaliUnit_Base daliUnit)
        {
            int cnt;
            int tempInt = 0;
            List<SyrovioProjectError> err = new List<SyrovioProjectError>();
            List<unit> usedCouplers = new List<unit>();
            professionalRegulation refSet = null;
            bool usePir = false;
            usedballasts usedBallast = null;
            usedballasts usedBallast1 = null;
            action action = null;
            Group myGroup = null;
            List<CouplerEvent> myUsedEvents = null;
            bool dummy = false;

            daliRes.Reset();

            foreach (unit u in this.UnitList.Units)
            {
                u.group = 0;
                u.RegulatedBy.Clear();
                u.LongTimeRunningBy.Clear();
                u.ub = null;
                u.UsedOelEventLists.Clear();
                u.validEventsMask = 0;
                u.RegulationFct.Clear();
                // Only units that are enabled for the given bus unit count towards the per-port
                // totals. The counts are indexed by u.Port.
                if (u.GetState(daliUnit) == unit.unitState.Enabled)
                {
                    if (u.isCoupler())
                    {
                        daliRes.lstRes[u.Port].AddValue(1, daliResourceState.ValueType.Coupler);
                    }
                    else
                    {
                        daliRes.lstRes[u.Port].AddValue(1, daliResourceState.ValueType.Lamp);
                    }
                    daliRes.lstRes[u.Port].AddValue(u.current, daliResourceState.ValueType.Current);
                }
            }

            foreach (actionMapping am in this.AmList)
            {
                usedBallast = new usedballasts();
                refSet = null;
                usePir = false;
                usedCouplers.Clear();

                // Mappings that report themselves unused contribute nothing, not even an empty
                // ballast list.
                if (am.isUsed(this))
                {
                    // Events abhängig von der Funktion ermitteln
                    myUsedEvents = am.GetUsedEvents(this);

                    // Regulation settings are taken from the mapping if at least one of its used
                    // events triggers a regulated action. Otherwise refSet stays null and no
                    // RegulatedBy links are made.
                    foreach (unitInRoomAction item in am.Actions)
                        if (myUsedEvents.Contains(item.coupEvent))
                        {
                            action = this.ActionGet(item.actionName);
                            if (action != null && action.isRegulated(item.coupEvent))
                                refSet = am.RegulationSettings;
                        }

                    foreach (unitInRoomCoupler item in am.Couplers)
                    {
                        if (item.coupler != null && item.coupler.GetState(daliUnit) == unit.unitState.Enabled)
                            usedCouplers.Add(item.coupler);
                    }

                    usePir = am.isPirUsed(this);

                    // Ballasts are gathered only when the mapping has at least one enabled
                    // coupler, so a mapping with no live coupler gets an empty ballast list.
                    if (usedCouplers.Count != 0)
                        foreach (unitInRoomGroup g in am.Groups)
                        {
                            myGroup = this.GroupGet(g.name);
                            if (myGroup != null)
                                foreach (string uName in myGroup.Ballasts)
                                {
                                    usedBallast.AddBallast(this.UnitGet(uName), daliUnit);
                                }
                        }

                    usedBallast.pir = usePir;
                    usedBallast.regSettings = refSet;
                    // The resource returns the ballast list it keeps for this set, and this may be
                    // null. All later linking uses that returned list rather than the local one.
                    usedBallast1 = this.daliRes.addUsedBallastList(usedBallast);

                    if (usedBallast1 != null)
                    {
                        // Every ballast of the list on every port is visited, so each enabled
                        // coupler of the mapping points at the shared list. With regulation, each
                        // ballast records each coupler once as a regulator.
                        for (cnt = 0; cnt < Const.Port_Amount; cnt++)
                            foreach (unit ub in usedBallast1.GetUsedBallastsPort(cnt).UsedBallastsList)
                            {
                                int port = ub.Port;
                                int adr = ub.Address;
                                foreach (unit cou in usedCouplers)
                                {
                                    cou.ub = usedBallast1;

                                    if (refSet != null)
                                        if (!ub.RegulatedBy.Contains(cou))
                                            ub.RegulatedBy.Add(cou);
                                }
                            }

                        // The group manager assigns the bus group for this ballast list. The final
                        // Calculate call further down completes the assignment.
                        usedBallast1.DaliGroup = daliRes.GroupManager.AddGroup(usedBallast1);
                    }

                    // ValidEvents is rebuilt from scratch. An event is added only when its action
                    // validates as Valid for that event and a description for it exists.
                    am.ValidEvents.Clear();
                    foreach (unitInRoomAction item in am.Actions)
                    {
                        if (myUsedEvents.Contains(item.coupEvent))
                        {
                            action = this.ActionGet(item.actionName);
                            if (action != null && action.isValid(err, item.coupEvent, ref dummy, this, am) == action.ActionState.Valid)
                            {
                                descriptionEvent evt = Global.data.Descr.GetEvent(item.coupEvent);
                                if (evt != null)
                                    am.ValidEvents.Add(evt);

                                for (tempInt = 0; tempInt < action.items.Count; tempInt++)
                                {
                                    // Each action item's scene slot is reset before it may be
                                    // assigned again, so stale scene numbers from an earlier run
                                    // do not remain.
                                    action.items[tempInt].ResetDaliScene();
                                    // Because && binds tighter than ||, a StoreScene item gets a
                                    // scene even when it is not switched on, while GotoScene items
                                    // need isOn.
                                    if (action.items[tempInt].isOn() && action.items[tempInt].ItemActionType == action.ActionId.GotoScene
                                        || action.items[tempInt].ItemAction == action.ActionId.StoreScene)
                                    {
                                        if (action.items[tempInt].Scene != null)
                                            action.items[tempInt].daliScene = daliRes.SceneManager.AddScene(usedBallast1, action.items[tempInt].Scene.id);
                                    }
                                }
                            }
                        }
                    }

                    // Couplers die Platz für mehr als ein Event haben, bekommen die passenden Infos (Maske zum feststellen welche Events möglich sind)
                    foreach (unitInRoomCoupler cou in am.Couplers)
                        if (cou.coupler != null && cou.coupler.GetState(daliUnit) == unit.unitState.Enabled && cou.coupler.isButton())
                            foreach (descriptionEvent evt in am.ValidEvents)
                            {
                                // OR-ing the feature masks of all valid events gives each enabled
                                // button coupler the combined set of events it can offer.
                                cou.coupler.validEventsMask |= evt.featureMask;
                            }
                }
            }
            this.daliRes.GroupManager.Calculate(this);
            this.daliRes.SceneManager.Calculate(this);
        }

        /// <summary>
        /// Adds an error when the scene manager holds more than 16 ballast scene lists; 16 is
        /// allowed and 17 is not.
        /// </summary>
        public void CheckDaliResourceError(List<SyrovioProjectError> resourceErrorList)
        {
            SyrovioProjectError entry = null;
            if (this.daliRes.SceneManager.usedBallastsSceneList.Count > 16)
            {
                entry = new SyrovioProjectError();
                entry.Set(SolrodorProjectError.ConfigurationError, "", Resource.GetString("TooManyScenes"));
                resourceErrorList.Add(entry);
            }
        }

        /// <summary>
        /// Sends the text only when both the bus unit and its adapter exist; otherwise nothing
        /// happens.
        /// </summary>
        public void SendProfessionalCmd(DaliUnit_Base connectedUnit, string parCmd)
        {
            if (connectedUnit != null && connectedUnit.adapter != null)
                connectedUnit.adapter.SendTextMessage(parCmd);
        }

        /// <summary>
        /// Starts the sequence through a new OelData object on the unit's adapter. Any exception is
        /// swallowed, so callers get no failure signal.
        /// </summary>
        public void ProfessionalEnable(DaliUnit_Base connectedUnit)
        {
            try
            {
                OelData oelData = new OelData();
                // The answer is waited for: left outstanding, it would reach the callback of the
                // next configuration command (the stop of a download) as that command's answer.
                System.Threading.ManualResetEvent started = new System.Threading.ManualResetEvent(false);
                if (oelData != null && connectedUnit != null && connectedUnit.adapter != null
                    && oelData.ReadAndStart(connectedUnit.adapter, delegate { started.Set(); }))
                    started.WaitOne(1000);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stops the sequence through a new OelData object; like ProfessionalEnable, it ignores
        /// every exception.
        /// </summary>
        public void ProfessionalDisable(DaliUnit_Base connectedUnit)
        {
            try
            {
                OelData oelData = new OelData();
                if (oelData != null && connectedUnit != null && connectedUnit.adapter != null)
                    oelData.Stop(connectedUnit.adapter, null);
            }
            catch
            {
            }
        }

        // -------------------------------------------------------
        public string NameCreate(DataType parType, string parPreFix)
        {
            string what = "";
            what = NameCreate(parType, -1, "", parPreFix, true, null);

            return what;
        }

        /// <summary>
        /// Fills parFormat with a two-digit counter starting at 01, for example "Scene {0}" gives
        /// "Scene 01", then "Scene 02". It stops at the first result that NameCheck accepts and
        /// that parNameLst does not already contain. If parFormat is null it returns an empty
        /// string. parType and parCheck are not used here.
        /// </summary>
        public string NameCreate(DataType parType, string parFormat, bool parCheck, List<string> parNameLst)
        {
            string what = "";
            int index = 1;
            bool valid = false;

            if (parFormat != null)
            {
                while (!valid)
                {
                    // NameCheck may trim the candidate in place, so the trimmed form is the one
                    // compared and returned.
                    what = string.Format(parFormat, index.ToString("00"));
                    valid = NameCheck(ref what).Length == 0;
                    if (valid && parNameLst != null)
                    {
                        foreach (string item in parNameLst)
                        {
                            if (string.Compare(item, what, true) == 0)
                            {
                                valid = false;
                                break;
                            }
                        }
                    }
                    index++;
                }
            }

            return what;
        }

        /// <summary>
        /// Builds the name as prefix, then the type label, then a space, then the counter formatted
        /// with parFormat. For unit types the label is the unit type name, followed by the port
        /// name when parInt1 is a valid port. With parCheck false the first candidate (counter 1)
        /// is returned unchecked. Otherwise the counter rises until the name passes NameCheck and
        /// is not in parNameLst, compared case-insensitively.
        /// </summary>
        public string NameCreate(DataType parType, int parInt1, string parFormat, string parPreFix, bool parCheck, List<string> parNameLst)
        {
            string what = "";
            string typeString = "";
            bool valid = false;
            int index = 1;
            switch (parType)
            {
                case DataType.Copy: typeString += Resource.GetString("Copy"); break;
                case DataType.ActionMapping: typeString += Resource.GetString("Function"); break;
                case DataType.Action: typeString += Resource.GetString("Action"); break;
                case DataType.Room: typeString += Resource.GetString("Room"); break;
                case DataType.Group: typeString += Resource.GetString("Group"); break;
                case DataType.Scene: typeString += Resource.GetString("Scene"); break;
                default:
                    if (unit.isUnit(parType))
                    {
                        typeString += unit.UnitTypeName(parType);
                        if (parInt1 != Const.Port_Invalid)
                            typeString += " " + unit.PortName(parInt1);
                    }
                    break;
            }
            // Types with no label fall back to the "Unknown" resource text, so a name is always
            // produced.
            if (typeString.Length == 0)//Neccesary if DataType Rooms will not be set!
                typeString = Resource.GetString("Unknown");
            if (parCheck == false)
            {
                what = parPreFix;
                what += typeString;
                what += " " + index.ToString(parFormat);
            }
            else
            {
                valid = false;
                while (!valid)
                {
                    what = parPreFix;
                    what += typeString;
                    what += " " + index.ToString(parFormat);
                    valid = NameCheck(ref what).Length == 0;
                    if (valid && parNameLst != null)
                    {
                        foreach (string item in parNameLst)
                        {
                            if (string.Compare(item, what, true) == 0)
                            {
                                valid = false;
                                break;
                            }
                        }
                    }
                    index++;
                }
            }
            return what;
        }

        /// <summary>
        /// Creates a room and returns its final name. An empty id keeps the id the room object
        /// already has, and an empty name is generated.
        /// </summary>
        public string RoomAdd(string parRoom, string parRoomId, room.roomState parRoomState)
        {
            room r = new room();
            if (parRoomId.Length != 0)
                r.id = parRoomId;

            if (parRoom == "")
                r.name = NameCreate(DataType.Room, "");
            else
                r.name = parRoom;

            r.flag = parRoomState;

            switch (parRoomState)
            {
                // The AllRooms and SystemEvents rooms are inserted at index 0, so they come before
                // ordinary rooms, which are appended.
                case room.roomState.AllRooms: //just one
                    this.RoomList.Insert(0, r);
                    break;
                case room.roomState.SystemEvents: //just one
                    this.RoomList.Insert(0, r);
                    break;

                default:
                    this.RoomList.Add(r);
                    break;
            }
            return r.name;
        }

        /// <summary>
        /// Trims the name in place and returns an empty string when it is free, otherwise a
        /// message. Every check runs, so when several clash the last one (scenes) gives the
        /// message. Scene names are compared case-sensitively, while the other lists compare
        /// case-insensitively.
        /// </summary>
        public string NameCheck(ref string parName)
        {
            string ret = "";
            parName = parName.Trim();
            if (parName == "")
                ret = "Invalid name";
            if (this.RoomIndexGet(parName) != -1)
                ret = "Name already exists (Rooms)";
            if (this.ActionIndexGet(parName) != -1)
                ret = "Name already exists (Actions)";
            if (this.ActionMappingIndexGet(parName) != -1)
                ret = "Name already exists (ActionMapping)";
            if (this.UnitIndexGet(parName) != -1)
                ret = "Name already exists (Units)";
            if (this.GroupIndexGet(parName) != -1)
                ret = "Name already exists (Groups)";
            if (this.SceneGetByName(parName) != null)
                ret = "Name already exists (Scene)";

            return ret;
        }

        public Group GroupGet(string name)
        {
            Group ret = null;
            foreach (Group item in this.groupList)
            {
                if (string.Compare(item.name, name, true) == 0)
                {
                    ret = item;
                    break;
                }
            }
            return ret;
        }

        public Group GroupGetById(string id)
        {
            Group ret = null;
            foreach (Group item in this.groupList)
            {
                if (string.Compare(item.id, id, true) == 0)
                {
                    ret = item;
                    break;
                }
            }
            return ret;
        }

        public int GroupIndexGet(string name)
        {
            int ret = -1;
            for (int i = 0; i < this.groupList.Count; i++)
            {
                if (string.Compare(this.groupList[i].name, name, true) == 0)
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// A group whose flag includes AllBallasts is inserted at the front; every other group is
        /// appended. parAdd2End has no effect on the order.
        /// </summary>
        public void GroupAdd2Room(Group parGrp, bool parAdd2End)
        {
            if ((parGrp.flag & Modes.AllBallasts) == Modes.AllBallasts) //just one, sorted at top
                this.groupList.Insert(0, parGrp);
            else
                this.groupList.Add(parGrp);
        }

        public room RoomGet(string parName)
        {
            room ret = null;
            int index = RoomIndexGet(parName);
            if (index != -1)
                ret = this.RoomList[index];
            return ret;
        }

        public room RoomGetById(string parId)
        {
            room ret = null;
            int index = this.RoomIndexGetById(parId);
            if (index != -1)
                ret = this.RoomList[index];
            return ret;
        }

        public int RoomIndexGet(string parRoom)
        {
            int ret = -1;
            for (int i = 0; i < this.roomList.Count; i++)
            {
                if (string.Compare(this.roomList[i].name, parRoom, true) == 0)
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Unlike the name lookups, room ids are compared with an exact, case-sensitive match.
        /// </summary>
        public int RoomIndexGetById(string parId)
        {
            int ret = -1;
            for (int i = 0; i < this.roomList.Count; i++)
            {
                if (this.roomList[i].id == parId)
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Removes the mapping at parIndex after taking its actions out of parConfig's action list.
        /// Other mappings are not cleaned of these actions. It then prunes the room's unit list. An
        /// out-of-range index leaves everything unchanged, because rName stays empty.
        /// </summary>
        public bool ActionMappingRemove(Configuration parConfig, int parIndex)
        {
            bool done = false;
            string rName = "";

            if (parIndex >= 0 && parIndex < this.amList.Count)
            {
                foreach (unitInRoomAction uast in this.amList[parIndex].Actions)
                {
                    this.ActionRemove(parConfig, uast.actionName, false);
                }

                rName = this.amList[parIndex].room;
                this.amList.RemoveAt(parIndex);
                done = true;
            }

            if (rName.Length != 0)
            {
                this.CleanUpRoomUnit(rName);
            }
            return done;
        }

        /// <summary>
        /// Iterates backwards because ActionMappingRemove deletes the current index.
        /// </summary>
        public void RoomRemoveFromActionMapping(Configuration parConfig, string parRoom)
        {
            for (int i = this.AmList.Count - 1; i >= 0; i--)
            {
                if (string.Compare(this.AmList[i].room, parRoom, true) == 0)
                    this.ActionMappingRemove(parConfig, i);
            }
        }

        /// <summary>
        /// Keeps only the room units that are still needed. These are the ballasts of groups whose
        /// room matches exactly, plus the couplers of mappings in that room. Every other unit entry
        /// in the room is removed. An unknown room name does nothing.
        /// </summary>
        public void CleanUpRoomUnit(string parRoom)
        {
            List<string> unitList = new List<string>();
            room r = null;

            r = this.RoomGet(parRoom);
            if (r != null)
            {
                foreach (Group item in this.groupList)
                    if (item.room == parRoom)
                        foreach (string uName in item.Ballasts)
                        {
                            if (!unitList.Contains(uName))
                                unitList.Add(uName);
                        }

                foreach (actionMapping item in this.amList)
                    if (item.room == parRoom)
                    {
                        foreach (unitInRoomCoupler coup in item.Couplers)
                            if (coup.coupler != null && !unitList.Contains(coup.coupler.name))
                                unitList.Add(coup.coupler.name);
                    }

                int idx;
                // Walks backwards so that RemoveAt does not skip the entry after each removed one.
                for (idx = r.Units.Count - 1; idx >= 0; idx--)
                    if (!unitList.Contains(r.Units[idx].unit))
                        r.Units.RemoveAt(idx);
            }
        }

        /// <summary>
        /// Deletes every group belonging to the room. The room name is compared case-insensitively,
        /// and the loop runs backwards for safe removal.
        /// </summary>
        public void RoomRemoveFromRoomGroups(string parRoom)
        {
            for (int i = this.groupList.Count - 1; i >= 0; i--)
                if (string.Compare(this.groupList[i].room, parRoom, true) == 0)
                    this.groupList.RemoveAt(i);
        }

        public sceneInRoom SceneGetById(string parId)
        {
            sceneInRoom ret = null;
            foreach (sceneInRoom item in this.sirList)
            {
                if (item.id == parId)
                {
                    ret = item;
                    break;
                }
            }
            return ret;
        }

        public string SceneNameGet(string parId)
        {
            string ret = "";
            sceneInRoom sir = this.SceneGetById(parId);
            if (sir != null)
                ret = sir.name;
            return ret;
        }

        public sceneInRoom SceneGetByName(string parName)
        {
            sceneInRoom ret = null;
            foreach (sceneInRoom item in this.sirList)
            {
                if (item.name == parName)
                {
                    ret = item;
                    break;
                }
            }
            return ret;
        }

        public int SceneIndexGet(string name)
        {
            int ret = -1;
            for (int i = 0; i < this.sirList.Count; i++)
            {
                if (this.sirList[i].name == name)
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Removes the unit's level from every scene of the room. Room and unit names are matched
        /// exactly.
        /// </summary>
        public void UnitRemoveFromScene(string parRoom, string parUnit)
        {
            foreach (sceneInRoom sir in this.sirList)
            {
                if (sir.room == parRoom && sir.levels.ContainsKey(parUnit))
                    sir.levels.Remove(parUnit);
            }
        }

        /// <summary>
        /// Removes every scene with the id, duplicates included, and then clears that scene from
        /// all action items so that no item still points at it. Returns true if at least one scene
        /// was removed.
        /// </summary>
        public bool SceneRemoveById(string parSceneId)
        {
            int idx;
            bool ret = false;

            for (idx = this.sirList.Count - 1; idx >= 0; idx--)
            {
                if (string.Compare(this.sirList[idx].id, parSceneId, true) == 0)
                {
                    this.sirList.RemoveAt(idx);
                    ret = true;
                }
            }

            foreach (action a in this.actionList)
                foreach (actionItem aim in a.items)
                    if (aim.Scene != null)
                        if (string.Compare(aim.Scene.id, parSceneId, true) == 0)
                        {
                            aim.Scene = null;
                        }

            return ret;
        }

        /// <summary>
        /// Copies the levels and room of a scene into a new scene with a generated name. The
        /// returned id is the one the new object was created with. Returns an empty string when the
        /// source id is unknown.
        /// </summary>
        public string SceneCopyById(string parSceneId)
        {
            string ret = "";
            sceneInRoom oldSir = this.SceneGetById(parSceneId);

            if (oldSir != null)
            {
                sceneInRoom newSir = new sceneInRoom();

                ret = newSir.id;
                newSir.name = this.NameCreate(DataType.Scene, "");
                newSir.room = oldSir.room;

                foreach (System.Collections.Generic.KeyValuePair<string, double> item in oldSir.levels)
                {
                    newSir.levels.Add(item.Key, item.Value);
                }

                this.sirList.Add(newSir);
            }
            return ret;
        }

        /// <summary>
        /// Adds the unit at level 100.0 to each scene of the room that lacks it. Units that are not
        /// ballasts, or that do not resolve, are ignored.
        /// </summary>
        public void UnitAdd2Scenes(string unit, string room)
        {
            unit u = this.UnitGet(unit);

            if (u != null && u.isBallast() == true)
            {
                foreach (sceneInRoom item in this.sirList)
                {
                    if (item.room == room)
                        if (!item.levels.ContainsKey(unit))
                            item.levels.Add(unit, 100.0);
                }
            }
        }

        public void UnitAdd2Group(string parGroup, string parUnit)
        {
            int index;
            index = this.GroupIndexGet(parGroup);
            if (index != -1)
                this.groupList[index].AddBallast(parUnit, true);
        }

        /// <summary>
        /// Places a unit in a room with the given position and size. Returns false when either
        /// argument is null or the room already holds a unit of that name, so a unit appears in a
        /// room at most once.
        /// </summary>
        public bool UnitAdd2Room(unit parUnit, room parRoom, float parPosX, float parPosY, float parWidth, float parHeigth)
        {
            bool done = false;
            roomUnit rmUnit = null;
            if (parRoom != null && parUnit != null && parRoom.UnitGet(parUnit.name) == null)
            {
                rmUnit = new roomUnit();
                rmUnit.unit = parUnit.name;
                rmUnit.pos.Y = parPosY;
                rmUnit.pos.X = parPosX;
                rmUnit.pos.Width = parWidth;
                rmUnit.pos.Height = parHeigth;
                parRoom.Units.Add(rmUnit);
                done = true;
            }
            return done;
        }

        public unit UnitGet(string parName)
        {
            unit ret = null;
            int index = this.UnitIndexGet(parName);
            if (index != -1)
                ret = this.unitList.Units[index];

            return ret;
        }

        public unit UnitGetById(string parId)
        {
            unit ret = null;
            foreach (unit item in this.unitList.Units)
            {
                if (string.Compare(item.id, parId, true) == 0)
                {
                    ret = item;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Finds a coupler by address, port and channel. Channel 0 is treated as channel 1, so a
        /// caller passing 0 matches units stored with channel 1.
        /// </summary>
        public unit CouplerGetByAddress(int parAddress, int parPort, int parChannel)
        {
            unit ret = null;
            int dummyChannel = (parChannel == 0) ? 1 : parChannel;

            foreach (unit item in this.unitList.Units)
            {
                if (item.Address == parAddress && item.Port == parPort && item.channel == dummyChannel)
                    if (item.isCoupler())
                    {
                        ret = item;
                        break;
                    }
            }
            return ret;
        }

        public int UnitIndexGet(string name)
        {
            int ret = -1;
            for (int i = 0; i < this.unitList.Units.Count; i++)
            {
                if (string.Compare(this.unitList.Units[i].name, name, true) == 0)
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Always sets parMode to displayValue. Looks up the coupler by id, then returns the unit
        /// with device index 0 that shares its serial and GTIN; a unit that already has index 0
        /// returns itself. Returns null when the id is unknown or no such sibling exists.
        /// </summary>
        public unit GetSwitchingCoupler(string parCouplerId, ref couplerLed.switchMode parMode)
        {
            unit ret = null;
            unit dif = null;

            parMode = couplerLed.switchMode.displayValue;

            ret = this.UnitGetById(parCouplerId);
            if (ret != null)
            {
                if (ret.deviceIndex == 0)
                    dif = ret;
                else
                {
                    foreach (unit item in this.unitList.Units)
                    {
                        if (item.isCoupler() && item.serial == ret.serial && item.GTIN == ret.GTIN && item.deviceIndex == 0)
                        {
                            dif = item;
                            break;
                        }
                    }
                }
            }
            return dif;
        }

        /// <summary>
        /// Finds the partner device on the same hardware: a brightness sensor maps to the PIR
        /// sensor and the reverse. Both units must share GTIN and serial (the serial
        /// case-insensitively) and have different device indexes. For any other type dt stays None,
        /// so only a unit typed None could match.
        /// </summary>
        private unit FindUnitSameSerial(unit parUnit)
        {
            unit u = null;
            DataType dt = DataType.None;

            switch (parUnit.type)
            {
                case DataType.BrightnessSensor:
                    dt = DataType.PirSensor;
                    break;
                case DataType.PirSensor:
                    dt = DataType.BrightnessSensor;
                    break;
            }

            foreach (unit item in this.unitList.Units)
            {
                if (parUnit.GTIN == item.GTIN && string.Compare(parUnit.serial, item.serial, true) == 0)
                    if (parUnit.deviceIndex != item.deviceIndex && item.type == dt)
                    {
                        u = item;
                        break;
                    }
            }
            return u;
        }

        /// <summary>
        /// Sends one direct level command to the ballast's address on its port. parLevel is cut to
        /// a byte, so only values 0 to 255 keep their meaning. Unknown ids send nothing.
        /// </summary>
        public void BallastLevelSet(string parId, int parLevel, DaliUnit_Base connectedUnit)
        {
            unit eb = this.UnitGetById(parId);
            if (eb != null)
            {
                List<daliCmdEntry> cmdLst = new List<daliCmdEntry>();
                cmdLst.Add(new daliCmdEntry((byte)(eb.Address), (byte)parLevel, (SendMode.DirectArcPowerCmd | SendMode.Send2Address), (byte)(eb.Port)));
                Global.data.SendDaliCmdLst(cmdLst, eb.Port, true, connectedUnit);
            }
        }

        /// <summary>
        /// Sends a single query to the ballast and reads the answer that the reply handler writes
        /// into valuePWM. The value is read right after the send, so it counts only if the handler
        /// marked it valid by then. Otherwise, and for unknown ids, the result is 0.
        /// </summary>
        public int BallastLevelGet(string parId, DaliUnit_Base connectedUnit)
        {
            int ret = 0;
            unit eb = this.UnitGetById(parId);
            ValidUInt16 valuePWM = new ValidUInt16();
            List<daliCmdEntry> cmdLst = new List<daliCmdEntry>();
            if (eb != null)
            {
                cmdLst.Add(new daliCmdEntry((byte)(eb.Address), (byte)(160), SendMode.Send2Address, (byte)(eb.Port), new DaliSequenceReplyEventHandler(Global.data.DlgValueSet), valuePWM));
                Global.data.SendDaliCmdLst(cmdLst, eb.Port, true, connectedUnit);
                if (valuePWM.Valid)
                    ret = valuePWM.Wert;
            }
            return ret;
        }

        /// <summary>
        /// Returns the unit that carries the LED. A PIR sensor returns itself, and a brightness
        /// sensor returns its PIR partner on the same device. Any other type or an unknown id gives
        /// null.
        /// </summary>
        public unit GetCouplerWithLed(string parId)
        {
            unit couplerT = this.UnitGetById(parId);

            unit couplerWithLed = null;
            if (couplerT != null)
                switch (couplerT.type)
                {
                    case DataType.PirSensor:
                        couplerWithLed = couplerT;
                        break;
                    case DataType.BrightnessSensor:
                        couplerWithLed = FindUnitSameSerial(couplerT);
                        break;
                }
            return couplerWithLed;
        }

        /// <summary>
        /// Sends two commands on the LED unit's port. The first carries the enable flag as 1 or 0
        /// with no address mode. The second is addressed to the unit and must follow it in the same
        /// list. Nothing is sent when no LED unit is found.
        /// </summary>
        public void CouplerLedSet(string parId, bool parEnable, DaliUnit_Base connectedUnit)
        {
            unit couplerWithLed = this.GetCouplerWithLed(parId);
            List<daliCmdEntry> cmdLst = new List<daliCmdEntry>();
            if (couplerWithLed != null)
            {
                cmdLst.Add(new daliCmdEntry((byte)0xA3, (byte)0xFF, (byte)(parEnable ? 0x01 : 0x00), SendMode.None, (byte)(couplerWithLed.Port)));
                cmdLst.Add(new daliCmdEntry((byte)(couplerWithLed.Address), (byte)0xC3, (byte)(0x00), SendMode.Send2Address, (byte)(couplerWithLed.Port)));
                Global.data.SendDaliCmdLst(cmdLst, couplerWithLed.Port, true, connectedUnit);
            }
        }

        /// <summary>
        /// Queries the LED unit and returns true for any non-zero reply. It returns false when no
        /// reply was marked valid or no LED unit exists.
        /// </summary>
        public bool CouplerLedGet(string parId, DaliUnit_Base connectedUnit)
        {
            bool ret = false;
            unit couplerWithLed = this.GetCouplerWithLed(parId);
            List<daliCmdEntry> cmdLst = new List<daliCmdEntry>();
            ValidUInt16 ledEnable = new ValidUInt16();
            if (couplerWithLed != null)
            {
                cmdLst.Add(new daliCmdEntry((byte)(couplerWithLed.Address), (byte)0xC4, (byte)0x00, SendMode.Send2Address, (byte)(couplerWithLed.Port), new DaliSequenceReplyEventHandler(Global.data.DlgValueSet), ledEnable));
                Global.data.SendDaliCmdLst(cmdLst, couplerWithLed.Port, true, connectedUnit);
                if (ledEnable.Valid)
                {
                    ret = (ledEnable.Wert == 0) ? false : true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Prepares a non-light-sensor coupler for identification in two send rounds. The first
        /// round reads the signal-enable state and, for buttons, the configuration id into the
        /// unit's temporary fields, after setting both to 0. The second round acts on those values.
        /// CouplerSetAfterIdentify later relies on them. Devices with a version of 1 or less use
        /// fixed values, and newer ones pass the unit's channel.
        /// </summary>
        public void CouplerSet4Identify(unit parUnit, DaliUnit_Base connectedUnit)
        {
            List<daliCmdEntry> cmdLst = new List<daliCmdEntry>();
            if (parUnit != null && parUnit.isCoupler() && !parUnit.isLightSensor())
            {
                // Both temporary values are preset to 0 before reading, so a missing reply is
                // treated as 0. That makes the follow-up commands below go ahead.
                parUnit.tmpConfigurationId.ValidWert = 0;
                parUnit.tmpSignalEnable.ValidWert = 0;

                if (parUnit.daliVersion <= 1)
                {
                    cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, 0xC0, (byte)0x93, SendMode.Send2Address, (byte)parUnit.Port, new DaliSequenceReplyEventHandler(Global.data.DlgValueSet), parUnit.tmpSignalEnable));
                    if (parUnit.isButton())
                    {
                        // The ValueAdd entries write into the same tmpConfigurationId, so both
                        // replies feed one value.
                        cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, 0xC6, (byte)0x00, SendMode.Send2Address | SendMode.ValueAdd, (byte)parUnit.Port, new DaliSequenceReplyEventHandler(Global.data.DlgValueSet), parUnit.tmpConfigurationId));
                        cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, (byte)0xC0, (byte)0x98, SendMode.Send2Address | SendMode.ValueAdd, (byte)parUnit.Port, new DaliSequenceReplyEventHandler(Global.data.DlgValueSet), parUnit.tmpConfigurationId));
                    }
                    // This send must complete before the checks below, because they branch on the
                    // values the replies just filled in.
                    Global.data.SendDaliCmdLst(cmdLst, parUnit.Port, true, connectedUnit);
                    cmdLst.Clear();
                    // The 16-bit value is sent as two bytes: low byte 0x0049 & 0xFF = 0x49, then
                    // high byte (0x0049 & 0xFF00) >> 8 = 0x00.
                    int cmd = 0x0049;
                    if (parUnit.tmpSignalEnable.Wert == 0)
                    {
                        // The same entry is added twice on purpose; each command is queued as a
                        // pair.
                        cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, 0xC0, (byte)0x27, SendMode.Send2Address, (byte)parUnit.Port, true));
                        cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, 0xC0, (byte)0x27, SendMode.Send2Address, (byte)parUnit.Port, true));
                    }
                    if (parUnit.isButton() && parUnit.tmpConfigurationId.Wert == 0)
                    {
                        cmdLst.Add(new daliCmdEntry((byte)0xA3, (byte)0xFF, (byte)(cmd & 0xFF), SendMode.None, (byte)parUnit.Port));
                        cmdLst.Add(new daliCmdEntry((byte)0xC3, (byte)0xFF, (byte)((cmd & 0xFF00) >> 8), SendMode.None, (byte)parUnit.Port));
                        cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, (byte)0xC5, (byte)0x00, SendMode.Send2Address, (byte)parUnit.Port, true));
                        cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, (byte)0xC5, (byte)0x00, SendMode.Send2Address, (byte)parUnit.Port, true));
                    }

                }
                else
                {
                    cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, (byte)0xCC, (byte)parUnit.channel, SendMode.Send2Address, (byte)parUnit.Port, new DaliSequenceReplyEventHandler(Global.data.DlgValueSet), parUnit.tmpSignalEnable));
                    if (parUnit.isButton())
                    {
                        cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, 0xC6, (byte)parUnit.channel, SendMode.Send2Address | SendMode.ValueAdd, (byte)parUnit.Port, new DaliSequenceReplyEventHandler(Global.data.DlgValueSet), parUnit.tmpConfigurationId));
                        cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, (byte)0xC0, (byte)0x98, SendMode.Send2Address | SendMode.ValueAdd, (byte)parUnit.Port, new DaliSequenceReplyEventHandler(Global.data.DlgValueSet), parUnit.tmpConfigurationId));
                    }

                    Global.data.SendDaliCmdLst(cmdLst, parUnit.Port, true, connectedUnit);
                    cmdLst.Clear();

                    int cmd = 0x0049;
                    if (parUnit.tmpSignalEnable.Wert == 0)
                    {
                        cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, (byte)0xD0, (byte)parUnit.channel, SendMode.Send2Address, (byte)parUnit.Port, true));
                        cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, (byte)0xD0, (byte)parUnit.channel, SendMode.Send2Address, (byte)parUnit.Port, true));
                    }
                    if (parUnit.isButton() && parUnit.tmpConfigurationId.Wert == 0)
                    {
                        cmdLst.Add(new daliCmdEntry((byte)0xA3, (byte)0xFF, (byte)(cmd & 0xFF), SendMode.None, (byte)parUnit.Port));
                        cmdLst.Add(new daliCmdEntry((byte)0xC3, (byte)0xFF, (byte)((cmd & 0xFF00) >> 8), SendMode.None, (byte)parUnit.Port));
                        cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, (byte)0xC5, (byte)parUnit.channel, SendMode.Send2Address, (byte)parUnit.Port, true));
                        cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, (byte)0xC5, (byte)parUnit.channel, SendMode.Send2Address, (byte)parUnit.Port, true));
                    }
                }
                // Sends whichever second-round commands were queued, for both device versions; an
                // empty list is still passed on.
                Global.data.SendDaliCmdLst(cmdLst, parUnit.Port, true, connectedUnit);
            }
        }

        /// <summary>
        /// Reverses CouplerSet4Identify by using the temporary values it stored, so it must run
        /// after that call on the same unit. The conditions match those of the setup. Because the
        /// button branch runs only when tmpConfigurationId is 0, both bytes written back are 0: 0
        /// &amp; 0xFF = 0 and (0 &amp; 0xFF00) &gt;&gt; 8 = 0.
        /// </summary>
        public void CouplerSetAfterIdentify(unit parUnit, DaliUnit_Base connectedUnit)
        {
            List<daliCmdEntry> cmdLst = new List<daliCmdEntry>();

            if (parUnit != null && parUnit.isCoupler() && !parUnit.isLightSensor())
            {
                if (parUnit.daliVersion <= 1)
                {
                    if (parUnit.tmpSignalEnable.Wert == 0)
                    {
                        cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, (byte)0xC0, (byte)0x28, SendMode.Send2Address, (byte)parUnit.Port, true));
                        cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, (byte)0xC0, (byte)0x28, SendMode.Send2Address, (byte)parUnit.Port, true));
                    }
                    if (parUnit.isButton() && parUnit.tmpConfigurationId.Wert == 0)
                    {
                        cmdLst.Add(new daliCmdEntry((byte)0xA3, (byte)0xFF, (byte)(parUnit.tmpConfigurationId.Wert & 0xFF), SendMode.None, (byte)parUnit.Port));
                        cmdLst.Add(new daliCmdEntry((byte)0xC3, (byte)0xFF, (byte)((parUnit.tmpConfigurationId.Wert & 0xFF00) >> 8), SendMode.None, (byte)parUnit.Port));
                        cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, (byte)0xC5, (byte)0x00, SendMode.Send2Address, (byte)parUnit.Port, true));
                        cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, (byte)0xC5, (byte)0x00, SendMode.Send2Address, (byte)parUnit.Port, true));
                    }
                }
                else
                {
                    if (parUnit.tmpSignalEnable.Wert == 0)
                    {
                        cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, (byte)0xD1, (byte)parUnit.channel, SendMode.Send2Address, (byte)parUnit.Port, true));
                        cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, (byte)0xD1, (byte)parUnit.channel, SendMode.Send2Address, (byte)parUnit.Port, true));
                    }

                    if (parUnit.isButton() && parUnit.tmpConfigurationId.Wert == 0)
                    {
                        cmdLst.Add(new daliCmdEntry((byte)0xA3, (byte)0xFF, (byte)(parUnit.tmpConfigurationId.Wert & 0xFF), SendMode.None, (byte)parUnit.Port));
                        cmdLst.Add(new daliCmdEntry((byte)0xC3, (byte)0xFF, (byte)((parUnit.tmpConfigurationId.Wert & 0xFF00) >> 8), SendMode.None, (byte)parUnit.Port));
                        cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, (byte)0xC5, (byte)parUnit.channel, SendMode.Send2Address, (byte)parUnit.Port, true));
                        cmdLst.Add(new daliCmdEntry((byte)parUnit.Address, (byte)0xC5, (byte)parUnit.channel, SendMode.Send2Address, (byte)parUnit.Port, true));
                    }
                }

                Global.data.SendDaliCmdLst(cmdLst, parUnit.Port, true, connectedUnit);
            }
        }

        /// <summary>
        /// Writes the body in a fixed order: units (filtered and expanded), then groups, scenes and
        /// mappings. The reader does not depend on that order. Any exception is reported and ends
        /// the write at that point.
        /// </summary>
        public void WriteXmlFileNew(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, DaliUnit_Base daliUnit, Configuration.Filter filter, Configuration.Expander expander)
        {
            int i;
            try
            {
                // Expand binds this configuration to the caller's Expander so that it fits the
                // container's one-argument callback. A null expander is accepted.
                unitList.WriteXmlNew(writer, parConfigType, daliUnit, filter, new UnitContainer.Expander(new Expand(this, expander).Expander));
                for (i = 0; i < GroupList.Count; i++)
                {
                    (groupList[i]).WriteXmlNew(writer, parConfigType, this);
                }
                for (i = 0; i < SirList.Count; i++)
                {
                    SirList[i].WriteXmlNew(writer, parConfigType, this);
                }
                for (i = 0; i < AmList.Count; i++)
                {
                    AmList[i].WriteXmlNew(writer, parConfigType, this);
                }
            }
            catch (Exception e)
            {
                errorOut.Report(e);
            }
        }

        /// <summary>
        /// Adapter that holds a configuration and a Configuration.Expander. Its Expander method
        /// calls the delegate with both, and does nothing when the delegate is null.
        /// </summary>
        public class Expand
        {
            Configuration.Expander expander;
            Configuration cfg;
            public Expand(Configuration cfg, Configuration.Expander expander)
            {
                this.expander = expander;
                this.cfg = cfg;
            }

            public void Expander(List<unit> ul)
            {
                if (expander != null)
                    expander(cfg, ul);
            }
        }

        /// <summary>
        /// Reads the children of the root element until its end tag or the end of the stream. An
        /// empty root is skipped at once. Port elements go to the unit container. Scene, Group and
        /// Function elements create new objects that read themselves and are appended. Other
        /// elements, including Devices, are ignored.
        /// </summary>
        public void ReadXmlFileNew(XmlTextReaderEx reader, Configuration.ConfigType parConfigType)
        {
            bool done = false;
            try
            {
                done = reader.IsEmptyElement;
                while (!done)
                {
                    done = !reader.Read();
                    if (!done)
                    {
                        // A failure in one element is reported and reading goes on with the next
                        // node, so one bad item does not stop the load.
                        try
                        {
                            sceneInRoom singleSir;
                            Group g;
                            actionMapping am;
                            switch (reader.NodeType)
                            {
                                case System.Xml.XmlNodeType.Element:
                                    switch (reader.Name)
                                    {
                                        case "Devices":
                                            break;
                                        case "Port":
                                            this.UnitList.ReadXmlNew(reader, parConfigType);
                                            break;
                                        case "Scene":
                                            singleSir = new sceneInRoom();
                                            singleSir.ReadXmlNew(reader, parConfigType, this);
                                            this.SirList.Add(singleSir);
                                            break;
                                        case "Group":
                                            g = new Group();
                                            g.ReadXmlNew(reader, parConfigType, this);
                                            this.GroupList.Add(g);
                                            break;
                                        case "Function":
                                            am = new actionMapping();
                                            am.ReadXmlNew(reader, parConfigType, this);
                                            this.AmList.Add(am);
                                            break;
                                    }
                                    break;

                                case System.Xml.XmlNodeType.EndElement:
                                    if (reader.Name == "SolrodorConfig")
                                    {
                                        done = true;
                                    }
                                    break;
                            }
                        }
                        catch (System.Exception e)
                        {
                            errorOut.Report(e);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                errorOut.Report(e);
            }
        }

        /// <summary>
        /// Writes the XML declaration and the SolrodorConfig root with fade settings, creator and
        /// build info, and a timestamp. It then writes the body and closes the root. The GTIN
        /// attribute is empty unless the bus unit reports a valid GTIN.
        /// </summary>
        private void SaveConfigurationNew(Common.XmlWriter writer, Configuration.ConfigType parConfigType, DaliUnit_Base daliUnit, Configuration.Filter filter, Configuration.Expander expander)
        {
            string gtin = "";
            writer.Xml.WriteStartDocument();
            //Professional Configuration
            writer.Xml.WriteStartElement("SolrodorConfig");
            writer.Xml.WriteAttributeString("FadeRate", this.UnitList.FadeRate.ToString());
            writer.Xml.WriteAttributeString("FadeInTime", this.UnitList.FadeInTime.ToString());
            writer.Xml.WriteAttributeString("FadeOutTime", this.UnitList.FadeOutTime.ToString());
            writer.Xml.WriteAttributeString("CreatorName", Application.ProductName);
            writer.Xml.WriteAttributeString("BuildCT", "");
            writer.Xml.WriteAttributeString("ProjectName", "");
            writer.Xml.WriteAttributeString("BuildDP", Application.ProductVersion);
            writer.Xml.WriteAttributeString("FadeOutTimePir", this.UnitList.FadeOutTimePir.ToString());

            DateTime dt = System.DateTime.SpecifyKind(System.DateTime.Now, DateTimeKind.Unspecified);

            // The local time is written in the sortable "s" pattern with a fixed ".000" fraction,
            // and no time-zone part is added.
            writer.Xml.WriteAttributeString("Date", dt.ToString("s") + ".000");
            writer.Xml.WriteAttributeString("xsi:noNamespaceSchemaLocation", "SolrodorConfig01.xsd");
            writer.Xml.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            if (daliUnit != null && daliUnit.daliUnitProperties != null && daliUnit.daliUnitProperties.gtin.Valid)
                gtin = daliUnit.daliUnitProperties.gtin.Text;
            writer.Xml.WriteAttributeString("GTIN", gtin);

            WriteXmlFileNew(writer.Xml, parConfigType, daliUnit, filter, expander);

            writer.Xml.WriteEndElement();
            writer.Xml.WriteEndDocument();
        }

        /// <summary>
        /// File variant: replaces any existing file and closes the writer afterwards.
        /// </summary>
        public void SaveConfigurationNew(string fileName, Configuration.ConfigType parConfigType, DaliUnit_Base daliUnit, Configuration.Filter filter, Configuration.Expander expander)
        {
            Common.XmlWriter writer = new Common.XmlWriter();
            writer.Open(fileName, XmlMode.DeleteExisting, "");
            SaveConfigurationNew(writer, parConfigType, daliUnit, filter, expander);
            writer.Xml.Close();
        }

        public void SaveConfigurationNew(string fileName, Configuration.ConfigType parConfigType, DaliUnit_Base daliUnit)
        {
            SaveConfigurationNew(fileName, parConfigType, daliUnit, null, null);
        }

        /// <summary>
        /// Stream variant: flushes but does not close, so the caller keeps ownership of the stream.
        /// </summary>
        public void SaveConfigurationNew(Stream stream, Configuration.ConfigType parConfigType, DaliUnit_Base daliUnit, Configuration.Filter filter, Configuration.Expander expander)
        {
            Common.XmlWriter writer = new Common.XmlWriter();
            writer.Open(stream);
            SaveConfigurationNew(writer, parConfigType, daliUnit, filter, expander);
            writer.Xml.Flush();
        }

        public void SaveConfigurationNew(Stream stream, Configuration.ConfigType parConfigType, DaliUnit_Base daliUnit)
        {
            SaveConfigurationNew(stream, parConfigType, daliUnit, null, null);
        }

        /// <summary>
        /// Clears the configuration first, then reads until the SolrodorConfig element is found. It
        /// loads that element's contents and runs DataCheckNew in CommonTool mode whatever
        /// parConfigType is, then DataCheck, then relay renumbering. Validation exceptions
        /// propagate. An XmlException is caught here, and the configuration is cleared again and
        /// relays renumbered.
        /// </summary>
        private bool LoadConfigurationNew(Common.XmlReader reader, ConfigType parConfigType, DaliUnit_Base parDaliUnit)
        {
            bool loaded = false;
            Clear(parConfigType);

            try
            {
                while (reader.Xml.Read())
                {
                    try
                    {
                        switch (reader.Xml.NodeType)
                        {
                            case XmlNodeType.Element:
                                if (reader.Xml.Name == "SolrodorConfig")
                                {
                                    ReadXmlFileNew(reader.Xml, parConfigType);
                                    loaded = true;
                                    DataCheckNew(Configuration.ConfigType.CommonTool);
                                    DataCheck();
                                    Check(4); //for renumbering relays
                                }
                                break;
                            case XmlNodeType.EndElement:
                                // nothing
                                break;
                        }
                    }
                    catch (System.Exception e)
                    {
                        // The inner catch rethrows, so an XmlException reaches the outer handler
                        // and clears the configuration. Any other exception leaves this method.
                        loaded = false;
                        throw e;
                    }
                }
            }
            catch (XmlException)
            {
                Clear(parConfigType);
                Check(4); //for renumbering relays
            }
            return loaded;
        }

        /// <summary>
        /// Opens a reader on the stream and loads from it. Exceptions are passed on to the caller.
        /// The stream reader is closed only when loading returns normally.
        /// </summary>
        public bool LoadConfigurationNew(Stream stream, ConfigType parConfigType, DaliUnit_Base parDaliUnit)
        {
            bool loaded = false;
            try
            {
                Common.XmlReader reader = new Common.XmlReader();
                reader.Open(stream);
                loaded = LoadConfigurationNew(reader, parConfigType, parDaliUnit);
                reader.Xml.Close();
            }
            catch (XmlException xe)
            {
                loaded = false;
                throw xe;
            }
            catch (System.Exception e)
            {
                loaded = false;
                throw e;
            }
            return loaded;
        }

        /// <summary>
        /// Loads only if the file exists. A missing file returns false without clearing the current
        /// configuration. Other exceptions are passed on.
        /// </summary>
        public bool LoadConfigurationNew(string fileName, ConfigType parConfigType, DaliUnit_Base parDaliUnit)
        {
            bool loaded = false;
            try
            {
                Common.XmlReader reader = new Common.XmlReader();
                if (File.Exists(fileName))
                {
                    reader.Open(fileName, XmlMode.None, "");
                    try
                    {
                        loaded = LoadConfigurationNew(reader, parConfigType, parDaliUnit);
                    }
                    finally
                    {
                        reader.Xml.Close();
                    }
                }
            }
            catch (System.Exception e)
            {
                loaded = false;
                throw e;
            }
            return loaded;
        }
    }
}
