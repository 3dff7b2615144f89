/*
 * Holds the ordered steps of one switching action and works out facts about them. isValid walks
 * the steps once, fills an error list and reports whether any step is regulated. isRegulated,
 * isLongTimeRunning and countOnActions each call it with a throwaway list and no configuration,
 * and the last two look at the steps only when the whole action is valid. WriteXml/ReadXml and
 * WriteXmlNew/ReadXmlNew are two separate XML shapes, and both readers clear the steps first and
 * then pad the list to at least two entries.
 */
namespace Professional
{
    using Common;
    using RenteLor;
    using System;
    using System.Collections.Generic;
    using System.Xml;

    public class action
    {
        private int eventListId;
        /// <summary>
        /// Steps in run order. Each actionItem is created with its list position as its index, and
        /// both readers leave at least two entries.
        /// </summary>
        public List<actionItem> items = new List<actionItem>();
        /// <summary>
        /// ReadXml matches this against unitInRoomAction.actionName to find the owning mapping. It
        /// stays empty until it is set or read.
        /// </summary>
        private string name = "";

        /// <summary>
        /// Always creates step 0 for the event. A second step 1 is added only for a real event, so
        /// CouplerEvent.None yields one step, whereas the readers always pad to two.
        /// </summary>
        public action(CouplerEvent parCouplerEvent)
        {
            actionItem item = new actionItem(0, parCouplerEvent);
            this.items.Add(item);
            if (parCouplerEvent != CouplerEvent.None)
            {
                item = new actionItem(1, parCouplerEvent);
                this.items.Add(item);
            }
        }

        /// <summary>
        /// Maps an action id to a text id by name. Step variants share their base text:
        /// DimmDownStep gives "DimmDown", DimmUpStep gives "DimmUp", and GotoLightLevelByCoupler
        /// gives "GotoLightLevel". Ids without a case, such as Regulation, GotoMaxLevel or
        /// GotoAction, fall through to "ActionUnknown".
        /// </summary>
        public static string getTxtIdFromActionId(ActionId parActionId)
        {
            switch (parActionId)
            {
                case ActionId.None:
                    return "None";

                case ActionId.GotoScene:
                    return "GotoScene";

                case ActionId.Off:
                    return "Off";

                case ActionId.On:
                    return "On";

                case ActionId.Toggle:
                    return "Toggle";

                case ActionId.Relay:
                    return "Relay";

                case ActionId.DimmDown:
                    return "DimmDown";

                case ActionId.DimmDownStep:
                    return "DimmDown";

                case ActionId.DimmDownStepSingle:
                    return "DimmDownStepSingle";

                case ActionId.DimmUp:
                    return "DimmUp";

                case ActionId.DimmUpStep:
                    return "DimmUp";

                case ActionId.DimmUpStepSingle:
                    return "DimmUpStepSingle";

                case ActionId.DimmUpDown:
                    return "DimmUpAndDown";

                case ActionId.StepDown:
                    return "StepDown";

                case ActionId.StepUp:
                    return "StepUp";

                case ActionId.GotoLightLevelByCoupler:
                    return "GotoLightLevel";

                case ActionId.GotoLightLevel:
                    return "GotoLightLevel";

                case ActionId.StoreScene:
                    return "StoreScene";

                case ActionId.StoreSetPointValue:
                    return "StoreSetPointValue";
            }
            return "ActionUnknown";
        }

        /// <summary>
        /// Returns the flag that isValid raises when an On or Toggle step has action type
        /// Regulation. The flag is set whether or not the action passes, and because no mapping is
        /// passed, the StoreSetPointValue check is skipped.
        /// </summary>
        public bool isRegulated(CouplerEvent parEvent)
        {
            List<SyrovioProjectError> errorList = new List<SyrovioProjectError>();
            bool isRegulated = false;
            this.isValid(errorList, parEvent, ref isRegulated, null, null);
            return isRegulated;
        }

        /// <summary>
        /// True only when the action validates and at least one valid step has a nonzero
        /// DelayBeforeAction. The loop stops at the first such step. A delay of 500 counts here,
        /// even though isValid rounds it down to a wait of zero.
        /// </summary>
        public bool isLongTimeRunning(CouplerEvent parEvent)
        {
            int num2;
            bool flag = false;
            List<SyrovioProjectError> errorList = new List<SyrovioProjectError>();
            bool isRegulated = false;
            if (this.isValid(errorList, parEvent, ref isRegulated, null, null) == ActionState.Valid)
            {
                num2 = 0;
                while ((num2 < this.items.Count) && !flag)
                {
                    if (this.items[num2].isValid() && (this.items[num2].DelayBeforeAction != 0))
                    {
                        flag = true;
                    }
                    num2++;
                }
            }
            return flag;
        }

