/*
 * Turns one dimming function into up to three action sets, one per sensor stub. The On stub gets
 * switch-on to level 100 plus dim up, the Off stub gets switch-off plus dim down, and the OnOff
 * stub gets toggle to the last level plus a toggling dim. Convert must run first: it stores the
 * function, loads the actuator groups and the three sensor arrays, then calls the three setup
 * methods. Each setup builds a ShortPress and a LongPress action, adds a Movement action when its
 * stub has a PIR sensor, and stores the set in ActionTypesOn, ActionTypesOff or ActionTypesOnOff.
 */
using System;
using XMLSolrodorConfig;
using DaliControl.Core.Functions;
using XmlLibraryMappingFunctions;
using Log;

namespace DaliControl.Core.SyrovioDownload
{
    public class ConvertFunctionFromEasyDimming : ConvertFunctionBase
    {
        /// <summary>
        /// Template id of the stub that holds the light groups. It must equal the StubTemplate.Id
        /// of a stub in the function for any groups to be found.
        /// </summary>
        private const string FunctionStubActuatorsId = "id-Solrodor-FunctionSyrovioDim-ActuatorStub";

        /// <summary>
        /// Template ids of the three sensor stubs. Each one that is present and has devices yields
        /// its own action set.
        /// </summary>
        private const string FunctionStubSensorsOnId = "id-Solrodor-FunctionSyrovioDim-SensorStubOn";
        private const string FunctionStubSensorsOffId = "id-Solrodor-FunctionSyrovioDim-SensorStubOff";
        private const string FunctionStubSensorsOnOffId = "id-Solrodor-FunctionSyrovioDim-SensorStubOnOff";

        /// <summary>
        /// Returns true when at least one of the three action sets was built. Returns false when
        /// there are no actuator groups or when none of the sensor stubs has devices.
        /// </summary>
        public bool Convert(IFunction easyDimmingFunctionToConvert)
        {
            FunctionToConvert = easyDimmingFunctionToConvert;
            Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, "Convert is called for function: " + FunctionToConvert.Name + " - ID: " + FunctionToConvert.Id);

            // Groups are loaded before the sensors because every long-press action refers to a
            // ballast found in them. Without groups the whole function is dropped before any
            // sensor is looked up.
            ActuatorGroups = GetActuatorGroupsFromFunctionStub(FunctionStubActuatorsId);
            if (ActuatorGroups == null || ActuatorGroups.Length == 0)
            {
                Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "No groups found - function will be ignored!!!");
                return false;
            }

            VirtualDevicesStubOn = GetSensorDevicesFromFunctionStub(FunctionStubSensorsOnId);
            VirtualDevicesStubOff = GetSensorDevicesFromFunctionStub(FunctionStubSensorsOffId);
            VirtualDevicesStubOnOff = GetSensorDevicesFromFunctionStub(FunctionStubSensorsOnOffId);

