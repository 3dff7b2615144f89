/*
 * Turns an easy switching function into on, off and toggle action lists. Convert stores the
 * function and reads its actuator groups from the actuator stub. It gives up if there are none,
 * and otherwise reads the three sensor stubs. SetUpFunctionOn, SetUpFunctionOff and
 * SetUpFunctionOnOff each work on one stub's devices: each builds a short-press action, adds a
 * movement action when GetFirstPirSensor finds a sensor, and writes the result to its own list
 * field. All three read FunctionToConvert, whose Id prefixes every action Id, so Convert must set
 * it before any setup runs.
 */
using DaliControl.Core.Functions;
using System;
using System.Diagnostics;
using XMLSolrodorConfig;

namespace DaliControl.Core.SyrovioDownload
{
    /// <summary>
    /// Used to convert the old easy switching functions to the new "LightOnAndOff" function.
    /// </summary>
    public class ConvertFunctionFromSwitch : ConvertFunctionBase
    {
        /// <summary>
        /// Ids of the stubs read from the function: the actuator stub gives the lighting groups,
        /// and each sensor stub gives the devices whose actions switch on, switch off or toggle.
        /// </summary>
        const string FunctionStubActuatorsId = "id-Solrodor-FunctionSyrovioSwitch-ActuatorStub";
        const string FunctionStubSensorsOnId = "id-Solrodor-FunctionSyrovioSwitch-SensorStubOn";
        const string FunctionStubSensorsOffId = "id-Solrodor-FunctionSyrovioSwitch-SensorStubOff";
        const string FunctionStubSensorsOnOffId = "id-Solrodor-FunctionSyrovioSwitch-SensorStubOnOff";

        /// <summary>
        /// Convert a function of type easy switching to a function of toggle nature.
        /// </summary>
        /// <param name="easySwitchingFunctionToConvert">The CUT easy switching function to convert.</param>
        /// <returns>true if the function is successfully converted.</returns>
        public bool Convert(IFunction easySwitchingFunctionToConvert)
        {
            // Set first, because the setup methods below build every action Id from this field's
            // Id.
            FunctionToConvert = easySwitchingFunctionToConvert;

            Log.Logger.SLogByLine(TraceLevel.Info, "Convert is called for function: " + FunctionToConvert.Name + " - ID: " + FunctionToConvert.Id);

            //Get virtual device actuator group(s)
            ActuatorGroups = GetActuatorGroupsFromFunctionStub(FunctionStubActuatorsId);
            // When no group is found, the sensor stubs are not read and no action list is built,
            // so the result is false.
            if (ActuatorGroups == null || ActuatorGroups.Length == 0)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, "No groups found - function will be ignored!!!");
                return false;
            }

            //Get virtual device sensors group(s)
            VirtualDevicesStubOn = GetSensorDevicesFromFunctionStub(FunctionStubSensorsOnId);
            // Each setup method treats a null or empty array from these lookups as an unused stub
            // and returns false without building anything.
            VirtualDevicesStubOff = GetSensorDevicesFromFunctionStub(FunctionStubSensorsOffId);
            VirtualDevicesStubOnOff = GetSensorDevicesFromFunctionStub(FunctionStubSensorsOnOffId);
            // Every setup is called unconditionally and can only raise the flag, so all three
            // lists are built even after one succeeds; a plain || would skip the later calls.
            // Example: On has no devices, Off has devices and OnOff has none, which gives false,
            // true, false and a result of true.
            bool isConverted = SetUpFunctionOn();
            isConverted = SetUpFunctionOff() ? true : isConverted;
            isConverted = SetUpFunctionOnOff() ? true : isConverted;

