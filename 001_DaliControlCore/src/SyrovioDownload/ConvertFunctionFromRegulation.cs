/*
 * Converts one regulation function into up to four sets of button and movement actions, for the
 * on, off, toggle and movement sensor stubs. Convert stores the function, reads the actuator
 * groups and the five sensor stubs, and resolves a reference ballast id. It stops with false if
 * there are no groups, no brightness sensor or no ballast. Only then does it call the four
 * SetUpFunction methods. Each of them reads the shared state (FunctionToConvert, _ballastId, the
 * brightness sensor) and stores its result in the matching ActionTypes property.
 */
using System;
using System.Diagnostics;
using DaliControl.Core.Devices;
using DaliControl.Core.Functions;
using Log;
using XMLSolrodorConfig;
using XmlLib;

namespace DaliControl.Core.SyrovioDownload
{
   /// <summary>
   /// Gets its function, actuator groups, stub device arrays and ActionTypes result properties from
   /// ConvertFunctionBase; this class only fills them in a fixed order.
   /// </summary>
   public class ConvertFunctionFromRegulation: ConvertFunctionBase
   {
      #region variables 

      /// <summary>
      /// Holds the resolved reference ballast id. Convert overwrites it on every call before any
      /// SetUp method reads it. An empty value after resolution makes Convert return false, so the
      /// SetUp methods never see it empty.
      /// </summary>
      string _ballastId = "";

      #region FunctionStubIds
      /// <summary>
      /// Stub ids for the actuator groups and for each kind of sensor. Each one selects which stub
      /// of the function the base helpers read.
      /// </summary>
      private const string FunctionStubActuatorsId = "id-Solrodor-FunctionSyrovioRegualtion-ActuatorStub";
      private const string FunctionStubSensorsOnId = "id-Solrodor-FunctionSyrovioRegualtion-SensorStubOn";
      private const string FunctionStubSensorsOffId = "id-Solrodor-FunctionSyrovioRegualtion-SensorStubOff";
      private const string FunctionStubSensorsOnOffId = "id-Solrodor-FunctionSyrovioRegualtion-SensorStubOnOff";
      private const string FunctionStubSensorsBrightnessId = "id-Solrodor-FunctionSyrovioRegualtion-BrightnessSensorStub";
      private const string FunctionStubSensorsMovingId = "id-Solrodor-FunctionSyrovioRegualtion-MovementSensorStub";
      #endregion

      #region Parameter
      /// <summary>
      /// Parameter type id whose attribute value names the reference ballast the user chose for
      /// this function.
      /// </summary>
      private const string BallastEnumParameterTypeId = "id-Solrodor-BallastEnumeration";
      #endregion

      #endregion

      #region public methods

      /// <summary>
      /// Returns true if at least one action set was built. Returns false when groups, brightness
      /// sensor or reference ballast are missing, or when all four sensor stubs are empty.
      /// </summary>
      public bool Convert(IFunction easyRegulationFunctionToConvert)
      {
         // Must be set first: the stub helpers are called after it, and every SetUp method builds
         // its ids from FunctionToConvert.Id.
         FunctionToConvert = easyRegulationFunctionToConvert;
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 51, "ConvertFunctionFromRegulation", "Convert is called for function: " + FunctionToConvert.Name + " - ID: " + FunctionToConvert.Id);

         // Both a null and an empty array count as "no groups", and the function is skipped before
         // any sensor stub is read.
         ActuatorGroups = GetActuatorGroupsFromFunctionStub(FunctionStubActuatorsId);
         if (ActuatorGroups == null || ActuatorGroups.Length == 0)
         {
            Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 58, "ConvertFunctionFromRegulation", "No groups found - function will be ignored!!!");
            return false;
         }
         // The sensor stubs may be null or empty; the matching SetUp method then returns false and
         // builds nothing for that stub.
         VirtualDevicesStubOn = GetSensorDevicesFromFunctionStub(FunctionStubSensorsOnId);
         VirtualDevicesStubOff = GetSensorDevicesFromFunctionStub(FunctionStubSensorsOffId);
         VirtualDevicesStubOnOff = GetSensorDevicesFromFunctionStub(FunctionStubSensorsOnOffId);
         VirtualDevicesStubBright = GetSensorDevicesFromFunctionStub(FunctionStubSensorsBrightnessId);
         VirtualDevicesStubMove = GetSensorDevicesFromFunctionStub(FunctionStubSensorsMovingId);

