/*
 * Turns one configured regulation function into up to four sets of Syrovio actions, one each for
 * the On, Off, OnOff and movement sensor stubs. Convert stores the function and the mode, reads
 * the actuator groups and sensor devices from the stubs through base-class helpers, and resolves
 * the reference ballast. It rejects the function when a required part is missing. Only after these
 * checks does it call the four SetUp methods, which share the resolved ballast id, the first
 * brightness sensor and the mode flag through fields. Each SetUp method builds short, long, double
 * press and movement actions and stores them in its own base-class slot.
 */
using System;
using System.Diagnostics;
using XmlLibraryMappingFunctions;
using XMLSolrodorConfig;
using XmlLib;
using DaliControl.Core.Devices;

namespace DaliControl.Core.SyrovioDownload
{
    /// <summary>
    /// Auxiliary class for Syrovio Download 
    /// - convert one syrovio bins regulation function stubs to syrovio functions (sensor driven for half-automatic or full-automatic regulation)
    /// </summary>
    internal class ConvertFunctionFromRegulationPirSensorDriven : ConvertFunctionBase 
    {
        #region constants
        /// <summary>
        /// DIMMING REGULATION - HALF AUTOMATIC
        /// </summary>
        private const string FunctionStubActuatorsHalfId      = "id-Solrodor-FunctionSyrovioRegualtionHalfAutomatic-ActuatorStub";
        /// <summary>
        /// Stub ids for half-automatic mode. Convert picks each one or its full-automatic twin
        /// below depending on _fullAutomated.
        /// </summary>
        private const string FunctionStubSensorsOnHalfId      = "id-Solrodor-FunctionSyrovioRegualtionHalfAutomatic-SensorStubOn";
        private const string FunctionStubSensorsOffHalfId     = "id-Solrodor-FunctionSyrovioRegualtionHalfAutomatic-SensorStubOff";
        private const string FunctionStubSensorsOnOffHalfId   = "id-Solrodor-FunctionSyrovioRegualtionHalfAutomatic-SensorStubOnOff";
        private const string FunctionStubSensorsMovingHalfId  = "id-Solrodor-FunctionSyrovioRegualtionHalfAutomatic-MovementSensorStub";
        private const string FunctionStubSensorsBrightnessHalfId  = "id-Solrodor-FunctionSyrovioRegualtionHalfAutomatic-BrightnessSensorStub";
        /// <summary>
        /// The ballast and wait-time parameter type ids are the same strings in both modes, so for
        /// these two lookups the mode flag makes no difference.
        /// </summary>
        private const string BallastEnumParameterTypeHalfId   = "id-Solrodor-BallastEnumeration";
        private const string WaitTimeParameterTypeHalfId      = "id-ParamTypeRegulationAutomaticWaitTime";
        /// <summary>
        /// DIMMING REGULATION - FULL AUTOMATIC
        /// </summary>
        private const string FunctionStubActuatorsFullId      = "id-Solrodor-FunctionSyrovioRegualtionFullAutomatic-ActuatorStub";
        /// <summary>
        /// Full-automatic stub ids. They differ from the half-automatic ones only in the mode part
        /// of the string, so each ternary in Convert selects between a matching pair.
        /// </summary>
        private const string FunctionStubSensorsOnFullId      = "id-Solrodor-FunctionSyrovioRegualtionFullAutomatic-SensorStubOn";
        private const string FunctionStubSensorsOffFullId     = "id-Solrodor-FunctionSyrovioRegualtionFullAutomatic-SensorStubOff";
        private const string FunctionStubSensorsOnOffFullId   = "id-Solrodor-FunctionSyrovioRegualtionFullAutomatic-SensorStubOnOff";
        private const string FunctionStubSensorsMovingFullId  = "id-Solrodor-FunctionSyrovioRegualtionFullAutomatic-MovementSensorStub";
        private const string FunctionStubSensorsBrightnessFullId  = "id-Solrodor-FunctionSyrovioRegualtionFullAutomatic-BrightnessSensorStub";
        private const string BallastEnumParameterTypeFullId   = "id-Solrodor-BallastEnumeration";
        private const string WaitTimeParameterTypeFullId      = "id-ParamTypeRegulationAutomaticWaitTime";
        #endregion