        /// <summary>
        /// Counts valid steps that report isOn. Returns 0 when the action as a whole is not Valid,
        /// so one bad step makes the count 0 rather than leaving out just that step.
        /// </summary>
        public int countOnActions(CouplerEvent parEvent)
        {
            int num3;
            int num = 0;
            List<SyrovioProjectError> errorList = new List<SyrovioProjectError>();
            bool isRegulated = false;
            if (this.isValid(errorList, parEvent, ref isRegulated, null, null) == ActionState.Valid)
            {
                num3 = 0;
                while (num3 < this.items.Count)
                {
                    if (this.items[num3].isValid() && this.items[num3].isOn())
                    {
                        num++;
                    }
                    num3++;
                }
            }
            return num;
        }

        /// <summary>
        /// Checks every step and returns the state of the action. errorList is cleared first. On
        /// success it ends with exactly one ActionValid entry; otherwise it holds one entry for
        /// each step that did not pass its own checks. isRegulated is reset here and then set
        /// by regulated On or Toggle steps. parCfg and parActionMapping matter only for
        /// StoreSetPointValue and may be null.
        /// </summary>
        public ActionState isValid(List<SyrovioProjectError> errorList, CouplerEvent parEvent, ref bool isRegulated, Configuration parCfg, actionMapping parActionMapping)
        {
            int index = 0;
            // Running sum of the rounded waits of all earlier steps, used by the Off-with-motion
            // check.
            int num2 = 0;
            int waitTime = 0;
            string txt = "";
            // Checked per step; a step that passes gets back the earlier state, so once a step
            // sets NotValid or NotAssigned, the action does not return to Valid.
            ActionState valid = ActionState.Valid;
            // Resource name for the current entry's text. The branches overwrite it before it is
            // looked up.
            string key = "ActionNotSelected";
            SyrovioProjectError item = new SyrovioProjectError();
            errorList.Clear();
            isRegulated = false;
            try
            {
                for (index = 0; index < this.items.Count; index++)
                {
                    // A fresh error entry for each step, so entries already added to errorList are
                    // not changed.
                    item = new SyrovioProjectError();
                    ActionState priorState = valid;
                    valid = ActionState.Valid;
                    waitTime = 0;
                    // Only SingleAction steps are checked. Other types, such as Oel, add no wait
                    // and raise no error.
                    switch (this.items[index].Type)
                    {
                        case ActionType.SingleAction:
                            // Integer division by 1000 drops the remainder: a delay of 2500 gives
                            // 2, and 999 gives 0.
                            waitTime = this.items[index].DelayBeforeAction / 0x3e8;
                            switch (this.items[index].ItemAction)
                            {
                                // Dimming, stepping and light-level steps need no extra setting,
                                // so they pass without a check.
                                case ActionId.DimmDown:
                                    break;

                                case ActionId.DimmDownStep:
                                    break;

                                case ActionId.DimmDownStepSingle:
                                    break;

                                case ActionId.DimmUp:
                                    break;

                                case ActionId.DimmUpDown:
                                    break;

                                case ActionId.DimmUpStep:
                                    break;

                                case ActionId.DimmUpStepSingle:
                                    break;

                                case ActionId.GotoLightLevel:
                                    break;

                                case ActionId.GotoLightLevelByCoupler:
                                    break;

                                case ActionId.StepDown:
                                    break;

                                case ActionId.StepUp:
                                    break;

                                // A relay step needs a relay number of 1 or more. Key and error
                                // are set up front and are replaced by ActionValid below if the
                                // step passes.
                                case ActionId.Relay:
                                    key = "RelayNrNotSelected";
                                    item.Error = RenteLor.SolrodorProjectError.RelayNrNotSelected;
                                    if (this.items[index].RelayNr <= 0)
                                    {
                                        valid = ActionState.NotValid;
                                    }
                                    break;

                                case ActionId.On:
                                    if (((this.items[index].ItemAction == ActionId.Toggle) && (parEvent == CouplerEvent.Movement)))
                                    {
                                        key = "ToggleNotAllowedWithPir";
                                        item.Error = RenteLor.SolrodorProjectError.ConfigurationError;
                                        valid = ActionState.NotValid;
                                    }
                                    // Regulation marks the action as regulated; GotoScene requires
                                    // a scene to be chosen.
                                    switch (this.items[index].ItemActionType)
                                    {
                                        case ActionId.Regulation:
                                            isRegulated = true;
                                            break;

                                        case ActionId.GotoScene:
                                            key = "SceneNotSelected";
                                            item.Error = RenteLor.SolrodorProjectError.SceneNotSelected;
                                            if (this.items[index].Scene == null)
                                            {
                                                valid = ActionState.NotValid;
                                            }
                                            break;
                                    }
                                    break;

                                // A Toggle step is refused when the action is driven by a motion
                                // sensor.
                                case ActionId.Toggle:
                                    if (((this.items[index].ItemAction == ActionId.Toggle) && (parEvent == CouplerEvent.Movement)))
                                    {
                                        key = "ToggleNotAllowedWithPir";
                                        item.Error = RenteLor.SolrodorProjectError.ConfigurationError;
                                        valid = ActionState.NotValid;
                                    }
                                    switch (this.items[index].ItemActionType)
                                    {
                                        case ActionId.Regulation:
                                            isRegulated = true;
                                            break;

                                        case ActionId.GotoScene:
                                            key = "SceneNotSelected";
                                            item.Error = RenteLor.SolrodorProjectError.SceneNotSelected;
                                            if (this.items[index].Scene == null)
                                            {
                                                valid = ActionState.NotValid;
                                            }
                                            break;
                                    }
                                    break;

                                // With a motion sensor, an Off step must come after some wait:
                                // num2 holds the waits of earlier steps and waitTime holds this
                                // step's own. Example: a first step Off with delay 800 gives 0 +
                                // 800/1000 = 0, so it is refused; a delay of 1200 gives 1 and
                                // passes.
                                case ActionId.Off:
                                    if (((parEvent == CouplerEvent.Movement) && ((num2 + waitTime) == 0)))
                                    {
                                        key = "OffWaitTimeZeroPir";
                                        item.Error = RenteLor.SolrodorProjectError.ConfigurationError;
                                        valid = ActionState.NotValid;
                                    }
                                    break;

                                // Storing a set point is refused when the given mapping is not
                                // regulated for parCfg. With no mapping, as in the helper queries,
                                // nothing is checked.
                                case ActionId.StoreSetPointValue:
                                    if ((parActionMapping != null) && !parActionMapping.isRegulated(parCfg))
                                    {
                                        key = "NoRegulationInFunction";
                                        item.Error = RenteLor.SolrodorProjectError.ConfigurationError;
                                        valid = ActionState.NotValid;
                                    }
                                    break;

                                // Storing a scene requires a scene to be chosen.
                                case ActionId.StoreScene:
                                    key = "SceneNotSelected";
                                    item.Error = RenteLor.SolrodorProjectError.SceneNotSelected;
                                    if (this.items[index].Scene == null)
                                    {
                                        valid = ActionState.NotValid;
                                    }
                                    break;

                                // None and ids without a case add no wait. Only an empty first
                                // step makes the action NotAssigned; empty later steps are
                                // ignored.
                                default:
                                    waitTime = 0;
                                    if (index == 0)
                                    {
                                        key = "ActionNotSelected";
                                        valid = ActionState.NotAssigned;
                                    }
                                    break;
                            }
                            break;
                    }
                    // Adds this step's wait after its own checks, so the Off check above sees the
                    // sum of the earlier waits plus its own.
                    num2 += waitTime;
                    if (valid == ActionState.Valid)
                    {
                        key = "ActionValid";
                        item.Error = RenteLor.SolrodorProjectError.NoError;
                    }
                    // Text is looked up by the key the branches left behind; steps that pass get
                    // the ActionValid text.
                    item.Txt = Resource.GetString(key);
                    if (txt.Length != 0)
                    {
                        item.Txt = string.Format(item.Txt, txt);
                    }
                    if (valid != ActionState.Valid)
                    {
                        errorList.Add(item);
                    }
                    else
                    {
                        valid = priorState;
                    }
                }
                // A valid action gets one summary entry, so callers always find at least one entry
                // when it passes.
                if (valid == ActionState.Valid)
                {
                    item = new SyrovioProjectError();
                    item.Txt = Resource.GetString("ActionValid");
                    item.Error = RenteLor.SolrodorProjectError.NoError;
                    errorList.Add(item);
                }
            }
            catch
            {
            }
            // An exception inside the loop is swallowed. The state reached before it is returned,
            // and errorList may be only partly filled.
            return valid;
        }