         // Only the first brightness device is checked and used. This check keeps the later
         // VirtualDevicesStubBright[0].Device accesses in the SetUp methods from failing on a
         // missing entry.
         if (VirtualDevicesStubBright == null || VirtualDevicesStubBright.Length == 0 || VirtualDevicesStubBright[0].Device == null)
         {
            Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 72, "ConvertFunctionFromRegulation", "No brightness sensor found - function will be ignored!!!");
            return false;
         }

         // The chosen value is either a placeholder ("DefaultEnumerant" or "0"), meaning no
         // ballast was picked, or a reference id that must be mapped to a ballast inside the
         // groups.
         _ballastId = GetSingleAttributeValueFromListByParameterTypeId(BallastEnumParameterTypeId);
         if (_ballastId == "DefaultEnumerant" || _ballastId == "0")
         {
            // With no explicit choice, the first ballast found in the actuator groups becomes the
            // reference, and conversion goes on after logging this.
            _ballastId = GetSyrovioIdFromFirstBallast(ActuatorGroups);
            Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 83, "ConvertFunctionFromRegulation", "No reference ballast found - we use the first ballast found in group(s)!!!");
         }
         else
         {
            // Replaces the chosen reference id with the matching id from the groups. If no ballast
            // in the groups matches, the result is checked for empty below.
            _ballastId = GetSyrovioIdFromBallastWithRefId(_ballastId, ActuatorGroups);
         }

         // Both lookup paths end here, so an empty id from either one drops the whole function.
         if (_ballastId == "")
         {
            Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 95, "ConvertFunctionFromRegulation", "No reference ballast found - function will be ignored!!!");
            return false;
         }

         // Uses |= rather than || so all four setups always run, even after one has succeeded.
         // Example: only the movement stub has sensors, giving false, false, false, true, so the
         // result is true and only ActionTypesMove is filled.
         bool addResult = SetUpFunctionOn();
         addResult |= SetUpFunctionOff();
         addResult |= SetUpFunctionOnOff();
         addResult |= SetUpFunctionMove();//PI4-5139 only add if there is a MoveSensor

         // False here means every sensor stub was empty, even though groups, brightness sensor and
         // ballast were all found.
         return addResult;
      }

      #endregion

      #region private methods

      /// <summary>
      /// Builds the set for the "on" sensors. A short press switches on with regulation, a long
      /// press dims up, a double press stores the regulation level, and movement does nothing.
      /// </summary>
      private bool SetUpFunctionOn()
      {
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 111, "ConvertFunctionFromRegulation", "SetUpFunctionOn stub");

         // No "on" sensors means no action set. ActionTypesOn is then left as it is, and the false
         // return feeds Convert's combined result.
         if (VirtualDevicesStubOn == null || VirtualDevicesStubOn.Length == 0)
         {
            return false;
         }

         // Holds one ActionType per trigger kind; only its four At properties are passed on at the
         // end.
         ActionTypesForFunctions actionTypes = new ActionTypesForFunctions();

         // Action ids are the function id plus a suffix, and item ids add "-sub-1". Example:
         // function id "F1" gives the item id
         // "F1_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON-sub-1". The ON, OFF, ON-OFF and
         // MOVE endings keep the ids of the four sets apart.
         actionTypes.AtShortPress = new ActionType();
         actionTypes.AtShortPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON";
         actionTypes.AtShortPress.Attributes.Type.Value = "ShortPress";
         // The log text gives the action, the reference ballast and the brightness sensor id, the
         // same values written into the item below.
         string debugMessage = "ShortPress, On, Regulation, " + _ballastId + ", " + ((DaliDevice)VirtualDevicesStubBright[0].Device).SolrodorId;
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 131, "ConvertFunctionFromRegulation", "Adding action: {0}", debugMessage);
         ActionItemType xmlItem = actionTypes.AtShortPress.AddNewActionItem();
         // Only the regulating actions set Type, ReferenceBallast and Sensor. The dimming, store
         // and None items below leave them unset.
         xmlItem.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON" + "-sub-1";
         xmlItem.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.On;
         xmlItem.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.Ballast.ToString();
         xmlItem.Attributes.ReferenceBallast.Value = _ballastId;
         // Ties the regulation to the brightness sensor that Convert already checked for a
         // non-null device.
         xmlItem.Attributes.Sensor.Value = ((DaliDevice)VirtualDevicesStubBright[0].Device).SolrodorId;

         // Each trigger gets a new ActionType with exactly one item, added through
         // AddNewActionItem.
         actionTypes.AtLongPress = new ActionType();
         actionTypes.AtLongPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-ON";
         actionTypes.AtLongPress.Attributes.Type.Value = "LongPress";
         debugMessage = "LongPress, DimmUp ";
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 147, "ConvertFunctionFromRegulation", "Adding action: {0}", debugMessage);
         xmlItem = actionTypes.AtLongPress.AddNewActionItem();
         xmlItem.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-ON" + "-sub-1";
         xmlItem.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.DimmUp;

         actionTypes.AtDoublePress = new ActionType();
         actionTypes.AtDoublePress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-DoublePressAction-ON";
         actionTypes.AtDoublePress.Attributes.Type.Value = "DoublePress";
         debugMessage = "DoublePress, StoreRegulationLevel ";
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 160, "ConvertFunctionFromRegulation", "Adding action: {0}", debugMessage);
         xmlItem = actionTypes.AtDoublePress.AddNewActionItem();
         xmlItem.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-DoublePressAction-ON" + "-sub-1";
         xmlItem.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.StoreRegulationLevel;

         // Movement is still built with action None, so every set passes all four triggers to
         // AddActionTypesIfUsed.
         actionTypes.AtMovement = new ActionType();
         actionTypes.AtMovement.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON";
         actionTypes.AtMovement.Attributes.Type.Value = "Movement";
         debugMessage = "Movement, None ";
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 173, "ConvertFunctionFromRegulationPirSensorDriven", "Adding action: {0}", debugMessage);
         xmlItem = actionTypes.AtMovement.AddNewActionItem();
         xmlItem.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON" + "-sub-1";
         xmlItem.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.None;

         // The result replaces ActionTypesOn; the four local triggers are not used after this.
         ActionTypesOn = AddActionTypesIfUsed(actionTypes.AtShortPress, actionTypes.AtLongPress, actionTypes.AtDoublePress, actionTypes.AtMovement);

         // Returns true whenever the stub had sensors, whatever the individual actions are.
         return true;
      }

      /// <summary>
      /// Builds the set for the "off" sensors. A short press switches off and a long press dims
      /// down. Double press and movement do nothing, and no ballast or sensor is referenced.
      /// </summary>
      private bool SetUpFunctionOff()
      {
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 188, "ConvertFunctionFromRegulation", "SetUpFunctionOff stub");

         // Same guard as in the "on" case: with no sensors, ActionTypesOff is left as it is and
         // false is returned.
         if (VirtualDevicesStubOff == null || VirtualDevicesStubOff.Length == 0)
         {
            return false;
         }

         ActionTypesForFunctions actionTypes = new ActionTypesForFunctions();

         // Unlike the "on" short press, the "off" item sets only Id and Action, because switching
         // off uses no regulation.
         actionTypes.AtShortPress = new ActionType();
         actionTypes.AtShortPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-OFF";
         actionTypes.AtShortPress.Attributes.Type.Value = "ShortPress";
         string debugMessage = "ShortPress, Off ";
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 207, "ConvertFunctionFromRegulation", "Adding action: {0}", debugMessage);
         ActionItemType xmlItem = actionTypes.AtShortPress.AddNewActionItem();
         xmlItem.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-OFF" + "-sub-1";
         xmlItem.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Off;

         actionTypes.AtLongPress = new ActionType();
         actionTypes.AtLongPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-OFF";
         actionTypes.AtLongPress.Attributes.Type.Value = "LongPress";
         debugMessage = "LongPress, DimmDown ";
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 220, "ConvertFunctionFromRegulation", "Adding action: {0}", debugMessage);
         xmlItem = actionTypes.AtLongPress.AddNewActionItem();
         xmlItem.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-OFF" + "-sub-1";
         xmlItem.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.DimmDown;

         // Double press is None here, so the stored regulation level can only be set from the "on"
         // and toggle sets.
         actionTypes.AtDoublePress = new ActionType();
         actionTypes.AtDoublePress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-DoublePressAction-OFF";
         actionTypes.AtDoublePress.Attributes.Type.Value = "DoublePress";
         debugMessage = "DoublePress, None ";
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 233, "ConvertFunctionFromRegulation", "Adding action: {0}", debugMessage);
         xmlItem = actionTypes.AtDoublePress.AddNewActionItem();
         xmlItem.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-DoublePressAction-OFF" + "-sub-1";
         xmlItem.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.None;

         actionTypes.AtMovement = new ActionType();
         actionTypes.AtMovement.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-OFF";
         actionTypes.AtMovement.Attributes.Type.Value = "Movement";
         debugMessage = "Movement, None ";
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 246, "ConvertFunctionFromRegulationPirSensorDriven", "Adding action: {0}", debugMessage);
         xmlItem = actionTypes.AtMovement.AddNewActionItem();
         xmlItem.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-OFF" + "-sub-1";
         xmlItem.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.None;

         // The result replaces ActionTypesOff.
         ActionTypesOff = AddActionTypesIfUsed(actionTypes.AtShortPress, actionTypes.AtLongPress, actionTypes.AtDoublePress, actionTypes.AtMovement);

         return true;
      }

      /// <summary>
      /// Builds the set for the toggle sensors. A short press toggles with regulation, a long press
      /// dims up or down, a double press stores the regulation level, and movement does nothing.
      /// </summary>
      private bool SetUpFunctionOnOff()
      {
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 261, "ConvertFunctionFromRegulation", "SetUpFunctionOnOff stub");

         if (VirtualDevicesStubOnOff == null || VirtualDevicesStubOnOff.Length == 0)
         {
            return false;
         }

         ActionTypesForFunctions actionTypes = new ActionTypesForFunctions();

         actionTypes.AtShortPress = new ActionType();
         // The ON-OFF ending keeps these ids apart from the ON set, whose ids would otherwise
         // share the same prefix.
         actionTypes.AtShortPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON-OFF";
         actionTypes.AtShortPress.Attributes.Type.Value = "ShortPress";
         string debugMessage = "ShortPress, Toggle, Regulation, " + _ballastId + ", " + ((DaliDevice)VirtualDevicesStubBright[0].Device).SolrodorId;
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 281, "ConvertFunctionFromRegulation", "Adding action: {0}", debugMessage);
         ActionItemType xmlItem = actionTypes.AtShortPress.AddNewActionItem();
         xmlItem.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON-OFF" + "-sub-1";
         // Toggle carries the same ballast and brightness sensor reference as the "on" short
         // press, so switching on through toggle also regulates.
         xmlItem.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Toggle;
         xmlItem.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.Ballast.ToString();
         xmlItem.Attributes.ReferenceBallast.Value = _ballastId;
         xmlItem.Attributes.Sensor.Value = ((DaliDevice)VirtualDevicesStubBright[0].Device).SolrodorId;

         actionTypes.AtLongPress = new ActionType();
         actionTypes.AtLongPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-ON-OFF";
         actionTypes.AtLongPress.Attributes.Type.Value = "LongPress";
         // One long-press action that both dims up and dims down, unlike the separate DimmUp and
         // DimmDown of the "on" and "off" sets.
         debugMessage = "LongPress, DimmUpDown ";
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 298, "ConvertFunctionFromRegulation", "Adding action: {0}", debugMessage);
         xmlItem = actionTypes.AtLongPress.AddNewActionItem();
         xmlItem.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-ON-OFF" + "-sub-1";
         xmlItem.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.DimmUpDown;

         actionTypes.AtDoublePress = new ActionType();
         actionTypes.AtDoublePress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-DoublePressAction-ON-OFF";
         actionTypes.AtDoublePress.Attributes.Type.Value = "DoublePress";
         debugMessage = "DoublePress, StoreRegulationLevel ";
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 311, "ConvertFunctionFromRegulation", "Adding action: {0}", debugMessage);
         xmlItem = actionTypes.AtDoublePress.AddNewActionItem();
         xmlItem.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-DoublePressAction-ON-OFF" + "-sub-1";
         xmlItem.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.StoreRegulationLevel;

         actionTypes.AtMovement = new ActionType();
         actionTypes.AtMovement.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON-OFF";
         actionTypes.AtMovement.Attributes.Type.Value = "Movement";
         debugMessage = "Movement, None ";
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 325, "ConvertFunctionFromRegulationPirSensorDriven", "Adding action: {0}", debugMessage);
         xmlItem = actionTypes.AtMovement.AddNewActionItem();
         xmlItem.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON-OFF" + "-sub-1";
         xmlItem.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.None;

         // The result replaces ActionTypesOnOff.
         ActionTypesOnOff = AddActionTypesIfUsed(actionTypes.AtShortPress, actionTypes.AtLongPress, actionTypes.AtDoublePress, actionTypes.AtMovement);

         return true;
      }

      /// <summary>
      /// Builds the set for the movement sensors. Only the movement trigger acts: it switches on
      /// with regulation. All three press triggers are None.
      /// </summary>
      private bool SetUpFunctionMove()
      {
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 340, "ConvertFunctionFromRegulation", "SetUpFunctionMoving stub");

         // With no movement sensor, no movement set is built and ActionTypesMove is left as it is.
         if (VirtualDevicesStubMove == null || VirtualDevicesStubMove.Length == 0)
         {
            return false;
         }

         ActionTypesForFunctions actionTypes = new ActionTypesForFunctions();

         // The press triggers are still created with action None, so this set has the same four
         // triggers as the others.
         actionTypes.AtShortPress = new ActionType();
         actionTypes.AtShortPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-MOVE";
         actionTypes.AtShortPress.Attributes.Type.Value = "ShortPress";
         string debugMessage = "ShortPress, None ";
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 359, "ConvertFunctionFromRegulation", "Adding action: {0}", debugMessage);
         ActionItemType xmlItem = actionTypes.AtShortPress.AddNewActionItem();
         xmlItem.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-MOVE" + "-sub-1";
         xmlItem.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.None;

         actionTypes.AtLongPress = new ActionType();
         actionTypes.AtLongPress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-MOVE";
         actionTypes.AtLongPress.Attributes.Type.Value = "LongPress";
         debugMessage = "LongPress, None";
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 372, "ConvertFunctionFromRegulation", "Adding action: {0}", debugMessage);
         xmlItem = actionTypes.AtLongPress.AddNewActionItem();
         xmlItem.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-MOVE" + "-sub-1";
         xmlItem.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.None;

         actionTypes.AtDoublePress = new ActionType();
         actionTypes.AtDoublePress.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-DoublePressAction-MOVE";
         actionTypes.AtDoublePress.Attributes.Type.Value = "DoublePress";
         debugMessage = "DoublePress, None";
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 385, "ConvertFunctionFromRegulation", "Adding action: {0}", debugMessage);
         xmlItem = actionTypes.AtDoublePress.AddNewActionItem();
         xmlItem.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-DoublePressAction-MOVE" + "-sub-1";
         xmlItem.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.None;

         // Movement is the only regulating trigger here. It uses the same ballast and sensor as
         // the "on" short press, so motion switches the lights on just as that button does.
         actionTypes.AtMovement = new ActionType();
         actionTypes.AtMovement.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-MOVE";
         actionTypes.AtMovement.Attributes.Type.Value = "Movement";
         debugMessage = "Movement, On, Regulation, " + _ballastId + ", " + ((DaliDevice)VirtualDevicesStubBright[0].Device).SolrodorId;
         Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromRegulation.cs", 399, "ConvertFunctionFromRegulation", "Adding action: {0}", debugMessage);
         xmlItem = actionTypes.AtMovement.AddNewActionItem();
         xmlItem.Attributes.Id.Value = FunctionToConvert.Id + "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-MOVE" + "-sub-1";
         // Uses On rather than Toggle, so repeated movement keeps the lights on instead of
         // switching them off again.
         xmlItem.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.On;
         xmlItem.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.Ballast.ToString();
         xmlItem.Attributes.ReferenceBallast.Value = _ballastId;
         xmlItem.Attributes.Sensor.Value = ((DaliDevice)VirtualDevicesStubBright[0].Device).SolrodorId;

         // The result replaces ActionTypesMove.
         ActionTypesMove = AddActionTypesIfUsed(actionTypes.AtShortPress, actionTypes.AtLongPress, actionTypes.AtDoublePress, actionTypes.AtMovement);

         // True only because the stub had movement sensors; this is how a movement-only function
         // still makes Convert succeed.
         return true;
      }

      #endregion

   }
}