        /// <summary>
        /// Syrovio id of the reference ballast. Convert resolves it before any SetUp method runs
        /// and returns early when it is empty, so every regulation action built later gets a
        /// non-empty value.
        /// </summary>
        private string _ballastId = "";
        /// <summary>
        /// Chooses the Full or Half stub ids. It also decides whether movement starts regulation
        /// itself (true) or only switches it off after the wait time (false).
        /// </summary>
        private bool _fullAutomated = false;

        /// <summary>
        /// Convert a regulation function stub which can be added to app bin's library to a regulation function for download to bins
        /// </summary>
        /// <param name="easyRegulationFunctionToConvert">reg. function to convert</param>
        public bool Convert(DaliControl.Core.Functions.IFunction easyRegulationFunctionToConvert, bool fullAutomated) 
        {
            // Both values are kept in fields because the SetUp methods read them instead of taking
            // parameters. Name and Id are read on the next line, so a null function fails right
            // here.
            this.FunctionToConvert = easyRegulationFunctionToConvert;
            this._fullAutomated = fullAutomated;
            Log.Logger.SLogByLine(TraceLevel.Info,"Convert is called for function: " + this.FunctionToConvert.Name + " - ID: " + this.FunctionToConvert.Id);
            // *** get first group in function ***
            this.ActuatorGroups = this.GetActuatorGroupsFromFunctionStub(this._fullAutomated?FunctionStubActuatorsFullId:FunctionStubActuatorsHalfId);
            // Without actuator groups there is no ballast to reference, so the function is dropped
            // and false returned before any sensor lookup.
            if ((this.ActuatorGroups == null)||(this.ActuatorGroups.Length == 0))
            {
                Log.Logger.SLogByLine(TraceLevel.Error,"No groups found - function will be ignored!!!");
                return false;
            }
            // *** get virtual devices assigned to stub function - sensor channel stub ***
            this.VirtualDevicesStubOn = this.GetSensorDevicesFromFunctionStub(this._fullAutomated?FunctionStubSensorsOnFullId:FunctionStubSensorsOnHalfId);
            // All five sensor stubs are read up front. On, Off and OnOff may come back null or
            // empty, which only makes their SetUp method skip. Brightness and movement are
            // mandatory and are checked next.
            this.VirtualDevicesStubOff = this.GetSensorDevicesFromFunctionStub(this._fullAutomated?FunctionStubSensorsOffFullId:FunctionStubSensorsOffHalfId);
            this.VirtualDevicesStubOnOff = this.GetSensorDevicesFromFunctionStub(this._fullAutomated?FunctionStubSensorsOnOffFullId:FunctionStubSensorsOnOffHalfId);
            this.VirtualDevicesStubBright = this.GetSensorDevicesFromFunctionStub(this._fullAutomated?FunctionStubSensorsBrightnessFullId:FunctionStubSensorsBrightnessHalfId);
            this.VirtualDevicesStubMove = this.GetSensorDevicesFromFunctionStub(this._fullAutomated?FunctionStubSensorsMovingFullId:FunctionStubSensorsMovingHalfId);
            // Every regulation action casts VirtualDevicesStubBright[0].Device to DaliDevice and
            // uses its SolrodorId, so the first entry must exist and carry a device. Further brightness
            // sensors are never used.
            if ((this.VirtualDevicesStubBright == null)||(this.VirtualDevicesStubBright.Length == 0)||(this.VirtualDevicesStubBright[0].Device == null))
            {
                Log.Logger.SLogByLine(TraceLevel.Error,"No brightness sensor found - function will be ignored!!!");
                return false;
            }
            // The movement stub is required. Passing this check also means SetUpFunctionMove
            // always gets past its own guard and returns true.
            if ((this.VirtualDevicesStubMove == null)||(this.VirtualDevicesStubMove.Length == 0)||(this.VirtualDevicesStubMove[0].Device == null))
            {
                Log.Logger.SLogByLine(TraceLevel.Error,"No movement sensor found - function will be ignored!!!");
                return false;
            }
            // The ballast parameter holds a reference to a ballast chosen in the configuration, or
            // a placeholder when none was chosen.
            this._ballastId = this.GetSingleAttributeValueFromListByParameterTypeId(this._fullAutomated?BallastEnumParameterTypeFullId:BallastEnumParameterTypeHalfId);
            // DefaultEnumerant and "0" are both treated as no choice. In that case the first
            // ballast found across the actuator groups becomes the reference.
            if((this._ballastId == "DefaultEnumerant")||(this._ballastId == "0"))
            {
                Log.Logger.SLogByLine(TraceLevel.Error,"No reference ballast found - we try using the first ballast found in group(s)!!!");
                this._ballastId = GetSyrovioIdFromFirstBallast(this.ActuatorGroups);
            }
            else
            {
                // The configured reference is translated into the Syrovio id of the matching
                // ballast inside this function's groups.
                this._ballastId = GetSyrovioIdFromBallastWithRefId(this._ballastId,this.ActuatorGroups);
            }
            // An empty id means neither lookup found a ballast, so no regulation action could name
            // its reference and the function is rejected.
            if(this._ballastId == "")
            {
                Log.Logger.SLogByLine(TraceLevel.Error,"No reference ballast found - function will be ignored!!!");
                return false;
            }
            // In half-automatic mode, movement only switches regulation off, so regulation can
            // start only from an On or OnOff button. If neither stub yields a Syrovio id, the
            // function is rejected. Full-automatic mode needs no button because movement starts
            // regulation itself.
            if((!this._fullAutomated)&&(this.GetSyrovioIdFromFirstSensor(VirtualDevicesStubOn).Length == 0)&&(this.GetSyrovioIdFromFirstSensor(VirtualDevicesStubOnOff).Length == 0))
            {
                Log.Logger.SLogByLine(TraceLevel.Error,"No button to activate regulation found - function will be ignored!!!");
                return false;
            }
            // All four SetUp calls always run, because the result is merged with a conditional
            // rather than a short-circuit operator. ok ends true if any of them built actions.
            // Since the movement stub was checked above, SetUpFunctionMove returns true, so
            // Convert returns true whenever it gets this far.
            bool ok = this.SetUpFunctionOn();
            ok = this.SetUpFunctionOff() ? true : ok;
            ok = this.SetUpFunctionOnOff() ? true : ok;
            ok = this.SetUpFunctionMove() ? true : ok;
            return ok;
        }