        public int EventListId
        {
            get
            {
                return this.eventListId;
            }
            set
            {
                this.eventListId = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Writes only the steps, each in its own form, with no Name attribute and no wrapper
        /// element. ReadXmlNew reads steps back from ActionItem elements.
        /// </summary>
        public void WriteXmlNew(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, Configuration parConfig, actionMapping parActionMapping)
        {
            foreach (actionItem item in this.items)
            {
                item.WriteXmlNew(writer, parConfigType, parConfig, parActionMapping);
            }
        }

        /// <summary>
        /// Must be called while the caller's element is open and before any child is written,
        /// because the Name attribute goes on that element. The steps follow under Items, one Item
        /// element each.
        /// </summary>
        public void WriteXml(XmlTextWriterEx writer)
        {
            writer.WriteAttributeString("Name", this.name);
            writer.WriteStartElement("Items");
            foreach (actionItem item in this.items)
            {
                writer.WriteStartElement("Item");
                item.WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads Name from the current element, then scans forward and collects each ActionItem
        /// element until the closing Action tag or the end of input. An empty element skips the
        /// scan. Each new step gets the current count as its index.
        /// </summary>
        public void ReadXmlNew(XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig, actionMapping parActionMapping)
        {
            bool isEmptyElement = false;
            reader.ReadAttrString("Name", ref this.name, this.name);
            // isEmptyElement doubles as the stop flag. It is set by an empty start tag, by Read
            // returning false, or by the closing Action tag.
            isEmptyElement = reader.IsEmptyElement;
            this.items.Clear();
            actionItem item;
            actionItem item2;
            while (!isEmptyElement)
            {
                isEmptyElement = !reader.Read();
                if (isEmptyElement)
                {
                    continue;
                }
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            string name = reader.Name;
                            if (((name != null) && (name != "Items")) && (name == "ActionItem"))
                            {
                                item = new actionItem(this.items.Count, CouplerEvent.None);
                                item.ReadXml(reader, parConfig, parActionMapping);
                                this.items.Add(item);
                            }
                            continue;
                        }
                    case XmlNodeType.EndElement:
                        if (reader.Name == "Action")
                        {
                            isEmptyElement = true;
                        }
                        break;
                }
            }
            // Pads the list with blank steps to at least two, so input with zero or one step still
            // yields two.
            while (this.items.Count < 2)
            {
                item2 = new actionItem(this.items.Count, CouplerEvent.None);
                this.items.Add(item2);
            }
        }

        /// <summary>
        /// Requires parConfig to be non-null, since its AmList is walked. Name must be read first,
        /// because the owning mapping is the first one in AmList with an action whose actionName
        /// equals it. If none matches, the steps are read with a null mapping.
        /// </summary>
        public void ReadXml(XmlTextReaderEx reader, Configuration parConfig)
        {
            bool isEmptyElement = false;
            actionMapping parActionMapping = null;
            reader.ReadAttrString("Name", ref this.name, this.name);
            foreach (actionMapping mapping2 in parConfig.AmList)
            {
                foreach (unitInRoomAction action in mapping2.Actions)
                {
                    if (action.actionName == this.name)
                    {
                        parActionMapping = mapping2;
                        // Stops at the first match; the outer loop then stops as well.
                        break;
                    }
                }
                if (parActionMapping != null)
                {
                    break;
                }
            }
            isEmptyElement = reader.IsEmptyElement;
            this.items.Clear();
            actionItem item;
            actionItem item2;
            while (!isEmptyElement)
            {
                isEmptyElement = !reader.Read();
                if (isEmptyElement)
                {
                    continue;
                }
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            string name = reader.Name;
                            // Same scan as ReadXmlNew, but the steps come from Item elements, as
                            // written by WriteXml.
                            if (((name != null) && (name != "Items")) && (name == "Item"))
                            {
                                item = new actionItem(this.items.Count, CouplerEvent.None);
                                item.ReadXml(reader, parConfig, parActionMapping);
                                this.items.Add(item);
                            }
                            continue;
                        }
                    case XmlNodeType.EndElement:
                        if (reader.Name == "Action")
                        {
                            isEmptyElement = true;
                        }
                        break;
                }
            }
            // Same padding to two steps as ReadXmlNew.
            while (this.items.Count < 2)
            {
                item2 = new actionItem(this.items.Count, CouplerEvent.None);
                this.items.Add(item2);
            }
        }

        /// <summary>
        /// Regulation and GotoScene are also used as ItemActionType values on On and Toggle steps.
        /// </summary>
        public enum ActionId
        {
            None,
            DimmDown,
            DimmDownStep,
            DimmDownStepSingle,
            DimmUp,
            DimmUpDown,
            DimmUpStep,
            DimmUpStepSingle,
            GotoScene,
            Off,
            On,
            RegulationByReferenceBallast,
            Regulation,
            Relay,
            GotoLightLevel,
            GotoLightLevelByCoupler,
            StepDown,
            StepUp,
            StoreSetPointValue,
            Toggle,
            GotoMaxLevel,
            GotoMinLevel,
            GotoLastLevel,
            StoreScene,
            GotoAction
        }

        /// <summary>
        /// Values start at 1, so a default value of 0 matches none of them.
        /// </summary>
        public enum ActionState
        {
            Valid = 1,
            NotValid = 2,
            NotAssigned = 3
        }

        public enum ActionType
        {
            SingleAction = 1,
            Oel = 2
        }

        public enum RelayState
        {
            Off,
            On
        }
    }
}
