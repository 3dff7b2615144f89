/*
 * Holds one configurable light-group action step and moves it between memory and XML. The
 * constructor that takes an item index and a trigger event fills in per-trigger defaults, then
 * gets a unique id. WriteXmlNew and ReadXmlNew form one attribute format. WriteXmlAction,
 * WriteXmlType, ReadXmlAction and ReadXmlType map a few enum names to other spellings in that
 * format. WriteXml and ReadXml form a second format with different attribute names. When
 * isRegulated is true, the reference ballast and regulation values live in the passed
 * actionMapping's RegulationSettings instead of this object, so readers must parse Action and Type
 * before deciding where the ballast goes.
 */
namespace Professional {
    public class actionItem {
        /// <summary>
        /// Starts empty. Both constructors pass it by reference to CreateUniqueId with prefix "AI",
        /// and ReadXmlNew replaces it with the stored Id when that attribute is present.
        /// </summary>
        private string id = "";
        /// <summary>
        /// The parameterless constructor keeps this initializer. SetDefaultData sets it to 0 only
        /// for item index 0, and ReadXmlNew falls back to 0, not to this value, when WaitTime is
        /// missing.
        /// </summary>
        private int delayBeforeAction = 60000;
        private sceneInRoom scene;
        private action.ActionId itemAction;
        private action.ActionId itemActionType = action.ActionId.GotoLastLevel;
        private action.ActionType type = action.ActionType.SingleAction;
        private string oel = "";
        private unit referenceBallast;
        private double lightLevel = 80d;
        private int actionNr;
        private int actionLoop = 5;
        private bool actionEndless = true;
        private int relayNr = 1;
        private action.RelayState relayState;
        private int fadeInTime = -1;
        private int fadeOutTime = -1;
        /// <summary>
        /// Public field with no property wrapper. Both constructors null it through ResetDaliScene,
        /// and nothing else in this class reads or writes it.
        /// </summary>
        public usedScene daliScene;

        /// <summary>
        /// Leaves every field at its initializer, so itemAction keeps the enum's zero value until a
        /// setter or reader assigns it.
        /// </summary>
        public actionItem() {
            Professional.Global.data.CreateUniqueId(ref this.id, "AI");
            this.ResetDaliScene();
        }

        /// <summary>
        /// Defaults are applied before the id is created. SetDefaultData touches only the action,
        /// the action type and the delay, so every other field keeps its initializer.
        /// </summary>
        public actionItem(int parItemIndex, CouplerEvent parCouplerEvent) {
            this.SetDefaultData(parItemIndex, parCouplerEvent);
            Professional.Global.data.CreateUniqueId(ref this.id, "AI");
            this.ResetDaliScene();
        }

        public void ResetDaliScene() {
            this.daliScene = null;
        }

        /// <summary>
        /// An item counts as valid whenever its action is anything other than None; the action type
        /// is not checked.
        /// </summary>
        public bool isValid() {
            bool flag = false;
            flag = this.ItemAction != action.ActionId.None;
            return flag;
        }

        /// <summary>
        /// Toggle counts as on here, so isRegulated also treats a toggle whose type is Regulation
        /// as regulated.
        /// </summary>
        public bool isOn() {
            bool flag = false;
            if (this.ItemAction == action.ActionId.On || this.ItemAction == action.ActionId.Toggle)
                flag = true;
            return flag;
        }

        /// <summary>
        /// Both conditions must hold. For example, On with type Regulation gives true, while Off
        /// with type Regulation gives false. The result decides where the reference ballast is
        /// written and read.
        /// </summary>
        public bool isRegulated() {
            bool flag = false;
            if (this.isOn() && this.ItemActionType == action.ActionId.Regulation)
                flag = true;
            return flag;
        }

