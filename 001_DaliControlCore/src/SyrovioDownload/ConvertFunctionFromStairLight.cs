/*
 * Converts a stair-light function into two independent sets of action lists, one for timed sensors
 * and one for on/off sensors. Convert stores the function, stops if no actuator group is found,
 * then reads both sensor stubs. SetUpFunctionOn builds a four-step sequence (full light,
 * configured level, dim down, off) into ActionTypesOnTimed. SetUpFunctionOnOff builds toggle, off
 * and long-press dimming into ActionTypesOnOff. Each builder adds movement actions only when its
 * own sensor stub holds a PIR sensor, and Convert returns true if either builder produced lists.
 */
using System;
using System.Diagnostics;
using XmlLib;
using XMLSolrodorConfig;
using DaliControl.Core.Functions;

namespace DaliControl.Core.SyrovioDownload
{
    /// <summary>
    /// Convert a Easy stair light function to a SYROVIO ReplaceMent Function with all properties
    /// </summary>
    public class ConvertFunctionFromStairLight : ConvertFunctionBase
    {
        /// <summary>
        /// Stub id from which the actuator groups are read; an empty result aborts the conversion
        /// before any sensor stub is read.
        /// </summary>
        private const string FUNCTION_STUB_ACTUATORS_ID = "id-Solrodor-FunctionSyrovioStairsLight-ActuatorStub";

        /// <summary>
        /// Stub id for the sensors that start the timed sequence; its devices go into
        /// VirtualDevicesStubOnTimed.
        /// </summary>
        private const string FUNCTION_STUB_SENSORS_ON_TIMED_ID = "id-Solrodor-FunctionSyrovioStairsLight-SensorStubOnTimed";

        /// <summary>
        /// Stub id for the sensors that switch and dim the lights; its devices go into
        /// VirtualDevicesStubOnOff.
        /// </summary>
        private const string FUNCTION_STUB_SENSORS_ON_OFF_ID = "id-Solrodor-FunctionSyrovioStairsLight-SensorStubOnOff";
        
        /// <summary>
        /// Takes no config because no scene is looked up here. Returns false when no actuator group
        /// exists or when neither sensor stub holds any device.
        /// </summary>
        public bool Convert(IFunction easyStairLightFunctionToConvert)
        {
            // Stored first because every action id built below starts with FunctionToConvert.Id.
            FunctionToConvert = easyStairLightFunctionToConvert;

            Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromStairLight.cs", 34, "ConvertFunctionFromStairLight",
                "Convert is called for function: " + FunctionToConvert.Name + " - ID: " + FunctionToConvert.Id);

            ActuatorGroups = GetActuatorGroupsFromFunctionStub(FUNCTION_STUB_ACTUATORS_ID);

            if (ActuatorGroups == null || ActuatorGroups.Length == 0)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromStairLight.cs", 41, "ConvertFunctionFromStairLight", 
                    "No groups found - function will be ignored!!!");

