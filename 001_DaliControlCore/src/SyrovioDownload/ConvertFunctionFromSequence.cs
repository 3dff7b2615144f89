/*
 * Converts a scene-sequence function into a short-press action list and, when a motion sensor is
 * present, a movement action list, each with up to four steps. Convert stores the function, reads
 * the actuator groups and sensor devices from their stubs, and stops if either is empty.
 * SetUpFunctionOn then reads four scene values and three wait times from the function's parameters
 * and keeps only the scenes it finds in the config. It builds one action item per kept scene. The
 * finished lists are stored in ActionTypes, so that field is assigned only when Convert returns
 * true.
 */
using System;
using System.Diagnostics;
using XmlLib;
using XMLSolrodorConfig;
using DaliControl.Core.Functions;

namespace DaliControl.Core.SyrovioDownload
{
    /// <summary>
    /// Convert a Easy Sequence function to a SYROVIO ReplaceMent Function with all properties
    /// </summary>
    public class ConvertFunctionFromSequence : ConvertFunctionBase
    {
        /// <summary>
        /// Stub id from which the actuator groups of the sequence are read; an empty result aborts
        /// the whole conversion.
        /// </summary>
        private const string FUNCTION_STUB_ACTUATORS_ID = "id-Solrodor-FunctionSyrovioSequence-ActuatorStub";

        /// <summary>
        /// Stub id for the sensor devices that trigger the sequence; whether they exist, and
        /// whether one is a PIR sensor, decides which action lists are built.
        /// </summary>
        private const string FUNCTION_STUB_SENSORS_ON_ID = "id-Solrodor-FunctionSyrovioSequence-SensorStub";

        /// <summary>
        /// Returns false without building anything when no actuator group is found; otherwise
        /// returns whatever SetUpFunctionOn returns, which is also false when the sensor stub is
        /// empty or no scene is found.
        /// </summary>
        public bool Convert(IFunction easySequenceFunctionToConvert, SolrodorConfig solrodorConfig)
        {
            // Stored first because every action id built below starts with FunctionToConvert.Id.
            FunctionToConvert = easySequenceFunctionToConvert;

            Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromSequence.cs", 34, "ConvertFunctionFromSequence",
                "Convert is called for function: " + FunctionToConvert.Name + " - ID: " + FunctionToConvert.Id);

            ActuatorGroups = GetActuatorGroupsFromFunctionStub(FUNCTION_STUB_ACTUATORS_ID);

            if (ActuatorGroups == null || ActuatorGroups.Length == 0)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromSequence.cs", 41, "ConvertFunctionFromSequence", 
                    "No groups found - function will be ignored!!!");