        /// <summary>
        /// Item index 0 gets an immediate, per-event action. Index 1 changes something only for
        /// Movement, giving Off while keeping the 60000 delay from the field initializer. Any other
        /// index leaves all defaults.
        /// </summary>
        private void SetDefaultData(int parItemIndex, CouplerEvent parCouplerEvent) {
            switch (parItemIndex) {
                case 0:
                    // Set for every event at index 0. This includes LongPressEnd and events with
                    // no case, which keep the initial action and type but still get a zero delay.
                    this.delayBeforeAction = 0;
                    switch (parCouplerEvent) {
                        case CouplerEvent.Off: this.itemAction = action.ActionId.Off; break;
                        // Example: Movement at index 0 gives On, GotoLastLevel and delay 0. The
                        // same event at index 1 gives Off with delay 60000.
                        case CouplerEvent.Movement:
                        case CouplerEvent.On:
                            this.itemAction = action.ActionId.On;
                            this.itemActionType = action.ActionId.GotoLastLevel;
                            break;
                        case CouplerEvent.ShortPress:
                        case CouplerEvent.ShortPressDown:
                        case CouplerEvent.ShortPressUp:
                            this.itemAction = action.ActionId.Toggle;
                            this.itemActionType = action.ActionId.GotoLastLevel;
                            break;
                        case CouplerEvent.LongPress:
                            this.itemAction = action.ActionId.DimmUpDown;
                            break;
                        case CouplerEvent.LongPressEnd: break;
                        case CouplerEvent.RightLongPress: this.itemAction = action.ActionId.DimmUp; break;
                        case CouplerEvent.LeftLongPress: this.itemAction = action.ActionId.DimmDown; break;
                        // DoublePress is set explicitly to None, so isValid reports such an item
                        // as invalid until an action is assigned.
                        case CouplerEvent.DoublePress: this.itemAction = action.ActionId.None; break;
                        case CouplerEvent.LightLevel:
                        case CouplerEvent.Value:
                            this.itemAction = action.ActionId.On;
                            this.itemActionType = action.ActionId.GotoLightLevelByCoupler;
                            break;
                    }
                    break;
                case 1:
                    if (parCouplerEvent != CouplerEvent.Movement)
                        break;
                    this.itemAction = action.ActionId.Off;
                    break;
            }
        }

        public int DelayBeforeAction {
            get { return this.delayBeforeAction; }
            set { this.delayBeforeAction = value; }
        }

        public sceneInRoom Scene {
            get { return this.scene; }
            set { this.scene = value; }
        }

        public action.ActionId ItemAction {
            get { return this.itemAction; }
            set { this.itemAction = value; }
        }

        public action.ActionId ItemActionType {
            get { return this.itemActionType; }
            set { this.itemActionType = value; }
        }

        public action.ActionType Type {
            get { return this.type; }
            set { this.type = value; }
        }

        public string Oel {
            get { return this.oel; }
            set { this.oel = value; }
        }

        public unit ReferenceBallast {
            get { return this.referenceBallast; }
            set { this.referenceBallast = value; }
        }

        public double LightLevel {
            get { return this.lightLevel; }
            set { this.lightLevel = value; }
        }

        public int ActionNr {
            get { return this.actionNr; }
            set { this.actionNr = value; }
        }

        public int ActionLoop {
            get { return this.actionLoop; }
            set { this.actionLoop = value; }
        }

        public bool ActionEndless {
            get { return this.actionEndless; }
            set { this.actionEndless = value; }
        }

        public int RelayNr {
            get { return this.relayNr; }
            set { this.relayNr = value; }
        }

        public action.RelayState RelayState {
            get { return this.relayState; }
            set { this.relayState = value; }
        }

        public int FadeInTime {
            get { return this.fadeInTime; }
            set { this.fadeInTime = value; }
        }

        public int FadeOutTime {
            get { return this.fadeOutTime; }
            set { this.fadeOutTime = value; }
        }