                return false;
            }

            VirtualDevicesStubOnTimed = GetSensorDevicesFromFunctionStub(FUNCTION_STUB_SENSORS_ON_TIMED_ID);

            VirtualDevicesStubOnOff = GetSensorDevicesFromFunctionStub(FUNCTION_STUB_SENSORS_ON_OFF_ID);

            bool returnValue = SetUpFunctionOn();
            // SetUpFunctionOnOff stands left of || so it always runs. Written the other way round,
            // a true returnValue would short-circuit the call and no on/off lists would be built.
            // For example, timed true and on/off false still gives true.
            returnValue = SetUpFunctionOnOff() || returnValue;
            return returnValue;
        }

        private bool SetUpFunctionOn()
        {

            Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromStairLight.cs", 58, "ConvertFunctionFromStairLight", 
                "SetUpFunctionOnTimed stub");
            // Without timed sensors this half is skipped and ActionTypesOnTimed is not assigned;
            // Convert can still succeed through the on/off half.
            if (VirtualDevicesStubOnTimed == null || VirtualDevicesStubOnTimed.Length == 0)
            {
                return false;
            }
            // Appending "000" to the parameter text gives a value a thousand times larger, e.g.
            // "60" becomes "60000"; dimTime is built the same way, while level is used exactly as
            // read.
            string onTime = GetSingleAttributeValueFromListByParameterTypeId("id-ParamTypeStairsLightOnTime") + "000";
            string level = GetSingleAttributeValueFromListByParameterTypeId("id-ParamTypeParamTypeStairsLightLevel");
            string dimTime = GetSingleAttributeValueFromListByParameterTypeId("id-ParamTypeStairsLightReducedTime") + "000";

            ActionTypesForFunctions atTypesForFunctions = new ActionTypesForFunctions();
            
			#region SHORT PRESS

			atTypesForFunctions.AtShortPress = new ActionType();
			// The list id joins the function id and a fixed suffix, e.g. "F1" gives
			// "F1_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON"; each item adds "-sub-1" to
			// "-sub-4" in step order.
			atTypesForFunctions.AtShortPress.Attributes.Id.Value = FunctionToConvert.Id +
			                                                       "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON";
			atTypesForFunctions.AtShortPress.Attributes.Type.Value = "ShortPress";

			//Set main light with level 100
            string logStr = "ShortPress, On, SetLightLevel, 100";
            Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromStairLight.cs", 81, "ConvertFunctionFromStairLight", 
                "Adding action: {0}", logStr);
            // Step 1 sets no wait time and puts the lights at the fixed level 100, whatever level
            // is configured.
            ActionItemType atShortPress = atTypesForFunctions.AtShortPress.AddNewActionItem();
			atShortPress.Attributes.Id.Value = FunctionToConvert.Id +
			                                   "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON-sub-1";
			atShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.On;
			atShortPress.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.LightLevel.ToString();
			atShortPress.Attributes.LightLevel.StringValue = "100";

			//Activate on time
			atShortPress = atTypesForFunctions.AtShortPress.AddNewActionItem();
			atShortPress.Attributes.Id.Value = FunctionToConvert.Id +
			                                   "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON-sub-2";
			// Step 2 is paired with onTime and sets the configured level from the parameters.
			atShortPress.Attributes.WaitTime.StringValue = onTime;
			atShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.On;
			atShortPress.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.LightLevel.ToString();
			atShortPress.Attributes.LightLevel.StringValue = level;
		    logStr = "ShortPress, On, SetLightLevel, " + level + ", " + onTime + " s";
		    Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromStairLight.cs", 98, "ConvertFunctionFromStairLight", 
		        "Adding action: {0}", logStr);

			//Reduce light
			atShortPress = atTypesForFunctions.AtShortPress.AddNewActionItem();
			atShortPress.Attributes.Id.Value = FunctionToConvert.Id +
			                                   "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON-sub-3";
			// Step 3 is paired with dimTime and uses the Down action; it sets no type or light
			// level.
			atShortPress.Attributes.WaitTime.StringValue = dimTime;
			atShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Down;
		    logStr = "ShortPress, Off, " + dimTime + " s";
		    Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromStairLight.cs", 107, "ConvertFunctionFromStairLight", 
		        "Adding action: {0}", logStr);

			//off
			atShortPress = atTypesForFunctions.AtShortPress.AddNewActionItem();
			atShortPress.Attributes.Id.Value = FunctionToConvert.Id +
			                                   "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON-sub-4";
			// Step 4 switches the lights off and sets no wait time of its own.
			atShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Off;
			#endregion

			#region MOVEMENT
			// Movement actions are built only when the timed sensor stub holds a PIR sensor;
			// otherwise AtMovement stays unset.
			bool usePirSensors = GetFirstPirSensor(VirtualDevicesStubOnTimed) != null;
			if (usePirSensors)
			{
				// The movement list repeats the four short-press steps with the same levels, wait
				// times and actions; only the ids differ, using "MovementAction1" in place of
				// "ShortPressAction1".
				atTypesForFunctions.AtMovement = new ActionType();
				atTypesForFunctions.AtMovement.Attributes.Id.Value = FunctionToConvert.Id +
				                                                     "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON";
				atTypesForFunctions.AtMovement.Attributes.Type.Value = "Movement";
				ActionItemType atMovement = atTypesForFunctions.AtMovement.AddNewActionItem();

				//Set main light with level 100
				atMovement.Attributes.Id.Value = FunctionToConvert.Id +
				                                 "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON-sub-1";
				atMovement.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.On;
				atMovement.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.LightLevel.ToString();
				atMovement.Attributes.LightLevel.StringValue = "100";
                logStr = "ShortPress, On, SetLightLevel, 100";
                Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromStairLight.cs", 129, "ConvertFunctionFromStairLight", 
                    "Adding action: {0}", logStr);
				//on time
				atMovement = atTypesForFunctions.AtMovement.AddNewActionItem();
				atMovement.Attributes.Id.Value = FunctionToConvert.Id +
				                                 "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON-sub-2";
				atMovement.Attributes.WaitTime.StringValue = onTime;
				atMovement.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.On;
				atMovement.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.LightLevel.ToString();
				atMovement.Attributes.LightLevel.StringValue = level;
			    logStr = "ShortPress, On, SetLightLevel, " + level + ", " + onTime + " s";
			    Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromStairLight.cs", 140, "ConvertFunctionFromStairLight", 
			        "Adding action: {0}", logStr);
				//dim with dim time
				atMovement = atTypesForFunctions.AtMovement.AddNewActionItem();
				atMovement.Attributes.Id.Value = FunctionToConvert.Id +
				                                 "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON-sub-3";
				atMovement.Attributes.WaitTime.StringValue = dimTime;
				atMovement.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Down;
			    logStr = "ShortPress, Off, " + dimTime + " s";
			    Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromStairLight.cs", 149, "ConvertFunctionFromStairLight", 
			        "Adding action: {0}", logStr);
				//off
				atMovement = atTypesForFunctions.AtMovement.AddNewActionItem();
				atMovement.Attributes.Id.Value = FunctionToConvert.Id +
				                                 "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON-sub-4";
				atMovement.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Off;
            }
            #endregion

			// Stored in ActionTypesOnTimed, apart from ActionTypesOnOff, so the timed and on/off
			// halves can both be set from one function; AtLongPress and AtDoublePress are never
			// set in this method.
			ActionTypesOnTimed = AddActionTypesIfUsed(atTypesForFunctions.AtShortPress, atTypesForFunctions.AtLongPress,
                                               atTypesForFunctions.AtDoublePress, atTypesForFunctions.AtMovement);
		    return true;
        }

        private bool SetUpFunctionOnOff()
        {
            Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromStairLight.cs", 166, "ConvertFunctionFromStairLight", 
                "SetUpFunctionOnOff stub");
            // Without on/off sensors this half is skipped and ActionTypesOnOff is not assigned.
            if (VirtualDevicesStubOnOff == null || VirtualDevicesStubOnOff.Length == 0)
            {
                return false;
            }

            ActionTypesForFunctions atTypesForFunctions = new ActionTypesForFunctions();

            #region SHORT PRESS
            atTypesForFunctions.AtShortPress = new ActionType();
            atTypesForFunctions.AtShortPress.Attributes.Id.Value = FunctionToConvert.Id +
                                                                   "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON-OFF";
            atTypesForFunctions.AtShortPress.Attributes.Type.Value = "ShortPress";
            string logStr = "ShortPress, Toggle, GotoLastLevel";
            Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromStairLight.cs", 185, "ConvertFunctionFromStairLight", 
                "Adding action: {0}", logStr);
            // A short press gives two items: a Toggle of type GotoLastLevel, then a plain Off.
            ActionItemType atShortPress = atTypesForFunctions.AtShortPress.AddNewActionItem();
            atShortPress.Attributes.Id.Value = FunctionToConvert.Id +
                                               "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON-OFF-sub-1";
            atShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Toggle;
            atShortPress.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.GotoLastLevel.ToString();

            atShortPress = atTypesForFunctions.AtShortPress.AddNewActionItem();
            atShortPress.Attributes.Id.Value = FunctionToConvert.Id +
                                               "_id-Solrodor-FunctionSyrovioDimReg-ShortPressAction1-ON-OFF-sub-2";
            atShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Off;
            #endregion

            #region LONGPRESS
            atTypesForFunctions.AtLongPress = new ActionType();
            atTypesForFunctions.AtLongPress.Attributes.Id.Value = FunctionToConvert.Id +
                                                                  "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-ON-OFF";
            atTypesForFunctions.AtLongPress.Attributes.Type.Value = "LongPress";
            // GetSyrovioIdFromFirstBallast is called twice, once for the log text and once for
            // the attribute. Both calls read ActuatorGroups, which Convert has already checked to
            // be non-empty, and only the first ballast's id is used.
            logStr = "LongPress, DimmUpDown, " + GetSyrovioIdFromFirstBallast(ActuatorGroups);
            Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromStairLight.cs", 205, "ConvertFunctionFromStairLight", 
                "Adding action: {0}", logStr);
            // The variable named atShortPress is reused here, but this item is added to the
            // long-press list.
            atShortPress = atTypesForFunctions.AtLongPress.AddNewActionItem();
            atShortPress.Attributes.Id.Value = FunctionToConvert.Id +
                                               "_id-Solrodor-FunctionSyrovioDimReg-LongPressAction-ON-OFF-sub-1";
            atShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.DimmUpDown;
            // The DimmUpDown action carries the referenced ballast id and no wait time, type or
            // level.
            atShortPress.Attributes.ReferenceBallast.Value = GetSyrovioIdFromFirstBallast(ActuatorGroups);
            #endregion

            #region MOVEMENT
            // Movement actions are built only when the on/off sensor stub holds a PIR sensor;
            // movement gets no dimming counterpart to the long press.
            bool usePirSensors = GetFirstPirSensor(VirtualDevicesStubOnOff) != null;
            if (usePirSensors)
            {
                atTypesForFunctions.AtMovement = new ActionType();
                atTypesForFunctions.AtMovement.Attributes.Id.Value = FunctionToConvert.Id +
                                                                     "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON-OFF";
                atTypesForFunctions.AtMovement.Attributes.Type.Value = "Movement";

                logStr = "Movement, Toggle, GotoLastLevel ";
                Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromStairLight.cs", 222, "ConvertFunctionFromStairLight", 
                    "Adding action: {0}", logStr);
				// Same two items as the short press, Toggle with GotoLastLevel and then Off, added
				// to the movement list under "MovementAction1" ids.
				atShortPress = atTypesForFunctions.AtMovement.AddNewActionItem();
				atShortPress.Attributes.Id.Value = FunctionToConvert.Id +
				                                   "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON-OFF-sub-1";
				atShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Toggle;
				atShortPress.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.GotoLastLevel.ToString();

				atShortPress = atTypesForFunctions.AtMovement.AddNewActionItem();
				atShortPress.Attributes.Id.Value = FunctionToConvert.Id +
				                                   "_id-Solrodor-FunctionSyrovioDimReg-MovementAction1-ON-OFF-sub-2";
				atShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Off;
			}
			#endregion

            // This half always sets AtShortPress and AtLongPress, and sets AtMovement only when a
            // PIR sensor exists; AtDoublePress stays as the constructor left it.
            ActionTypesOnOff = AddActionTypesIfUsed(atTypesForFunctions.AtShortPress, atTypesForFunctions.AtLongPress,
                                               atTypesForFunctions.AtDoublePress, atTypesForFunctions.AtMovement);
            // Reached only when the on/off stub holds devices, so short-press and long-press lists
            // were both built.
            return true;
		}
    }
}