        /// <summary>
        /// Set up function for vallue ON
        /// </summary>
        private bool SetUpFunctionOn()
        {
            // Buttons on the On stub start regulation, dim up and store the level. Returns false
            // without touching ActionTypesOn when no On sensor is assigned.
            Log.Logger.SLogByLine(TraceLevel.Info, "SetUpFunctionOn stub");
            // --- function not used ---
            if (this.VirtualDevicesStubOn == null || VirtualDevicesStubOn.Length == 0) return false;

            //actionType(s) and device ids
            ActionTypesForFunctions allActionTypes = new ActionTypesForFunctions();
            // --- short press ---
            allActionTypes.AtShortPress = new ActionType();
            // Action ids are the function id plus a fixed suffix. The suffix names the press type
            // and stub, so ids stay distinct across the four stubs; for function id F1 this gives
            // F1_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON.
            allActionTypes.AtShortPress.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON";
            allActionTypes.AtShortPress.Attributes.Type.Value = "ShortPress";
            string txtAction = "ShortPress, On, Regulation, " + this._ballastId + ", " + ((DaliDevice)this.VirtualDevicesStubBright[0].Device).SolrodorId;
            Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", txtAction);
            // The item id repeats the action id with a -sub-N ending, where N counts the items
            // inside one action type.
            ActionItemType item = allActionTypes.AtShortPress.AddNewActionItem();
            item.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON-sub-1";
            item.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.RegulationOn; 
            // Type BallastReferenceSensorReference goes with the two fields below. It ties
            // regulation to the resolved reference ballast and the SolrodorId of the first brightness
            // sensor, which must be a DaliDevice or the cast throws.
            item.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.BallastReferenceSensorReference.ToString();
            item.Attributes.ReferenceBallast.Value = this._ballastId;
            item.Attributes.Sensor.Value = ((DaliDevice)VirtualDevicesStubBright[0].Device).SolrodorId;
            // --- long press ---
            allActionTypes.AtLongPress = new ActionType();
            allActionTypes.AtLongPress.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-ON";
            allActionTypes.AtLongPress.Attributes.Type.Value = "LongPress";
            txtAction = "LongPress, DimmUp, " + this._ballastId;
            Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", txtAction);
            item = allActionTypes.AtLongPress.AddNewActionItem();
            item.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-ON-sub-1";
            // The long-press item carries only the action, with no ballast or sensor reference.
            item.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.DimmUp; 
            // --- double press ---
            allActionTypes.AtDoublePress = new ActionType();
            allActionTypes.AtDoublePress.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-DoublePressAction-ON";
            allActionTypes.AtDoublePress.Attributes.Type.Value = "DoublePress";
            txtAction = "DoublePress, StoreRegulationLevel, " + this._ballastId + ", " + ((DaliDevice)this.VirtualDevicesStubBright[0].Device).SolrodorId;
            Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", txtAction);
            item = allActionTypes.AtDoublePress.AddNewActionItem();
            item.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-DoublePressAction-ON-sub-1";
            // The double-press item also carries only the action value, although the log line
            // above lists the ballast and sensor.
            item.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.StoreRegulationLevel; 
           // --- movement ---
            allActionTypes.AtMovement = new ActionType();
            allActionTypes.AtMovement.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON";
            allActionTypes.AtMovement.Attributes.Type.Value = "Movement";
            txtAction = "Movement, None";
            Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", txtAction);
            item = allActionTypes.AtMovement.AddNewActionItem();
            item.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON-sub-1";
            // Movement gets an explicit NoAction item, so all four press types are always filled
            // for this stub.
            item.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.NoAction; 

            // Hands the four action types to the base-class helper. The result lands in
            // ActionTypesOn, the slot for this stub.
            this.ActionTypesOn = AddActionTypesIfUsed(allActionTypes.AtShortPress, allActionTypes.AtLongPress,allActionTypes.AtDoublePress,allActionTypes.AtMovement);

			return true;
        }