        /// <summary>
        /// Writes a complete ActionItem element, opening and closing it here. Common attributes
        /// come first, then the Syrovio-only ones. The regulation attributes from
        /// parActionMapping.RegulationSettings are written for every item, regulated or not.
        /// parActionMapping must be non-null because its RegulationSettings is dereferenced on
        /// every call.
        /// </summary>
        public void WriteXmlNew(Common.XmlTextWriterEx writer, Configuration.ConfigType parConfigType,
            Configuration parConfig, actionMapping parActionMapping) {
            int num1 = 0;
            // A fixed en-US culture keeps doubles in one form. A light level of 80.5 is written as
            // "80.5" even on a machine whose culture uses a decimal comma, so the file does not
            // depend on the machine culture.
            System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-us");
            writer.WriteStartElement("ActionItem");
            writer.WriteAttributeString("Id", this.id);
            this.WriteXmlAction(writer, parConfigType);
            this.WriteXmlType(writer, parConfigType);
            writer.WriteAttributeString("Oel", this.oel);
            writer.WriteAttributeString("WaitTime", this.delayBeforeAction.ToString());
            writer.WriteAttributeString("FadeInTime", this.fadeInTime.ToString());
            writer.WriteAttributeString("FadeOutTime", this.fadeOutTime.ToString());
            writer.WriteAttributeString("LightLevel", this.LightLevel.ToString("G", (System.IFormatProvider) cultureInfo));
            // The scene is saved by id only when one is set. ReadXmlNew looks the text up by id
            // first and then by name.
            if (this.scene != null)
                writer.WriteAttributeString("Scene", this.scene.id);
            // These attributes exist only for the Syrovio configuration type. ReadXmlNew reads
            // them under the same condition, so the two must change together. ActionType is stored
            // as an integer, while RelayState is stored by enum name.
            if (parConfigType == Configuration.ConfigType.Syrovio) {
                writer.WriteAttributeString("ActionType", ((int) this.type).ToString());
                writer.WriteAttributeString("Endless", this.actionEndless.ToString());
                writer.WriteAttributeString("RelayState", this.relayState.ToString());
                writer.WriteAttributeString("RelayNumber", this.relayNr.ToString());
                writer.WriteAttributeString("ActionNumber", this.actionNr.ToString());
                writer.WriteAttributeString("ActionLoop", this.actionLoop.ToString());
            }
            // A regulated item takes its reference ballast from the mapping's regulation settings
            // and ignores its own. Any other item writes its own referenceBallast. In both cases
            // nothing is written when the chosen ballast is null.
            if (!this.isRegulated()) {
                if (this.ReferenceBallast != null)
                    writer.WriteAttributeString("ReferenceBallast", this.ReferenceBallast.id);
            } else if (parActionMapping.RegulationSettings.ReferenceBallast != null)
                writer.WriteAttributeString("ReferenceBallast", parActionMapping.RegulationSettings.ReferenceBallast.id);
            if (parActionMapping.RegulationSettings.Sensor != null)
                writer.WriteAttributeString("Sensor", parActionMapping.RegulationSettings.Sensor.id);
            writer.WriteAttributeString("Regulation", parActionMapping.RegulationSettings.Regulation.ToString());
            writer.WriteAttributeString("RegulationStart", parActionMapping.RegulationSettings.RegulationStart.ToString("G", (System.IFormatProvider) cultureInfo));
            // Packs three values into one integer: the tolerance masked to its own bits, with the
            // switch-off and do-not-switch-on flags ORed in as their mask bits. ReadXmlNew splits
            // the number back with the same masks, so the round trip holds only while the masks do
            // not overlap.
            int num2 = num1 = parActionMapping.RegulationSettings.RegulationTolerance & professionalRegulation.maskRegulationTolerance;
            int num3 = num2 | (parActionMapping.RegulationSettings.RegulationLightSwitchOff ? professionalRegulation.maskRegulationLightSwitchOff : 0);
            int num4 = num3 | (parActionMapping.RegulationSettings.RegulationLightDoNotSwitchOn ? professionalRegulation.maskRegulationLightDoNotSwitchOn : 0);
            writer.WriteAttributeString("RegulationTolerance", num4.ToString());
            // Only the bits covered by maskRegulationGeometryFactor are stored; bits outside the
            // mask are dropped.
            int num5 = num1 = parActionMapping.RegulationSettings.RegulationGeometryFactor & professionalRegulation.maskRegulationGeometryFactor;
            writer.WriteAttributeString("RegulationDaylightCorrection", num5.ToString());
            // RegulationToleranceCount and RegulationParam2 are always written as -1.
            int num6 = -1;
            writer.WriteAttributeString("RegulationToleranceCount", num6.ToString());
            int num7 = num1 = -1;
            // Param1 packs the sensor result into the low 16 bits and the arc power into the bits
            // above. This happens only when both are nonzero; otherwise -1 is written. Example:
            // sensor result 300 and arc power 200 give 300 + (200 << 16) = 13107500.
            if (parActionMapping.RegulationSettings.RegulationArcPower255Prozent != 0 && parActionMapping.RegulationSettings.RegulationSensorResult != 0)
                num7 = parActionMapping.RegulationSettings.RegulationSensorResult + ((int) parActionMapping.RegulationSettings.RegulationArcPower255Prozent << 16);
            writer.WriteAttributeString("RegulationParam1", num7.ToString());
            int num8 = num1 = -1;
            writer.WriteAttributeString("RegulationParam2", num8.ToString());
            writer.WriteAttributeString("RegulationSetPoint", parActionMapping.RegulationSettings.RegulationSetPoint.ToString("G", (System.IFormatProvider) cultureInfo));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the Action attribute by enum name, except that StoreSetPointValue is stored as
        /// "StoreRegulationLevel". ReadXmlAction maps that text back.
        /// </summary>
        public void WriteXmlAction(Common.XmlTextWriterEx writer, Configuration.ConfigType parConfigType) {
            string name;
            switch (this.itemAction) {
                case action.ActionId.StoreSetPointValue:
                    name = "StoreRegulationLevel";
                    break;
                default:
                    name = this.itemAction.ToString();
                    break;
            }
            writer.WriteAttributeString("Action", name);
        }

        /// <summary>
        /// Follows the same pattern for the Type attribute. GotoLightLevel is stored as
        /// "SetLightLevel" and ReadXmlType reverses it; every other type uses its enum name.
        /// </summary>
        public void WriteXmlType(Common.XmlTextWriterEx writer, Configuration.ConfigType parConfigType) {
            string name;
            switch (this.itemActionType) {
                case action.ActionId.GotoLightLevel:
                    name = "SetLightLevel";
                    break;
                default:
                    name = this.itemActionType.ToString();
                    break;
            }
            writer.WriteAttributeString("Type", name);
        }

        /// <summary>
        /// Writes only attributes, into an element the caller has already opened and must close.
        /// This is the format ReadXml reads. Action and type go to ID and ID2 without any name
        /// mapping, the delay goes to DelayBeforeAction and the fade-in time to FadeTime. No
        /// regulation settings are written.
        /// </summary>
        public void WriteXml(Common.XmlTextWriterEx writer) {
            System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-us");
            writer.WriteAttributeString("Oel", this.oel);
            writer.WriteAttributeString("LightLevel", this.LightLevel.ToString("G", (System.IFormatProvider) cultureInfo));
            // The ballast is written by name here, unlike WriteXmlNew, which uses the id. ReadXml
            // tries UnitGetById first and then UnitGet with the same text. Empty text is written
            // when no ballast or scene is set.
            writer.WriteAttributeString("ReferenceBallast", this.referenceBallast != null ? this.referenceBallast.name : "");
            writer.WriteAttributeString("Scene", this.scene != null ? this.scene.id : "");
            writer.WriteAttributeString("ID", this.itemAction.ToString());
            writer.WriteAttributeString("ID2", this.itemActionType.ToString());
            writer.WriteAttributeString("DelayBeforeAction", this.delayBeforeAction.ToString());
            writer.WriteAttributeString("Type", ((int) this.type).ToString());
            writer.WriteAttributeString("RelayState", this.relayState.ToString());
            writer.WriteAttributeString("RelayNumber", this.relayNr.ToString());
            writer.WriteAttributeString("FadeTime", this.fadeInTime.ToString());
            writer.WriteAttributeString("FadeOutTime", this.fadeOutTime.ToString());
            writer.WriteAttributeString("ActionNumber", this.actionNr.ToString());
            writer.WriteAttributeString("Endless", this.actionEndless.ToString());
            writer.WriteAttributeString("ActionLoop", this.actionLoop.ToString());
        }

        /// <summary>
        /// Reads an ActionItem written by WriteXmlNew. Action and Type are parsed first because
        /// isRegulated depends on both, and it decides whether the ballast goes to this item or to
        /// parActionMapping.RegulationSettings. A missing attribute falls back to the current field
        /// value, except WaitTime, which falls back to 0.
        /// </summary>
        public void ReadXmlNew(Common.XmlTextReaderEx reader, Configuration.ConfigType parConfigType,
            Configuration parConfig, actionMapping parActionMapping) {
            int parOutput = 0;
            string parOutput1 = "";
            // Id keeps the constructor-generated value when the attribute is absent.
            reader.ReadAttrString("Id", ref this.id, this.id);
            this.ReadXmlAction(reader, parConfigType);
            this.ReadXmlType(reader, parConfigType);
            // The Scene text is resolved by id and then by name. If both lookups fail, Scene
            // becomes null, replacing any earlier scene.
            reader.ReadAttrString("Scene", ref parOutput1, parOutput1);
            this.Scene = parConfig.SceneGetById(parOutput1);
            if (this.Scene == null)
                this.Scene = parConfig.SceneGetByName(parOutput1);
            reader.ReadAttrString("Oel", ref this.oel, this.oel);
            this.delayBeforeAction = reader.ReadAttrInt("WaitTime", 0);
            this.fadeInTime = reader.ReadAttrInt("FadeInTime", this.fadeInTime);
            this.fadeOutTime = reader.ReadAttrInt("FadeOutTime", this.fadeOutTime);
            // Clamps the level to 0..100 in two steps, so a stored 120 becomes 100 and -5 becomes
            // 0. A missing attribute keeps the current level, 80 by default.
            this.LightLevel = System.Math.Min(100.0, reader.ReadAttrDouble("LightLevel", this.lightLevel));
            this.LightLevel = System.Math.Max(0.0, this.LightLevel);
            if (parConfigType == Configuration.ConfigType.Syrovio) {
                try {
                    // The type defaults to the value 1 when the attribute is missing. If reading
                    // throws, SingleAction is used instead.
                    reader.ReadAttrInt("ActionType", ref parOutput, 1);
                    this.type = (action.ActionType) parOutput;
                } catch {
                    this.type = action.ActionType.SingleAction;
                }
                this.actionEndless = reader.ReadAttrBool("Endless", this.actionEndless);
                // RelayState falls back to the enum's zero value, not to the current state.
                this.relayState = (action.RelayState) reader.ReadAttrEnum("RelayState", typeof(action.RelayState), 0);
                this.relayNr = reader.ReadAttrInt("RelayNumber", this.relayNr);
                this.actionNr = reader.ReadAttrInt("ActionNumber", this.actionNr);
                this.actionLoop = reader.ReadAttrInt("ActionLoop", this.actionLoop);
            }
            // Evaluated after Action and Type are read, so it reflects the stored action and not
            // the constructor defaults.
            bool flag1 = this.isRegulated();
            string parOutput2 = "";
            reader.ReadAttrString("ReferenceBallast", ref parOutput2, parOutput2);
            unit unit2 = parConfig.UnitGetById(parOutput2);
            if (unit2 == null)
                unit2 = parConfig.UnitGet(parOutput2);
            // For an unregulated item the looked-up unit is stored even when it is null, which
            // clears any previous ballast.
            if (!flag1) {
                this.referenceBallast = unit2;
            } else {
                // If the ballast cannot be resolved, the method stops here and leaves the sensor
                // and every other regulation setting unchanged. The same happens below when the
                // sensor cannot be resolved. Fields read earlier, including the Syrovio ones, are
                // already set by then.
                if (unit2 == null)
                    return;
                parActionMapping.RegulationSettings.ReferenceBallast = unit2;
                parOutput2 = "";
                reader.ReadAttrString("Sensor", ref parOutput2, parOutput2);
                unit unit4 = parConfig.UnitGetById(parOutput2);
                if (unit4 == null)
                    unit4 = parConfig.UnitGet(parOutput2);
                if (unit4 == null)
                    return;
                parActionMapping.RegulationSettings.Sensor = unit4;
                parActionMapping.RegulationSettings.RegulationStart = System.Math.Min(100.0, reader.ReadAttrDouble("RegulationStart", parActionMapping.RegulationSettings.RegulationStart));
                parActionMapping.RegulationSettings.RegulationStart = System.Math.Max(0.0, parActionMapping.RegulationSettings.RegulationStart);
                // Regulation is parsed as an ActionId, falling back to the current setting.
                parActionMapping.RegulationSettings.Regulation = (action.ActionId) reader.ReadAttrEnum("Regulation", typeof(action.ActionId), (int) parActionMapping.RegulationSettings.Regulation);
                parActionMapping.RegulationSettings.RegulationSetPoint = System.Math.Min(100.0, reader.ReadAttrDouble("RegulationSetPoint", parActionMapping.RegulationSettings.RegulationSetPoint));
                parActionMapping.RegulationSettings.RegulationSetPoint = System.Math.Max(0.0, parActionMapping.RegulationSettings.RegulationSetPoint);
                // Builds the current packed tolerance to use as the default, so a missing
                // RegulationTolerance leaves the tolerance and both flags as they were. The value
                // read is then split with the same masks WriteXmlNew used.
                int num7 = parActionMapping.RegulationSettings.RegulationTolerance & professionalRegulation.maskRegulationTolerance;
                int num8 = num7 | (parActionMapping.RegulationSettings.RegulationLightSwitchOff ? professionalRegulation.maskRegulationLightSwitchOff : 0);
                int num9 = num8 | (parActionMapping.RegulationSettings.RegulationLightDoNotSwitchOn ? professionalRegulation.maskRegulationLightDoNotSwitchOn : 0);
                int defaultValue = num9;
                int num10 = reader.ReadAttrInt("RegulationTolerance", defaultValue);
                parActionMapping.RegulationSettings.RegulationTolerance = num10 & professionalRegulation.maskRegulationTolerance;
                // A flag is true only when all bits of its mask are set in the stored number.
                parActionMapping.RegulationSettings.RegulationLightSwitchOff = (num10 & professionalRegulation.maskRegulationLightSwitchOff) == professionalRegulation.maskRegulationLightSwitchOff;
                parActionMapping.RegulationSettings.RegulationLightDoNotSwitchOn = (num10 & professionalRegulation.maskRegulationLightDoNotSwitchOn) == professionalRegulation.maskRegulationLightDoNotSwitchOn;
                int num12 = parActionMapping.RegulationSettings.RegulationGeometryFactor & professionalRegulation.maskRegulationGeometryFactor;
                int num14 = reader.ReadAttrInt("RegulationDaylightCorrection", num12);
                parActionMapping.RegulationSettings.RegulationGeometryFactor = num14 & professionalRegulation.maskRegulationGeometryFactor;
                // A stored 0 or -1, or a missing attribute, leaves the sensor result and arc power
                // untouched. Otherwise the low 16 bits become the sensor result and the bits from
                // 16 up become the arc power, so 13107500 gives 300 and 200.
                int num15 = reader.ReadAttrInt("RegulationParam1", 0);
                if (num15 == 0 || num15 == -1)
                    return;
                parActionMapping.RegulationSettings.RegulationSensorResult = (ushort) (num15 & (int) ushort.MaxValue);
                parActionMapping.RegulationSettings.RegulationArcPower255Prozent = (ushort) ((num15 & -65536) >> 16);
            }
        }

        /// <summary>
        /// Unknown text makes Enum.Parse throw. The exception is swallowed, and itemAction keeps
        /// its previous value. Matching ignores case, so "on" and "On" both parse.
        /// </summary>
        public void ReadXmlAction(Common.XmlTextReaderEx reader, Configuration.ConfigType parConfigType) {
            try {
                string s = "";
                reader.ReadAttrString("Action", ref s, s);
                switch (s) {
                    // A missing or empty Action attribute yields None, which makes isValid false.
                    case "": s = action.ActionId.None.ToString(); break;
                    case "StoreRegulationLevel": s = action.ActionId.StoreSetPointValue.ToString(); break;
                }
                this.itemAction = (action.ActionId) System.Enum.Parse(typeof(action.ActionId), s, true);
            } catch {}
        }

        /// <summary>
        /// Mirrors ReadXmlAction for the Type attribute, mapping "SetLightLevel" back to
        /// GotoLightLevel.
        /// </summary>
        public void ReadXmlType(Common.XmlTextReaderEx reader, Configuration.ConfigType parConfigType) {
            try {
                string s = "";
                reader.ReadAttrString("Type", ref s, s);
                switch (s) {
                    // A missing Type becomes None instead of keeping GotoLastLevel, so such an
                    // item is never regulated.
                    case "": s = action.ActionId.None.ToString(); break;
                    case "SetLightLevel": s = action.ActionId.GotoLightLevel.ToString(); break;
                }
                this.itemActionType = (action.ActionId) System.Enum.Parse(typeof(action.ActionId), s, true);
            } catch {}
        }

        /// <summary>
        /// Reads the format written by WriteXml from the element the reader is on. Action and type
        /// are read before isRegulated is checked, for the same reason as in ReadXmlNew.
        /// </summary>
        public void ReadXml(Common.XmlTextReaderEx reader, Configuration parConfig, actionMapping parActionMapping) {
            int parOutput1 = 0;
            string parOutput2 = "";
            reader.ReadAttrString("Oel", ref this.oel, this.oel);
            // The level is capped at 100, so a stored 150 becomes 100.
            this.LightLevel = System.Math.Min(100.0, reader.ReadAttrDouble("LightLevel", this.lightLevel));
            reader.ReadAttrString("Scene", ref parOutput2, parOutput2);
            this.Scene = parConfig.SceneGetById(parOutput2);
            if (this.Scene == null)
                this.Scene = parConfig.SceneGetByName(parOutput2);
            this.relayState = (action.RelayState) reader.ReadAttrEnum("RelayState", typeof(action.RelayState), 0);
            this.relayNr = reader.ReadAttrInt("RelayNumber", this.relayNr);
            this.fadeInTime = reader.ReadAttrInt("FadeTime", this.fadeInTime);
            this.fadeOutTime = reader.ReadAttrInt("FadeOutTime", this.fadeOutTime);
            this.actionNr = reader.ReadAttrInt("ActionNumber", this.actionNr);
            this.actionEndless = reader.ReadAttrBool("Endless", this.actionEndless);
            this.actionLoop = reader.ReadAttrInt("ActionLoop", this.actionLoop);
            // ID falls back to the enum's zero value when missing, while ID2 falls back to the
            // current action type.
            this.itemAction = (action.ActionId) reader.ReadAttrEnum("ID", typeof(action.ActionId), 0);
            this.itemActionType = (action.ActionId) reader.ReadAttrEnum("ID2", typeof(action.ActionId), (int) this.itemActionType);
            this.delayBeforeAction = reader.ReadAttrInt("DelayBeforeAction", this.delayBeforeAction);
            if (!this.isRegulated()) {
                parOutput2 = "";
                reader.ReadAttrString("ReferenceBallast", ref parOutput2, parOutput2);
                this.ReferenceBallast = parConfig.UnitGetById(parOutput2);
                if (this.ReferenceBallast == null)
                    this.ReferenceBallast = parConfig.UnitGet(parOutput2);
            } else {
                parOutput2 = "";
                reader.ReadAttrString("ReferenceBallast", ref parOutput2, parOutput2);
                unit unit3 = parConfig.UnitGetById(parOutput2);
                if (unit3 == null)
                    unit3 = parConfig.UnitGet(parOutput2);
                // Returning here, or at the sensor check below, also skips the Type read at the
                // end, so type keeps its current value.
                if (unit3 == null)
                    return;
                parActionMapping.RegulationSettings.ReferenceBallast = unit3;
                parOutput2 = "";
                reader.ReadAttrString("Sensor", ref parOutput2, parOutput2);
                unit unit5 = parConfig.UnitGetById(parOutput2);
                if (unit5 == null)
                    unit5 = parConfig.UnitGet(parOutput2);
                if (unit5 == null)
                    return;
                parActionMapping.RegulationSettings.Sensor = unit5;
                parActionMapping.RegulationSettings.Regulation = (action.ActionId) reader.ReadAttrEnum("Regulation", typeof(action.ActionId), (int) parActionMapping.RegulationSettings.Regulation);
                parActionMapping.RegulationSettings.RegulationStart = System.Math.Min(100.0, reader.ReadAttrDouble("RegulationStart", parActionMapping.RegulationSettings.RegulationStart));
                parActionMapping.RegulationSettings.RegulationStart = System.Math.Max(0.0, parActionMapping.RegulationSettings.RegulationStart);
                parActionMapping.RegulationSettings.RegulationSetPoint = System.Math.Min(100.0, reader.ReadAttrDouble("RegulationSetPoint", parActionMapping.RegulationSettings.RegulationSetPoint));
                parActionMapping.RegulationSettings.RegulationSetPoint = System.Math.Max(0.0, parActionMapping.RegulationSettings.RegulationSetPoint);
            }
            // Type in this format holds the integer ActionType that WriteXml wrote. If reading
            // throws, SingleAction is used.
            try {
                reader.ReadAttrInt("Type", ref parOutput1, 1);
                this.type = (action.ActionType) parOutput1;
            } catch {
                this.type = action.ActionType.SingleAction;
            }
        }
    }
}