            // True when at least one of the three stubs had sensor devices; a function with groups
            // but no sensors returns false.
            return isConverted;
        }

        /// <summary>
        /// Builds switch-on actions for the On stub's devices into ActionTypesOn; when that stub
        /// has no devices it returns false and leaves ActionTypesOn unassigned.
        /// </summary>
        private bool SetUpFunctionOn()
        {
            Log.Logger.SLogByLine(TraceLevel.Info, "SetUpFunctionOn stub");

            if (VirtualDevicesStubOn == null || VirtualDevicesStubOn.Length == 0)
            {
                return false;
            }

            ActionTypesForFunctions ActionTypesFn = new ActionTypesForFunctions();

            //Create action-ShortPress
            ActionTypesFn.AtShortPress = new ActionType();
            // Ids are the function Id, an underscore and a fixed suffix, so they differ between
            // functions; for a function Id F7 this gives
            // F7_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON.
            ActionTypesFn.AtShortPress.Attributes.Id.Value = FunctionToConvert.Id + "_" + "id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON";
            ActionTypesFn.AtShortPress.Attributes.Type.Value = "ShortPress";

            //Create action-subAction SetLightLevelTo100
            string actionText = string.Format("{0}, {1}, {2}, {3} ", ActionTypesFn.AtShortPress.Attributes.Type.Value, "On", "SetLightLevel", 100);
            // actionText only feeds the log and has no effect on the action that is built.
            Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", actionText);

            ActionItemType SubActionLightLevelTo100 = ActionTypesFn.AtShortPress.AddNewActionItem();
            SubActionLightLevelTo100.Attributes.Id.Value = FunctionToConvert.Id + "_" + "id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON-sub-1";
            SubActionLightLevelTo100.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.SetLightLevel;
            SubActionLightLevelTo100.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.On.ToString();
            // The level is set through StringValue as the text "100", paired with type On and
            // action SetLightLevel.
            SubActionLightLevelTo100.Attributes.LightLevel.StringValue = "100";


            //Add Pir movement actions
            if (GetFirstPirSensor(VirtualDevicesStubOn) != null)
            {
                //Create action-Movement
                ActionTypesFn.AtMovement = new ActionType();
                // Only reached when a PIR sensor is among the On devices; otherwise this method
                // never assigns AtMovement.
                ActionTypesFn.AtMovement.Attributes.Id.Value = FunctionToConvert.Id + "_" + "id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON";
                ActionTypesFn.AtMovement.Attributes.Type.Value = "Movement";

                //Create action-subAction SetLightLevelTo100
                actionText = string.Format("{0}, {1}, {2}, {3} ", ActionTypesFn.AtMovement.Attributes.Type.Value, "On", "SetLightLevel", 100);
                Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", actionText);

                SubActionLightLevelTo100 = ActionTypesFn.AtMovement.AddNewActionItem();
                SubActionLightLevelTo100.Attributes.Id.Value = FunctionToConvert.Id + "_" + "id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON-sub-1";
                SubActionLightLevelTo100.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.SetLightLevel;
                SubActionLightLevelTo100.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.On.ToString();
                // Same level and type as the short-press item, so motion and a short press both
                // switch the groups to 100.
                SubActionLightLevelTo100.Attributes.LightLevel.StringValue = "100";

            }

            //Convert to ActionTypes-list
            ActionTypesOn = AddActionTypesIfUsed(ActionTypesFn.AtShortPress, ActionTypesFn.AtLongPress, ActionTypesFn.AtDoublePress, ActionTypesFn.AtMovement);
            // Reaching here means the On stub had devices, whether or not a movement action was
            // added.
            return true;
        }


        /// <summary>
        /// Works like SetUpFunctionOn but for the Off stub, writing ActionTypesOff, with SwitchOff
        /// as the action of both sub-items.
        /// </summary>
        private bool SetUpFunctionOff()
        {
            Log.Logger.SLogByLine(TraceLevel.Info, "SetUpFunctionOff stub");

            if (VirtualDevicesStubOff == null || VirtualDevicesStubOff.Length == 0)
            {
                return false;
            }

            ActionTypesForFunctions ActionTypesFn = new ActionTypesForFunctions();

            //Create action-ShortPress
            ActionTypesFn.AtShortPress = new ActionType();
            ActionTypesFn.AtShortPress.Attributes.Id.Value = FunctionToConvert.Id + "_" + "id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-OFF";
            ActionTypesFn.AtShortPress.Attributes.Type.Value = "ShortPress";

            //Create action-subAction SwitchOff
            string actionText = string.Format("{0}, {1}", ActionTypesFn.AtShortPress.Attributes.Type.Value, "Off");
            Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", actionText);

            ActionItemType SubActionLightLevelTo0 = ActionTypesFn.AtShortPress.AddNewActionItem();
            SubActionLightLevelTo0.Attributes.Id.Value = FunctionToConvert.Id + "_" + "id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-OFF-sub-1";
            // SwitchOff needs no level, so unlike the On items neither Type nor LightLevel is set
            // on this item.
            SubActionLightLevelTo0.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.SwitchOff;

            
            //Add Pir movement actions
            if (GetFirstPirSensor(VirtualDevicesStubOff) != null)
            {
                //Create action-Movement
                ActionTypesFn.AtMovement = new ActionType();
                // The Id suffix ends in OFF, which keeps it apart from the On and toggle movement
                // Ids of the same function.
                ActionTypesFn.AtMovement.Attributes.Id.Value = FunctionToConvert.Id + "_" + "id-Solrodor-FunctionSyrovioDimReg-MovementAction1-OFF";
                ActionTypesFn.AtMovement.Attributes.Type.Value = "Movement";

                //Create action-subAction SwitchOff
                actionText = string.Format("{0}, {1}", ActionTypesFn.AtMovement.Attributes.Type.Value, "Off");
                Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", actionText);

                SubActionLightLevelTo0 = ActionTypesFn.AtMovement.AddNewActionItem();
                SubActionLightLevelTo0.Attributes.Id.Value = FunctionToConvert.Id + "_" + "id-Solrodor-FunctionSyrovioDimReg-MovementAction1-OFF-sub-1";
                SubActionLightLevelTo0.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.SwitchOff;
            }
            //Convert to ActionTypes-list
            ActionTypesOff = AddActionTypesIfUsed(ActionTypesFn.AtShortPress, ActionTypesFn.AtLongPress, ActionTypesFn.AtDoublePress, ActionTypesFn.AtMovement);

            // True whenever the Off stub has devices, even if no PIR sensor was found.
            return true;
        }


        /// <summary>
        /// Builds the toggle actions for the OnOff stub into ActionTypesOnOff; both the short press
        /// and motion use Toggle with type LastLevel instead of a fixed level.
        /// </summary>
        private bool SetUpFunctionOnOff()
        {
            Log.Logger.SLogByLine(TraceLevel.Info, "SetUpFunctionOnOff stub");

            if (VirtualDevicesStubOnOff == null || VirtualDevicesStubOnOff.Length == 0)
            {
                return false;
            }

            ActionTypesForFunctions ActionTypesFn = new ActionTypesForFunctions();

            //Create action-ShortPress
            ActionTypesFn.AtShortPress = new ActionType();
            ActionTypesFn.AtShortPress.Attributes.Id.Value = FunctionToConvert.Id + "_" + "id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON-OFF";
            ActionTypesFn.AtShortPress.Attributes.Type.Value = "ShortPress";

            //Create action-subAction Toggle
            string actionText = string.Format("{0}, {1}, {2}", ActionTypesFn.AtShortPress.Attributes.Type.Value, "Toggle", "GotoLastLevel");
            Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", actionText);

            ActionItemType SubActionLightLevelTo0 = ActionTypesFn.AtShortPress.AddNewActionItem();
            SubActionLightLevelTo0.Attributes.Id.Value = FunctionToConvert.Id + "_" + "id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON-OFF-sub-1";
            SubActionLightLevelTo0.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Toggle;
            // LastLevel is stored as the enum's name string, just as On is in SetUpFunctionOn.
            SubActionLightLevelTo0.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.LastLevel.ToString();


            //Add Pir movement actions
            if (GetFirstPirSensor(VirtualDevicesStubOnOff) != null)
            {
                //Create action-movement
                ActionTypesFn.AtMovement = new ActionType();
                ActionTypesFn.AtMovement.Attributes.Id.Value = FunctionToConvert.Id + "_" + "id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON-OFF";
                ActionTypesFn.AtMovement.Attributes.Type.Value = "Movement";

                //Create action-subAction Toggle
                actionText = string.Format("{0}, {1}, {2}", ActionTypesFn.AtMovement.Attributes.Type.Value, "Toggle", "GotoLastLevel");
                Log.Logger.SLogByLine(TraceLevel.Info, "Adding action: {0}", actionText);

                SubActionLightLevelTo0 = ActionTypesFn.AtMovement.AddNewActionItem();
                // The ON-OFF suffix keeps this Id apart from the On and Off movement Ids.
                SubActionLightLevelTo0.Attributes.Id.Value = FunctionToConvert.Id + "_" + "id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON-OFF-sub-1";
                SubActionLightLevelTo0.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Toggle;
                SubActionLightLevelTo0.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.LastLevel.ToString();
            }

            //Convert to ActionTypes-list
            ActionTypesOnOff = AddActionTypesIfUsed(ActionTypesFn.AtShortPress, ActionTypesFn.AtLongPress, ActionTypesFn.AtDoublePress, ActionTypesFn.AtMovement);
            // The same rule holds as in the other setups: true only means the OnOff stub had
            // devices.
            return true;
        }

    }
}