        /// <summary>
        /// Set up function for vallue OFF
        /// </summary>
        private bool SetUpFunctionOff() 
        {
            // Buttons on the Off stub end regulation and dim down. Returns false and leaves
            // ActionTypesOff unset when no Off sensor is assigned.
            Log.Logger.SLogByLine(TraceLevel.Info, "SetUpFunctionOff stub");
            // --- function not used ---
            if (this.VirtualDevicesStubOff == null || VirtualDevicesStubOff.Length == 0) return false;

            //actionType(s) and device ids
            ActionTypesForFunctions allActionTypes = new ActionTypesForFunctions();
            // --- short press ---
            allActionTypes.AtShortPress = new ActionType();
            allActionTypes.AtShortPress.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-OFF";
            allActionTypes.AtShortPress.Attributes.Type.Value = "ShortPress";
            string txtAction = "ShortPress, Off";
            Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", txtAction);
            ActionItemType item = allActionTypes.AtShortPress.AddNewActionItem();
            item.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-OFF-sub-1";
            // RegulationOff needs no ballast or sensor reference, so this item sets only its
            // action, unlike the RegulationOn items.
            item.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.RegulationOff; 
            // --- long press ---
            allActionTypes.AtLongPress = new ActionType();
            allActionTypes.AtLongPress.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-OFF";
            allActionTypes.AtLongPress.Attributes.Type.Value = "LongPress";
            txtAction = "LongPress, DimmDown ";
            Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", txtAction);
            item = allActionTypes.AtLongPress.AddNewActionItem();
            item.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-OFF-sub-1";
            // Long press dims down, the counterpart of DimmUp on the On stub.
            item.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.DimmDown; 
            // --- double press ---
            allActionTypes.AtDoublePress = new ActionType();
            allActionTypes.AtDoublePress.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-DoublePressAction-OFF";
            allActionTypes.AtDoublePress.Attributes.Type.Value = "DoublePress";
            txtAction = "DoublePress, None ";
            Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", txtAction);
            item = allActionTypes.AtDoublePress.AddNewActionItem();
            item.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-DoublePressAction-OFF-sub-1";
            // Double press and movement do nothing on this stub. They are still built with
            // NoAction items like the other press types.
            item.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.NoAction; 
            // --- movement ---
            allActionTypes.AtMovement = new ActionType();
            allActionTypes.AtMovement.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-OFF";
            allActionTypes.AtMovement.Attributes.Type.Value = "Movement";
            txtAction = "Movement, None ";
            Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", txtAction);
            item = allActionTypes.AtMovement.AddNewActionItem();
            item.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-OFF-sub-1";
            item.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.NoAction;

            // The Off actions go to ActionTypesOff, kept apart from the On and OnOff slots.
            this.ActionTypesOff = AddActionTypesIfUsed(allActionTypes.AtShortPress, allActionTypes.AtLongPress,allActionTypes.AtDoublePress,allActionTypes.AtMovement);
			return true;
        }