            // Uses |= instead of || so all three setups run even after one has succeeded. For
            // example, On false, Off true and OnOff false still give true, with only
            // ActionTypesOff filled by this call.
            bool ret = false;
            ret |= SetUpFunctionOn();
            ret |= SetUpFunctionOff();
            ret |= SetUpFunctionOnOff();
            return ret;
        }

        /// <summary>
        /// Builds the actions for the On stub. Returns false, leaving ActionTypesOn as it was, when
        /// that stub has no devices.
        /// </summary>
        private bool SetUpFunctionOn()
        {
            Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, "SetUpFunctionOn stub");

            if (VirtualDevicesStubOn == null || VirtualDevicesStubOn.Length == 0)
            {
                return false;
            }

            ActionTypesForFunctions atForFunc = new ActionTypesForFunctions();
            atForFunc.AtShortPress = new ActionType();
            // Each id is the function id plus a fixed suffix, so each function's actions get their
            // own ids and the same function gives the same ids every time it is converted.
            atForFunc.AtShortPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON";
            atForFunc.AtShortPress.Attributes.Type.Value = "ShortPress";
            string msg = "ShortPress, On, SetLightLevel, 100";
            Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, "Adding action: {0}", msg);
            ActionItemType aitShortPress = atForFunc.AtShortPress.AddNewActionItem();
            aitShortPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON-sub-1";
            aitShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.On;
            aitShortPress.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.LightLevel.ToString();
            // A short press switches the lights on at light level 100, which is written as a
            // string.
            aitShortPress.Attributes.LightLevel.StringValue = "100";

            atForFunc.AtLongPress = new ActionType();
            atForFunc.AtLongPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-ON";
            atForFunc.AtLongPress.Attributes.Type.Value = "LongPress";
            // The long press refers to one ballast: the first device found across ActuatorGroups.
            // If no child has a device, the reference is an empty string.
            msg = "LongPress, DimmUp, " + GetSyrovioIdFromFirstBallast(ActuatorGroups);
            Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, "Adding action: {0}", msg);
            ActionItemType aitLongPress = atForFunc.AtLongPress.AddNewActionItem();
            aitLongPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-ON-sub-1";
            aitLongPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Up;
            aitLongPress.Attributes.ReferenceBallast.Value = GetSyrovioIdFromFirstBallast(ActuatorGroups);

            // Only this stub's sensors are checked for a PIR. Without one, no movement action is
            // created for this set.
            bool usePir = (GetFirstPirSensor(VirtualDevicesStubOn) != null);
            if (usePir)
            {
                atForFunc.AtMovement = new ActionType();
                atForFunc.AtMovement.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON";
                atForFunc.AtMovement.Attributes.Type.Value = "Movement";
                msg = "Movement, On, SetLightLevel, 100";
                Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, "Adding action: {0}", msg);
                ActionItemType aitMove = atForFunc.AtMovement.AddNewActionItem();
                aitMove.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON-sub-1";
                aitMove.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.On;
                aitMove.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.LightLevel.ToString();
                aitMove.Attributes.LightLevel.StringValue = "100";
            }

            // Stores the set in ActionTypesOn. The method returns true even without a PIR, because
            // the button actions were still built.
            ActionTypesOn = AddActionTypesIfUsed(atForFunc.AtShortPress, atForFunc.AtLongPress, atForFunc.AtDoublePress, atForFunc.AtMovement);
            return true;
        }

        /// <summary>
        /// Mirrors the On setup for the Off stub: a short press switches off, a long press dims
        /// down the same reference ballast, and movement switches off.
        /// </summary>
        private bool SetUpFunctionOff()
        {
            Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, "SetUpFunctionOff stub");
            
            if (VirtualDevicesStubOff == null || VirtualDevicesStubOff.Length == 0)
            {
                return false;
            }

            ActionTypesForFunctions atForFunc = new ActionTypesForFunctions();
            atForFunc.AtShortPress = new ActionType();
            atForFunc.AtShortPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-OFF";
            atForFunc.AtShortPress.Attributes.Type.Value = "ShortPress";
            string msg = "ShortPress, Off";
            Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, "Adding action: {0}", msg);
            ActionItemType aitShortPress = atForFunc.AtShortPress.AddNewActionItem();
            aitShortPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-OFF-sub-1";
            // An Off action gets no Type or LightLevel, unlike the On action.
            aitShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Off;

            atForFunc.AtLongPress = new ActionType();
            atForFunc.AtLongPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-OFF";
            atForFunc.AtLongPress.Attributes.Type.Value = "LongPress";
            msg = "LongPress, DimmDown, " + GetSyrovioIdFromFirstBallast(ActuatorGroups);
            Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, "Adding action: {0}", msg);
            ActionItemType aitLongPress = atForFunc.AtLongPress.AddNewActionItem();
            aitLongPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-OFF-sub-1";
            aitLongPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Down;
            aitLongPress.Attributes.ReferenceBallast.Value = GetSyrovioIdFromFirstBallast(ActuatorGroups);

            // A PIR on the On stub does not count here. Only a PIR among the Off stub's sensors
            // adds a movement-off action.
            bool usePir = (GetFirstPirSensor(VirtualDevicesStubOff) != null);
            if (usePir)
            {
                atForFunc.AtMovement = new ActionType();
                atForFunc.AtMovement.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-OFF";
                atForFunc.AtMovement.Attributes.Type.Value = "Movement";
                msg = "Movement, Off";
                Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, "Adding action: {0}", msg);
                ActionItemType aitMove = atForFunc.AtMovement.AddNewActionItem();
                aitMove.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-OFF-sub-1";
                aitMove.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Off;
            }

            // When this stub has no devices the method returns earlier, and ActionTypesOff keeps
            // its earlier value.
            ActionTypesOff = AddActionTypesIfUsed(atForFunc.AtShortPress, atForFunc.AtLongPress, atForFunc.AtDoublePress, atForFunc.AtMovement);
            return true;
        }

        /// <summary>
        /// Builds the combined stub's actions: a short press and movement toggle between off and
        /// the last level, and a long press uses ToggleUpDown on the reference ballast.
        /// </summary>
        private bool SetUpFunctionOnOff()
        {
            Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, "SetUpFunctionOnOff stub");
            
            if (VirtualDevicesStubOnOff == null || VirtualDevicesStubOnOff.Length == 0)
            {
                return false;
            }

            ActionTypesForFunctions atForFunc = new ActionTypesForFunctions();
            atForFunc.AtShortPress = new ActionType();
            atForFunc.AtShortPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON-OFF";
            atForFunc.AtShortPress.Attributes.Type.Value = "ShortPress";
            string msg = "ShortPress, Toggle, GotoLastLevel";
            Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, "Adding action: {0}", msg);
            ActionItemType aitShortPress = atForFunc.AtShortPress.AddNewActionItem();
            aitShortPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON-OFF-sub-1";
            // ToggleLastLevel is paired with the LastLevel type and carries no fixed light level.
            aitShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.ToggleLastLevel;
            aitShortPress.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.LastLevel.ToString();

            atForFunc.AtLongPress = new ActionType();
            atForFunc.AtLongPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-ON-OFF";
            atForFunc.AtLongPress.Attributes.Type.Value = "LongPress";
            msg = "LongPress, DimmUpDown, " + GetSyrovioIdFromFirstBallast(ActuatorGroups);
            Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, "Adding action: {0}", msg);
            ActionItemType aitLongPress = atForFunc.AtLongPress.AddNewActionItem();
            aitLongPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-ON-OFF-sub-1";
            aitLongPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.ToggleUpDown;
            aitLongPress.Attributes.ReferenceBallast.Value = GetSyrovioIdFromFirstBallast(ActuatorGroups);

            // The movement toggle is added only when this stub's own sensors include a PIR.
            bool usePir = (GetFirstPirSensor(VirtualDevicesStubOnOff) != null);
            if (usePir)
            {
                atForFunc.AtMovement = new ActionType();
                atForFunc.AtMovement.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON-OFF";
                atForFunc.AtMovement.Attributes.Type.Value = "Movement";
                msg = "Movement, Toggle, GotoLastLevel";
                Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, "Adding action: {0}", msg);
                ActionItemType aitMove = atForFunc.AtMovement.AddNewActionItem();
                aitMove.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON-OFF-sub-1";
                aitMove.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.ToggleLastLevel;
                aitMove.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.LastLevel.ToString();
            }

            // Stored in ActionTypesOnOff. If the stub has no devices, the method returns before
            // this line and the property keeps its earlier value.
            ActionTypesOnOff = AddActionTypesIfUsed(atForFunc.AtShortPress, atForFunc.AtLongPress, atForFunc.AtDoublePress, atForFunc.AtMovement);
            return true;
        }
    }
}