                return false;
            }

            VirtualDevicesStub = GetSensorDevicesFromFunctionStub(FUNCTION_STUB_SENSORS_ON_ID);

            bool returnValue = SetUpFunctionOn(solrodorConfig);

            return returnValue;
        }

        private bool SetUpFunctionOn(SolrodorConfig solrodorConfig)
        { 

            Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromSequence.cs", 56, "ConvertFunctionFromSequence", 
                "SetUpFunctionOn stub");
            // Without sensor devices there is nothing to trigger the actions, so no list is built
            // and ActionTypes is left unassigned.
            if (VirtualDevicesStub == null || VirtualDevicesStub.Length==0)
            {
                return false;
            }

            string scene1 = GetSingleAttributeValueFromListByParameterTypeId("id-Solrodor-SceneSquenceEnumeration1");
            // Appending "000" to the parameter text gives a value a thousand times larger, e.g.
            // "15" becomes "15000". waittime1 is paired with scene 2, waittime2 with scene 3 and
            // waittime3 with scene 4; scene 1 gets no wait time.
            string waittime1 = GetSingleAttributeValueFromListByParameterTypeId("id-ParamTypeSequenceWaitTime1") + "000";
            string scene2 = GetSingleAttributeValueFromListByParameterTypeId("id-Solrodor-SceneSquenceEnumeration2");
            string waittime2 = GetSingleAttributeValueFromListByParameterTypeId("id-ParamTypeSequenceWaitTime2") + "000";
            string scene3 = GetSingleAttributeValueFromListByParameterTypeId("id-Solrodor-SceneSquenceEnumeration3");
            string waittime3 = GetSingleAttributeValueFromListByParameterTypeId("id-ParamTypeSequenceWaitTime3") + "000";
            string scene4 = GetSingleAttributeValueFromListByParameterTypeId("id-Solrodor-SceneSquenceEnumeration4");

            // A scene counts as used only when the config holds a scene whose id is the parameter
            // value plus "-scene", e.g. "3" is looked up as "3-scene"; an unused scene gets no
            // action item in either list.
            bool scene1Used = GetSceneFromRefId(solrodorConfig, scene1 + "-scene") != null;
            bool scene2Used = GetSceneFromRefId(solrodorConfig, scene2 + "-scene") != null;
            bool scene3Used = GetSceneFromRefId(solrodorConfig, scene3 + "-scene") != null;
            bool scene4Used = GetSceneFromRefId(solrodorConfig, scene4 + "-scene") != null;
            ActionTypesForFunctions atTypesForFunctions = new ActionTypesForFunctions();
            // When none of the four scenes is found, the function is dropped and false is returned
            // before any action list exists.
            if (!scene1Used && !scene2Used && !scene3Used && !scene4Used) return false;
            #region SHORT PRESS

			atTypesForFunctions.AtShortPress = new ActionType();
			// The list id joins the function id and a fixed suffix, e.g. "F1" gives
			// "F1_id-Solrodor-FunctionSyrovioScene-ShortPressAction1-ON". Each item below adds
			// "-sub-n" with n the scene number, so item ids stay unique within the function.
			atTypesForFunctions.AtShortPress.Attributes.Id.Value = FunctionToConvert.Id +
			                                                       "_id-Solrodor-FunctionSyrovioScene-ShortPressAction1-ON";
			atTypesForFunctions.AtShortPress.Attributes.Type.Value = "ShortPress";
			if (scene1Used)
			{
				// The first step sets no wait time, unlike the steps for scenes 2 to 4.
				ActionItemType atShortPress = atTypesForFunctions.AtShortPress.AddNewActionItem();
				atShortPress.Attributes.Id.Value = FunctionToConvert.Id +
				                                   "_id-Solrodor-FunctionSyrovioScene-ShortPressAction1-ON-sub-1";

                // A scene value of "DefaultEnumerant" or "0" makes the step an Off action with no
                // scene reference, instead of an On action that goes to a scene.
                if (scene1 == "DefaultEnumerant" || scene1 == "0")
					atShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Off;
				else
				{
				   string logStr =  "ShortPress, On, GotoScene, " + scene1 + "-scene";
				    Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromSequence.cs", 105, "ConvertFunctionFromSequence", 
				        "Adding action: {0}", logStr);
					atShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.On;
					// Type Reference together with the Scene attribute makes the On step point to
					// the named scene rather than to a light level.
					atShortPress.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.Reference.ToString();
					atShortPress.Attributes.Scene.StringValue = scene1 + "-scene";
				}
			}
			if (scene2Used)
			{
				ActionItemType atShortPress = atTypesForFunctions.AtShortPress.AddNewActionItem();
				atShortPress.Attributes.Id.Value = FunctionToConvert.Id +
				                                   "_id-Solrodor-FunctionSyrovioScene-ShortPressAction1-ON-sub-2";
				// Each step always carries the wait time paired with its own scene number, so a
				// skipped scene drops only its own item: with scene 2 unused, the item for scene 3
				// still gets waittime2 and waittime1 is not used.
				atShortPress.Attributes.WaitTime.StringValue = waittime1;
                if (scene2 == "DefaultEnumerant" || scene2 == "0")
					atShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Off;
				else
				{
					atShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.On;
					atShortPress.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.Reference.ToString();
					atShortPress.Attributes.Scene.StringValue = scene2 + "-scene";
				    string logStr = "ShortPress, On, GotoScene, " + scene2 + "-scene";
				    Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromSequence.cs", 130, "ConvertFunctionFromSequence", 
				        "Adding action: {0}", logStr);
				}
			}
			if (scene3Used)
			{
				ActionItemType atShortPress = atTypesForFunctions.AtShortPress.AddNewActionItem();
				atShortPress.Attributes.Id.Value = FunctionToConvert.Id +
				                                   "_id-Solrodor-FunctionSyrovioScene-ShortPressAction1-ON-sub-3";
				atShortPress.Attributes.WaitTime.StringValue = waittime2;
                if (scene3 == "DefaultEnumerant" || scene3 == "0")
					atShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Off;
				else
				{
					atShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.On;
					atShortPress.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.Reference.ToString();
					atShortPress.Attributes.Scene.StringValue = scene3 + "-scene";

				}
			}
			if (scene4Used)
			{
			    string logStr = "ShortPress, On, GotoScene, " + scene3 + "-scene";
			    Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromSequence.cs", 155, "ConvertFunctionFromSequence", 
			        "Adding action: {0}", logStr);
				ActionItemType atShortPress = atTypesForFunctions.AtShortPress.AddNewActionItem();
				atShortPress.Attributes.Id.Value = FunctionToConvert.Id +
				                                   "_id-Solrodor-FunctionSyrovioScene-ShortPressAction1-ON-sub-4";
				// Scene 4 takes waittime3, the last wait parameter; no wait time follows it.
				atShortPress.Attributes.WaitTime.StringValue = waittime3;
                if (scene4 == "DefaultEnumerant" || scene4 == "0")
					atShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Off;
				else
				{
					atShortPress.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.On;
					atShortPress.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.Reference.ToString();
					atShortPress.Attributes.Scene.StringValue = scene4 + "-scene";
				    logStr = "ShortPress, On, GotoScene, " + scene4 + "-scene";
				    Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromSequence.cs", 172, "ConvertFunctionFromSequence", 
				        "Adding action: {0}", logStr);
				}
			}
            #endregion

            #region MOVEMENT
			// Movement actions are built only when the sensor stub holds a PIR sensor; otherwise
			// AtMovement stays unset and only the short-press list is passed on.
			bool usePirSensors = GetFirstPirSensor(VirtualDevicesStub) != null;
			if (usePirSensors)
			{
				// The movement list mirrors the short-press list item for item, with the same
				// scenes, wait times and Off rule; only the ids differ, using "MovementAction1" in
				// place of "ShortPressAction1".
				atTypesForFunctions.AtMovement = new ActionType();
				atTypesForFunctions.AtMovement.Attributes.Id.Value = FunctionToConvert.Id +
				                                                     "_id-Solrodor-FunctionSyrovioScene-MovementAction1-ON";
				atTypesForFunctions.AtMovement.Attributes.Type.Value = "Movement";
				if (scene1Used)
				{
					ActionItemType atMovement = atTypesForFunctions.AtMovement.AddNewActionItem();
					atMovement.Attributes.Id.Value = FunctionToConvert.Id +
					                                 "_id-Solrodor-FunctionSyrovioScene-MovementAction1-ON-sub-1";
                    if (scene1 == "DefaultEnumerant" || scene1 == "0")
						atMovement.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Off;
					else
					{
						atMovement.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.On;
						atMovement.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.Reference.ToString();
						atMovement.Attributes.Scene.StringValue = scene1 + "-scene";
					    string logStr = "Movement, On, GotoScene, " + scene1 + "-scene";
					    Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromSequence.cs", 199, "ConvertFunctionFromSequence", 
					        "Adding action: {0}", logStr);
					}
				}
				if (scene2Used)
				{
					ActionItemType atMovement = atTypesForFunctions.AtMovement.AddNewActionItem();
					atMovement.Attributes.Id.Value = FunctionToConvert.Id +
					                                 "_id-Solrodor-FunctionSyrovioScene-MovementAction1-ON-sub-2";
					atMovement.Attributes.WaitTime.StringValue = waittime1;
                    if (scene2 == "DefaultEnumerant" || scene2 == "0")
						atMovement.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Off;
					else
					{
						atMovement.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.On;
						atMovement.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.Reference.ToString();
						atMovement.Attributes.Scene.StringValue = scene2 + "-scene";
					    string logStr = "Movement, On, GotoScene, " + scene2 + "-scene";
					    Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromSequence.cs", 220, "ConvertFunctionFromSequence", 
					        "Adding action: {0}", logStr);
					}
				}
				if (scene3Used)
				{
					ActionItemType atMovement = atTypesForFunctions.AtMovement.AddNewActionItem();
					atMovement.Attributes.Id.Value = FunctionToConvert.Id +
					                                 "_id-Solrodor-FunctionSyrovioScene-MovementAction1-ON-sub-3";
					atMovement.Attributes.WaitTime.StringValue = waittime2;
                    if (scene3 == "DefaultEnumerant" || scene3 == "0")
						atMovement.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Off;
					else
					{
						atMovement.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.On;
						atMovement.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.Reference.ToString();
						atMovement.Attributes.Scene.StringValue = scene3 + "-scene";

					    string logStr = "Movement, On, GotoScene, " + scene3 + "-scene";
					    Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromSequence.cs", 241, "ConvertFunctionFromSequence", 
					        "Adding action: {0}", logStr);
					}
				}
				if (scene4Used)
				{
					ActionItemType atMovement = atTypesForFunctions.AtMovement.AddNewActionItem();
					atMovement.Attributes.Id.Value = FunctionToConvert.Id +
					                                 "_id-Solrodor-FunctionSyrovioScene-MovementAction1-ON-sub-4";
					atMovement.Attributes.WaitTime.StringValue = waittime3;
                    if (scene4 == "DefaultEnumerant" || scene4 == "0")
						atMovement.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.Off;
					else
					{
						atMovement.Attributes.Action.Value = XmlAttribActionEnum.ActionEnumeration.On;
						atMovement.Attributes.Type.Value = XmlAttribType1Enum.TypeEnumeration.Reference.ToString();
						atMovement.Attributes.Scene.StringValue = scene4 + "-scene";

					    string logStr = "Movement, On, GotoScene, " + scene4 + "-scene";
					    Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\SyrovioDownload\\ConvertFunctionFromSequence.cs", 262, "ConvertFunctionFromSequence", 
					        "Adding action: {0}", logStr);
					}
				}
            }
            #endregion

            // AtLongPress and AtDoublePress are never set in this class, so they are passed as the
            // ActionTypesForFunctions constructor left them.
            ActionTypes = AddActionTypesIfUsed(atTypesForFunctions.AtShortPress, atTypesForFunctions.AtLongPress,
                                               atTypesForFunctions.AtDoublePress, atTypesForFunctions.AtMovement);
		    // Reached only when sensors exist and at least one scene was found, so a short-press
		    // list with at least one item was built.
		    return true;
        }
    }
}