        /// <summary>
        /// Set up function for OnOff
        /// </summary>
        private bool SetUpFunctionOnOff() 
        {
            // A single OnOff button toggles regulation, dims in both directions and stores the
            // level. Returns false and leaves ActionTypesOnOff unset when no OnOff sensor is
            // assigned.
            Log.Logger.SLogByLine(TraceLevel.Info, "SetUpFunctionOnOff stub");
            // --- function not used ---
            if (this.VirtualDevicesStubOnOff == null || VirtualDevicesStubOnOff.Length == 0) return false;

            // --- get action types ---
            ActionTypesForFunctions allActionTypes = new ActionTypesForFunctions();
            // short press
            allActionTypes.AtShortPress = new ActionType();
            allActionTypes.AtShortPress.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON-OFF";
            allActionTypes.AtShortPress.Attributes.Type.Value = "ShortPress";
            string txtAction = "ShortPress, Toggle, Regulation, " + this._ballastId + ", " + ((DaliDevice)this.VirtualDevicesStubBright[0].Device).SolrodorId;
            Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", txtAction);
            ActionItemType item = allActionTypes.AtShortPress.AddNewActionItem();
            item.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON-OFF-sub-1";
            // ToggleRegulationValue takes the same ballast-and-sensor reference as RegulationOn,
            // so the same rules apply: a resolved ballast id and a DaliDevice brightness sensor.
            item.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.ToggleRegulationValue; 
            item.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.BallastReferenceSensorReference.ToString();
            item.Attributes.ReferenceBallast.Value = this._ballastId;
            item.Attributes.Sensor.Value = ((DaliDevice)VirtualDevicesStubBright[0].Device).SolrodorId;
            // --- long press ---
            allActionTypes.AtLongPress = new ActionType();
            allActionTypes.AtLongPress.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-ON-OFF";
            allActionTypes.AtLongPress.Attributes.Type.Value = "LongPress";
            txtAction = "LongPress, DimmUpDown ";
            Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", txtAction);
            item = allActionTypes.AtLongPress.AddNewActionItem();
            item.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-ON-OFF-sub-1";
            // DimmUpDown lets one long press serve both directions, replacing the separate DimmUp
            // and DimmDown of the On and Off stubs.
            item.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.DimmUpDown; 
            // --- double press ---
            allActionTypes.AtDoublePress = new ActionType();
            allActionTypes.AtDoublePress.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-DoublePressAction-ON-OFF";
            allActionTypes.AtDoublePress.Attributes.Type.Value = "DoublePress";
            txtAction = "DoublePress, StoreRegulationLevel ";
            Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", txtAction);
            item = allActionTypes.AtDoublePress.AddNewActionItem();
            item.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-DoublePressAction-ON-OFF-sub-1";
            // Store-level item with only its action value set, as on the On stub.
            item.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.StoreRegulationLevel; 
            // --- movement ---
            allActionTypes.AtMovement = new ActionType();
            allActionTypes.AtMovement.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON-OFF";
            allActionTypes.AtMovement.Attributes.Type.Value = "Movement";
            txtAction = "Movement, None ";
            Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", txtAction);
            item = allActionTypes.AtMovement.AddNewActionItem();
            item.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON-OFF-sub-1";
            item.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.NoAction;

            // Stored in ActionTypesOnOff, alongside the separate On and Off slots.
            this.ActionTypesOnOff = AddActionTypesIfUsed(allActionTypes.AtShortPress, allActionTypes.AtLongPress,allActionTypes.AtDoublePress,allActionTypes.AtMovement);
			return true;
        }

