/*
 * Turns one simple-scene function into a single action set. A short press recalls a scene, a long
 * press stores the current state into that scene, and a PIR on the sensor stub adds a movement
 * action that also recalls it. Convert stores the function, loads the actuator groups and sensors,
 * and returns false if either is missing. SetUpFunctionOn then builds the actions and puts them in
 * ActionTypes. The scene id is the function id plus "-scene", so every action of one function
 * targets the same scene.
 */
using System;
using XMLSolrodorConfig;
using DaliControl.Core.Functions;
using XmlLibraryMappingFunctions;
using Log;

namespace DaliControl.Core.SyrovioDownload
{
    public class ConvertFunctionFromEasyScene : ConvertFunctionBase
    {
        /// <summary>
        /// Template id of the stub that holds the light groups; the next constant names the one
        /// stub holding the triggering sensors.
        /// </summary>
        private const string FunctionStubActuatorsId = "id-Solrodor-FunctionSyrovioSimpleScene-ActuatorStub";

        private const string FunctionStubSensorsOnId = "id-Solrodor-FunctionSyrovioSimpleScene-SensorStub";

        /// <summary>
        /// Unlike the dimming converter, missing sensors make the whole function be ignored,
        /// because there is only one sensor stub. Once both checks pass, the result is that of
        /// SetUpFunctionOn, which is always true.
        /// </summary>
        public bool Convert(IFunction easySceneFunctionToConvert)
        {
            FunctionToConvert = easySceneFunctionToConvert;
            Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, "Convert is called for function: " + FunctionToConvert.Name + " - ID: " + FunctionToConvert.Id);

            ActuatorGroups = GetActuatorGroupsFromFunctionStub(FunctionStubActuatorsId);
            if (ActuatorGroups == null || ActuatorGroups.Length == 0)
            {
                Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "No groups found - function will be ignored!!!");
                return false;
            }

            // When nothing is found, this method logs a warning on top of the error already logged
            // by the lookup.
            VirtualDevicesStub = GetSensorDevicesFromFunctionStub(FunctionStubSensorsOnId);
            if (VirtualDevicesStub == null || VirtualDevicesStub.Length == 0)
            {
                Logger.SLogByLine(System.Diagnostics.TraceLevel.Warning, "No sensors found - function will be ignored!!!");
                return false;
            }

            return SetUpFunctionOn();
        }

        private bool SetUpFunctionOn()
        {
            Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, "SetUpFunctionOn stub");

            // Scene id shared by all actions; for example, a function with Id "F1" recalls and
            // stores "F1-scene".
            string functionSceneShortId = FunctionToConvert.Id + "-scene";
            ActionTypesForFunctions atForFunc = new ActionTypesForFunctions();
            atForFunc.AtShortPress = new ActionType();
            atForFunc.AtShortPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioScene-ShortPressAction1-ON";
            atForFunc.AtShortPress.Attributes.Type.Value = "ShortPress";
            string msg = "ShortPress, On, GotoScene, " + functionSceneShortId;
            Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, "Adding action: {0}", msg);
            ActionItemType aitShortPress = atForFunc.AtShortPress.AddNewActionItem();
            aitShortPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioScene-ShortPressAction1-ON-sub-1";
            aitShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.On;
            aitShortPress.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.Scene.ToString();
            // The recall action is On with type Scene and the shared scene id.
            aitShortPress.Attributes.Scene.StringValue = functionSceneShortId;

            atForFunc.AtLongPress = new ActionType();
            atForFunc.AtLongPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioScene-LongPressAction-ON";
            atForFunc.AtLongPress.Attributes.Type.Value = "LongPress";
            msg = "LongPress, StoreScene ";
            Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, "Adding action: {0}", msg);
            ActionItemType aitLongPress = atForFunc.AtLongPress.AddNewActionItem();
            aitLongPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioScene-LongPressAction-ON-sub-1";
            // StoreScene gets only the scene id: it sets no Type attribute and no reference
            // ballast, unlike the dimming long press.
            aitLongPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.StoreScene;
            aitLongPress.Attributes.Scene.StringValue = functionSceneShortId;

            // Only the first PIR found counts, so several PIRs still add just one movement action.
            bool usePir = (GetFirstPirSensor(VirtualDevicesStub) != null);
            if (usePir)
            {
                atForFunc.AtMovement = new ActionType();
                atForFunc.AtMovement.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioScene-MovementAction1-ON";
                atForFunc.AtMovement.Attributes.Type.Value = "Movement";
                msg = "Movement, On, GotoScene, " + functionSceneShortId;
                Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, "Adding action: {0}", msg);
                ActionItemType aitMove = atForFunc.AtMovement.AddNewActionItem();
                aitMove.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioScene-MovementAction1-ON-sub-1";
                aitMove.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.On;
                aitMove.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.Scene.ToString();
                aitMove.Attributes.Scene.StringValue = functionSceneShortId;
            }

            // The set goes into ActionTypes, not into the On, Off or OnOff properties that the
            // dimming converter fills.
            ActionTypes = AddActionTypesIfUsed(atForFunc.AtShortPress, atForFunc.AtLongPress, atForFunc.AtDoublePress, atForFunc.AtMovement);
            return true;
        }
    }
}