		/// <summary>
		/// Builds the actions of the movement stub. Its button presses do nothing, and movement
		/// either starts regulation and later switches it off, or only switches it off, depending
		/// on _fullAutomated.
		/// </summary>
		private bool SetUpFunctionMove()
		{
			Log.Logger.SLogByLine(TraceLevel.Info,"SetUpFunctionMoving stub");
			// --- function not used ---
			if (this.VirtualDevicesStubMove == null || VirtualDevicesStubMove.Length == 0) return false;
			// Appending three zeros to the configured decimal value multiplies it by a thousand as
			// text, so a setting of 30 becomes the wait time 30000.
			string waitTime = GetSingleAttributeValueFromListByParameterTypeId(this._fullAutomated?WaitTimeParameterTypeFullId:WaitTimeParameterTypeHalfId) + "000";

			//actionType(s) and device ids
			ActionTypesForFunctions allActionTypes = new ActionTypesForFunctions();
			// some(Movement) -> All -> On -> Regulation(2 x (Wait, Off))
			// short press
			allActionTypes.AtShortPress = new ActionType();
			allActionTypes.AtShortPress.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-MOVE";
			allActionTypes.AtShortPress.Attributes.Type.Value = "ShortPress";
			string txtAction = "ShortPress, None ";
			Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", txtAction);
			ActionItemType item = allActionTypes.AtShortPress.AddNewActionItem();
			item.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-MOVE-sub-1";
			// The three button press types on the movement stub all map to NoAction.
			item.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.NoAction; 
			// --- long press ---
			allActionTypes.AtLongPress = new ActionType();
			allActionTypes.AtLongPress.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-MOVE";
			allActionTypes.AtLongPress.Attributes.Type.Value = "LongPress";
			txtAction = "LongPress, None";
			Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", txtAction);
			item = allActionTypes.AtLongPress.AddNewActionItem();
			item.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-MOVE-sub-1";
			item.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.NoAction;
			// --- double press ---
			allActionTypes.AtDoublePress = new ActionType();
			allActionTypes.AtDoublePress.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-DoublePressAction-MOVE";
			allActionTypes.AtDoublePress.Attributes.Type.Value = "DoublePress";
			txtAction = "DoublePress, None";
			Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", txtAction);
			item = allActionTypes.AtDoublePress.AddNewActionItem();
			item.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-DoublePressAction-MOVE-sub-1";
			item.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.NoAction; 
			// --- movement ---
			allActionTypes.AtMovement = new ActionType();
			allActionTypes.AtMovement.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-MOVE";
			allActionTypes.AtMovement.Attributes.Type.Value = "Movement";
			// Full-automatic mode puts two items into one movement action, in order: sub-1 starts
			// regulation with the ballast and brightness references, and sub-2 switches it off
			// after the wait time.
			if(this._fullAutomated)
			{
				txtAction = "Movement, On, Regulation, " + this._ballastId + ", " + ((DaliDevice)this.VirtualDevicesStubBright[0].Device).SolrodorId + ", Wait=" + waitTime + ", Off";
				Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", txtAction);
				// Same ballast-and-sensor reference as the button RegulationOn items, built from
				// the shared _ballastId and first brightness sensor.
				item = allActionTypes.AtMovement.AddNewActionItem();
				item.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-MOVE-sub-1";
				item.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.RegulationOn; 
				item.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.BallastReferenceSensorReference.ToString();
				item.Attributes.ReferenceBallast.Value = this._ballastId;
				item.Attributes.Sensor.Value = ((DaliDevice)VirtualDevicesStubBright[0].Device).SolrodorId;
				item = allActionTypes.AtMovement.AddNewActionItem();
				item.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-MOVE-sub-2";
				item.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.RegulationOff; 
				// The wait time is set as a string on the switch-off item only, not on the
				// switch-on item.
				item.Attributes.WaitTime.StringValue = waitTime;
			}
			else
			{
				// Half-automatic mode has a single item that only switches regulation off after
				// the wait time. Starting regulation is left to the On or OnOff button whose
				// presence Convert checked earlier.
				txtAction = "Movement, Wait=" + waitTime + ", Off ";
				Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", txtAction);
				item = allActionTypes.AtMovement.AddNewActionItem();
				item.Attributes.Id.Value = this.FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-MOVE-sub-1";
				item.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.RegulationOff; 
				item.Attributes.WaitTime.StringValue = waitTime;
			}

			// Stored in ActionTypesMove. Because Convert guaranteed a movement sensor, this slot
			// is always filled when conversion succeeds.
			this.ActionTypesMove = AddActionTypesIfUsed(allActionTypes.AtShortPress, allActionTypes.AtLongPress, allActionTypes.AtDoublePress, allActionTypes.AtMovement);
			return true;
		}
    }
}
