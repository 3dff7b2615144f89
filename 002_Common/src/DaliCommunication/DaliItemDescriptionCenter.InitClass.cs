using System;

// Project using directives:
using Common;

namespace DaliCommunication
{
    //-------------------------------------------------------------------------
    /// <summary>
    /// This class holds the description elements that describe Dali Commands.
    /// </summary>
    /// <remarks>--</remarks>
    public partial class DaliItemDescriptionCenter
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Initialise the description elements.
        /// </summary>
        /// <remarks>--</remarks>
        public static void InitClass()
        {
            // Local variables:
            AccessRight allAccess = AccessRight.None;

            //Add all dali items:
            if (daliItemDescriptionContainer.Count == 0)
            {
                //---------------------------------------------------------------------
                // DALI items
                //---------------------------------------------------------------------
                // Arc Power Control

                // 0
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                     TypeCmdNr.Cmd_ArcPower,
                     "Arc Power", GearDeviceType.All,
                    "Direct Arc Power Control", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.DirectArcPowerControl, TypeCmdMode.None,
                    "Level = {0} (0x{0:X}, {1})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));

                // Unknown
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_Unknown,
                    "Unknown", GearDeviceType.All,
                    "Unknown command", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.Unknown, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));

                // 0
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_0,
                     "", GearDeviceType.All,
                    "Off", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_000, "YAAA AAA1 0000 0000",
                    allAccess));

                // 1
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_1,
                    "", GearDeviceType.All,
                    "Up", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_001, "YAAA AAA1 0000 0001",
                    allAccess));

                // 2
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_2,
                    "", GearDeviceType.All,
                    "Down", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_002, "YAAA AAA1 0000 0010",
                    allAccess));

                // 3
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_3,
                    "", GearDeviceType.All,
                    "Step Up", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_003, "YAAA AAA1 0000 0011",
                    allAccess));

                // 4
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_4,
                    "", GearDeviceType.All,
                    "Step Down", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_004, "YAAA AAA1 0000 0100",
                    allAccess));

                // 5
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_5,
                    "", GearDeviceType.All,
                    "Recall Max Level", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_005, "YAAA AAA1 0000 0101",
                    allAccess));

                // 6
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_6,
                    "", GearDeviceType.All,
                    "Recall Min Level", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_006, "YAAA AAA1 0000 0110",
                    allAccess));

                // 7
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_7,
                    "", GearDeviceType.All,
                    "Step Down And Off", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_007, "YAAA AAA1 0000 0111",
                    allAccess));

                // 8
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_8,
                    "", GearDeviceType.All,
                    "On And Step Up", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_008, "YAAA AAA1 0000 1000",
                    allAccess));

                // 9
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_9,
                    "", GearDeviceType.All,
                    "Enable DAPC Sequence", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_009, "YAAA AAA1 0000 1001",
                    allAccess));

                // 16
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_16,
                    "", GearDeviceType.All,
                    "Go To Scene  0", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_016_031, "YAAA AAA1 0001 XXXX",
                    allAccess));

                // 17
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_17,
                    "", GearDeviceType.All,
                    "Go To Scene  1", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_016_031, "YAAA AAA1 0001 XXXX",
                    allAccess));

                // 18 
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_18,
                    "", GearDeviceType.All,
                    "Go To Scene  2", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_016_031, "YAAA AAA1 0001 XXXX",
                    allAccess));

                // 19 
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_19,
                    "", GearDeviceType.All,
                    "Go To Scene  3", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_016_031, "YAAA AAA1 0001 XXXX",
                    allAccess));

                // 20 
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_20,
                    "", GearDeviceType.All,
                    "Go To Scene  4", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_016_031, "YAAA AAA1 0001 XXXX",
                    allAccess));

                // 21
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_21,
                    "", GearDeviceType.All,
                    "Go To Scene  5", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_016_031, "YAAA AAA1 0001 XXXX",
                    allAccess));

                // 22 
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_22,
                    "", GearDeviceType.All,
                    "Go To Scene  6", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_016_031, "YAAA AAA1 0001 XXXX",
                    allAccess));

                // 23
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_23,
                    "", GearDeviceType.All,
                    "Go To Scene  7", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_016_031, "YAAA AAA1 0001 XXXX",
                    allAccess));

                // 24
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_24,
                    "", GearDeviceType.All,
                    "Go To Scene  8", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_016_031, "YAAA AAA1 0001 XXXX",
                    allAccess));

                // 25
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_25,
                    "", GearDeviceType.All,
                    "Go To Scene  9", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_016_031, "YAAA AAA1 0001 XXXX",
                    allAccess));

                // 26
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_26,
                    "", GearDeviceType.All,
                    "Go To Scene 10", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_016_031, "YAAA AAA1 0001 XXXX",
                    allAccess));

                // 27
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_27,
                    "", GearDeviceType.All,
                    "Go To Scene 11", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_016_031, "YAAA AAA1 0001 XXXX",
                    allAccess));

                // 28
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_28,
                    "", GearDeviceType.All,
                    "Go To Scene 12", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_016_031, "YAAA AAA1 0001 XXXX",
                    allAccess));

                // 29
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_29,
                    "", GearDeviceType.All,
                    "Go To Scene 13", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_016_031, "YAAA AAA1 0001 XXXX",
                    allAccess));

                // 30 
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_30,
                    "", GearDeviceType.All,
                    "Go To Scene 14", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_016_031, "YAAA AAA1 0001 XXXX",
                    allAccess));

                // 31 
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_31,
                    "", GearDeviceType.All,
                    "Go To Scene 15", "", TypeCmdGroup.ArcPowerControl, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_016_031, "YAAA AAA1 0001 XXXX",
                    allAccess));

                // 32
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_32,
                    "", GearDeviceType.All,
                    "Reset", "", TypeCmdGroup.Configuration, TypeCmdSubGroup.IndirectArcPowerControl, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_032, "YAAA AAA1 0010 0000",
                    allAccess));

                // 33
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_33,
                    "", GearDeviceType.All,
                    "Store Actual Level In The DTR", "", TypeCmdGroup.Configuration, TypeCmdSubGroup.GeneralConfiguration, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_033, "YAAA AAA1 0010 0001",
                    allAccess));

                // 42
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_42,
                    "", GearDeviceType.All,
                    "Store The DTR As Max Level", "Max Level", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_042, "YAAA AAA1 0010 1010",
                    allAccess));

                // 43
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_43,
                    "", GearDeviceType.All,
                    "Store The DTR As Min Level", "Min Level", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_043, "YAAA AAA1 0010 1011",
                    allAccess));

                // 44
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_44,
                    "", GearDeviceType.All,
                    "Store The DTR As System Failure Level", "Failure Level", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_044, "YAAA AAA1 0010 1100",
                    allAccess));

                // 45
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_45,
                    "", GearDeviceType.All,
                    "Store The DTR As Power On Level", "Power On Level", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_045, "YAAA AAA1 0010 1101",
                    allAccess));

                // 46
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_46,
                    "", GearDeviceType.All,
                    "Store The DTR As Fade Time", "Fade Time", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "YAAA AAA1 0010 1110",
                    allAccess));

                // 47
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_47,
                    "", GearDeviceType.All,
                    "Store The DTR As Fade Rate", "Fade Rate", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "YAAA AAA1 0010 1111",
                    allAccess));

                // 64
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_64,
                    "", GearDeviceType.All,
                    "Store The DTR As Scene  0", "Scene 0", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_064_079, "YAAA AAA1 0100 XXXX",
                    allAccess));

                // 65
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_65,
                    "", GearDeviceType.All,
                    "Store The DTR As Scene  1", "Scene 1", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_064_079, "YAAA AAA1 0100 XXXX",
                    allAccess));

                // 66
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_66,
                    "", GearDeviceType.All,
                    "Store The DTR As Scene  2", "Scene 2", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_064_079, "YAAA AAA1 0100 XXXX",
                    allAccess));

                // 67
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_67,
                    "", GearDeviceType.All,
                    "Store The DTR As Scene  3", "Scene 3", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_064_079, "YAAA AAA1 0100 XXXX",
                    allAccess));

                // 68
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_68,
                    "", GearDeviceType.All,
                    "Store The DTR As Scene  4", "Scene 4", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_064_079, "YAAA AAA1 0100 XXXX",
                    allAccess));

                // 69
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_69,
                    "", GearDeviceType.All,
                    "Store The DTR As Scene  5", "Scene 5", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_064_079, "YAAA AAA1 0100 XXXX",
                    allAccess));

                // 70
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_70,
                    "", GearDeviceType.All,
                    "Store The DTR As Scene  6", "Scene 6", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_064_079, "YAAA AAA1 0100 XXXX",
                    allAccess));

                // 71
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_71,
                    "", GearDeviceType.All,
                    "Store The DTR As Scene  7", "Scene 7", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_064_079, "YAAA AAA1 0100 XXXX",
                    allAccess));

                // 72
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_72,
                    "", GearDeviceType.All,
                    "Store The DTR As Scene  8", "Scene 8", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_064_079, "YAAA AAA1 0100 XXXX",
                    allAccess));

                // 73
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_73,
                    "", GearDeviceType.All,
                    "Store The DTR As Scene  9", "Scene 9", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_064_079, "YAAA AAA1 0100 XXXX",
                    allAccess));

                // 74
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_74,
                    "", GearDeviceType.All,
                    "Store The DTR As Scene 10", "Scene 10", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_064_079, "YAAA AAA1 0100 XXXX",
                    allAccess));

                // 75
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_75,
                    "", GearDeviceType.All,
                    "Store The DTR As Scene 11", "Scene 11", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_064_079, "YAAA AAA1 0100 XXXX",
                    allAccess));

                // 76
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_76,
                    "", GearDeviceType.All,
                    "Store The DTR As Scene 12", "Scene 12", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_064_079, "YAAA AAA1 0100 XXXX",
                    allAccess));

                // 77
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_77,
                    "", GearDeviceType.All,
                    "Store The DTR As Scene 13", "Scene 13", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_064_079, "YAAA AAA1 0100 XXXX",
                    allAccess));

                // 78
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_78,
                    "", GearDeviceType.All,
                    "Store The DTR As Scene 14", "Scene 14", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_064_079, "YAAA AAA1 0100 XXXX",
                    allAccess));

                // 79
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_79,
                    "", GearDeviceType.All,
                    "Store The DTR As Scene 15", "Scene 15", TypeCmdGroup.Configuration, TypeCmdSubGroup.ArcPowerParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_064_079, "YAAA AAA1 0100 XXXX",
                    allAccess));

                // 80
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_80,
                    "", GearDeviceType.All,
                    "Remove From Scene  0", "Scene 0", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_080_095, "YAAA AAA1 0101 XXXX",
                    allAccess));

                // 81
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_81,
                    "", GearDeviceType.All,
                    "Remove From Scene  1", "Scene 1", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_080_095, "YAAA AAA1 0101 XXXX",
                    allAccess));

                // 82
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_82,
                    "", GearDeviceType.All,
                    "Remove From Scene  2", "Scene 2", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_080_095, "YAAA AAA1 0101 XXXX",
                    allAccess));

                // 83
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_83,
                    "", GearDeviceType.All,
                    "Remove From Scene  3", "Scene 3", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_080_095, "YAAA AAA1 0101 XXXX",
                    allAccess));

                // 84
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_84,
                    "", GearDeviceType.All,
                    "Remove From Scene  4", "Scene 4", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_080_095, "YAAA AAA1 0101 XXXX",
                    allAccess));

                // 85
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_85,
                    "", GearDeviceType.All,
                    "Remove From Scene  5", "Scene 5", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_080_095, "YAAA AAA1 0101 XXXX",
                    allAccess));

                // 86
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_86,
                    "", GearDeviceType.All,
                    "Remove From Scene  6", "Scene 6", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_080_095, "YAAA AAA1 0101 XXXX",
                    allAccess));

                // 87
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_87,
                    "", GearDeviceType.All,
                    "Remove From Scene  7", "Scene 7", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_080_095, "YAAA AAA1 0101 XXXX",
                    allAccess));

                // 88
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_88,
                    "", GearDeviceType.All,
                    "Remove From Scene  8", "Scene 8", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_080_095, "YAAA AAA1 0101 XXXX",
                    allAccess));

                // 89
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_89,
                    "", GearDeviceType.All,
                    "Remove From Scene  9", "Scene 9", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_080_095, "YAAA AAA1 0101 XXXX",
                    allAccess));

                // 90
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_90,
                    "", GearDeviceType.All,
                    "Remove From Scene 10", "Scene 10", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_080_095, "YAAA AAA1 0101 XXXX",
                    allAccess));

                // 91
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_91,
                    "", GearDeviceType.All,
                    "Remove From Scene 11", "Scene 11", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_080_095, "YAAA AAA1 0101 XXXX",
                    allAccess));

                // 92
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_92,
                    "", GearDeviceType.All,
                    "Remove From Scene 12", "Scene 12", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_080_095, "YAAA AAA1 0101 XXXX",
                    allAccess));

                // 93
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_93,
                    "", GearDeviceType.All,
                    "Remove From Scene 13", "Scene 13", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_080_095, "YAAA AAA1 0101 XXXX",
                    allAccess));

                // 94
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_94,
                    "", GearDeviceType.All,
                    "Remove From Scene 14", "Scene 14", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_080_095, "YAAA AAA1 0101 XXXX",
                    allAccess));

                // 95
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_95,
                    "", GearDeviceType.All,
                    "Remove From Scene 15", "Scene 15", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_080_095, "YAAA AAA1 0101 XXXX",
                    allAccess));

                // 96
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_96,
                    "", GearDeviceType.All,
                    "Add To Group  0", "Group 0", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_096_111, "YAAA AAA1 0110 XXXX",
                    allAccess));

                // 97
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_97,
                    "", GearDeviceType.All,
                    "Add To Group  1", "Group 1", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_096_111, "YAAA AAA1 0110 XXXX",
                    allAccess));

                // 98
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_98,
                    "", GearDeviceType.All,
                    "Add To Group  2", "Group 2", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_096_111, "YAAA AAA1 0110 XXXX",
                    allAccess));

                // 99
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_99,
                    "", GearDeviceType.All,
                    "Add To Group  3", "Group 3", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_096_111, "YAAA AAA1 0110 XXXX",
                    allAccess));

                // 100
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_100,
                    "", GearDeviceType.All,
                    "Add To Group  4", "Group 4", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_096_111, "YAAA AAA1 0110 XXXX",
                    allAccess));

                // 101
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_101,
                    "", GearDeviceType.All,
                    "Add To Group  5", "Group 5", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_096_111, "YAAA AAA1 0110 XXXX",
                    allAccess));

                // 102
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_102,
                    "", GearDeviceType.All,
                    "Add To Group  6", "Group 6", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_096_111, "YAAA AAA1 0110 XXXX",
                    allAccess));

                // 103
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_103,
                    "", GearDeviceType.All,
                    "Add To Group  7", "Group 7", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_096_111, "YAAA AAA1 0110 XXXX",
                    allAccess));

                // 104
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_104,
                    "", GearDeviceType.All,
                    "Add To Group  8", "Group 8", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_096_111, "YAAA AAA1 0110 XXXX",
                    allAccess));

                // 105
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_105,
                    "", GearDeviceType.All,
                    "Add To Group  9", "Group 9", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_096_111, "YAAA AAA1 0110 XXXX",
                    allAccess));

                // 106
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_106,
                    "", GearDeviceType.All,
                    "Add To Group 10", "Group 10", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_096_111, "YAAA AAA1 0110 XXXX",
                    allAccess));

                // 107
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_107,
                    "", GearDeviceType.All,
                    "Add To Group 11", "Group 11", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_096_111, "YAAA AAA1 0110 XXXX",
                    allAccess));

                // 108
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_108,
                    "", GearDeviceType.All,
                    "Add To Group 12", "Group 12", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_096_111, "YAAA AAA1 0110 XXXX",
                    allAccess));

                // 109
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_109,
                    "", GearDeviceType.All,
                    "Add To Group 13", "Group 13", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_096_111, "YAAA AAA1 0110 XXXX",
                    allAccess));

                // 110
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_110,
                    "", GearDeviceType.All,
                    "Add To Group 14", "Group 14", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_096_111, "YAAA AAA1 0110 XXXX",
                    allAccess));

                // 111
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_111,
                    "", GearDeviceType.All,
                    "Add To Group 15", "Group 15", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_096_111, "YAAA AAA1 0110 XXXX",
                    allAccess));

                // 112
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_112,
                    "", GearDeviceType.All,
                    "Remove From Group  0", "Group 0", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_112_127, "YAAA AAA1 0111 XXXX",
                    allAccess));

                // 113
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_113,
                    "", GearDeviceType.All,
                    "Remove From Group  1", "Group 1", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_112_127, "YAAA AAA1 0111 XXXX",
                    allAccess));

                // 114
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_114,
                    "", GearDeviceType.All,
                    "Remove From Group  2", "Group 2", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_112_127, "YAAA AAA1 0111 XXXX",
                    allAccess));

                // 115
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_115,
                    "", GearDeviceType.All,
                    "Remove From Group  3", "Group 3", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_112_127, "YAAA AAA1 0111 XXXX",
                    allAccess));

                // 116
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_116,
                    "", GearDeviceType.All,
                    "Remove From Group  4", "Group 4", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_112_127, "YAAA AAA1 0111 XXXX",
                    allAccess));

                // 117
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_117,
                    "", GearDeviceType.All,
                    "Remove From Group  5", "Group 5", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_112_127, "YAAA AAA1 0111 XXXX",
                    allAccess));

                // 118
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_118,
                    "", GearDeviceType.All,
                    "Remove From Group  6", "Group 6", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_112_127, "YAAA AAA1 0111 XXXX",
                    allAccess));

                // 119
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_119, 
                    "", GearDeviceType.All,
                    "Remove From Group  7", "Group 7", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_112_127, "YAAA AAA1 0111 XXXX",
                    allAccess));

                // 120
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_120,
                    "", GearDeviceType.All,
                    "Remove From Group  8", "Group 8", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_112_127, "YAAA AAA1 0111 XXXX",
                    allAccess));

                // 121
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_121,
                    "", GearDeviceType.All,
                    "Remove From Group  9", "Group 9", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_112_127, "YAAA AAA1 0111 XXXX",
                    allAccess));

                // 122
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_122,
                    "", GearDeviceType.All,
                    "Remove From Group 10", "Group 10", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_112_127, "YAAA AAA1 0111 XXXX",
                    allAccess));

                // 123
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_123,
                    "", GearDeviceType.All,
                    "Remove From Group 11", "Group 11", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_112_127, "YAAA AAA1 0111 XXXX",
                    allAccess));

                // 124
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_124,
                    "", GearDeviceType.All,
                    "Remove From Group 12", "Group 12", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_112_127, "YAAA AAA1 0111 XXXX",
                    allAccess));

                // 125
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_125,
                    "", GearDeviceType.All,
                    "Remove From Group 13", "Group 13", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_112_127, "YAAA AAA1 0111 XXXX",
                    allAccess));

                // 126
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_126,
                    "", GearDeviceType.All,
                    "Remove From Group 14", "Group 14", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_112_127, "YAAA AAA1 0111 XXXX",
                    allAccess));

                // 127
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_127,
                    "", GearDeviceType.All,
                    "Remove From Group 15", "Group 15", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_112_127, "YAAA AAA1 0111 XXXX",
                    allAccess));

                // 128
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_128,
                    "", GearDeviceType.All,
                    "Store DTR As Short Address", "", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_128, "YAAA AAA1 1000 0000",
                    allAccess));

                // 129
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_129,
                    "", GearDeviceType.All,
                    "Enable Write Memory", "", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_129, "YAAA AAA1 1000 0001",
                    allAccess));

                // 144
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_144,
                    "", GearDeviceType.All,
                    "Query Status", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Status = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_144, "YAAA AAA1 1001 0000",
                    allAccess));

                // 145
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_145,
                    "", GearDeviceType.All,
                    "Query Control Gear", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Ballast (Communication ready) = {0}", TypeCmdReplyFormat.YesNo,
                    Common.Const.Cmd_Help_145, "YAAA AAA1 1001 0001",
                    allAccess));

                // 146
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_146,
                    "", GearDeviceType.All,
                    "Query Lamp Failure", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Lamp Failure = {0}", TypeCmdReplyFormat.YesNo,
                    Common.Const.Cmd_Help_146, "YAAA AAA1 1001 0010",
                    allAccess));

                // 147
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_147,
                    "", GearDeviceType.All,
                    "Query Lamp Power On", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Lamp Power On = {0}", TypeCmdReplyFormat.YesNo,
                    Common.Const.Cmd_Help_147, "YAAA AAA1 1001 0011",
                    allAccess));

                // 148
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_148,
                    "", GearDeviceType.All,
                    "Query Limit Error", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Limit Error = {0}", TypeCmdReplyFormat.YesNo,
                    Common.Const.Cmd_Help_148, "YAAA AAA1 1001 0100",
                    allAccess));

                // 149
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_149,
                    "", GearDeviceType.All,
                    "Query Reset State", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Reset State = {0}", TypeCmdReplyFormat.YesNo,
                    Common.Const.Cmd_Help_149, "YAAA AAA1 1001 0101",
                    allAccess));

                // 150
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_150,
                    "", GearDeviceType.All,
                    "Query Missing Short Address", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Missing Short Address = {0}", TypeCmdReplyFormat.YesNo,
                    Common.Const.Cmd_Help_150, "YAAA AAA1 1001 0110",
                    allAccess));

                // 151
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_151,
                    "", GearDeviceType.All,
                    "Query Version Number", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Version = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_151, "YAAA AAA1 1001 0111",
                    allAccess));

                // 152
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_152,
                    "", GearDeviceType.All,
                    "Query Content DTR", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "DTR = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_152, "YAAA AAA1 1001 1000",
                    allAccess));

                // 153
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_153,
                    "", GearDeviceType.All,
                    "Query Device Type", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Device Type = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_153, "YAAA AAA1 1001 1001",
                    allAccess));

                // 154
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_154,
                    "", GearDeviceType.All,
                    "Query Physical Minimum Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Phys. Min Level = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_154, "YAAA AAA1 1001 1010",
                    allAccess));

                // 155
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_155,
                    "", GearDeviceType.All,
                    "Query Power Failure", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Power Failure = {0}", TypeCmdReplyFormat.YesNo,
                    Common.Const.Cmd_Help_155, "YAAA AAA1 1001 1011",
                    allAccess));

                // 156
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_156,
                    "", GearDeviceType.All,
                    "Query Content DTR1", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "DTR1 = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_156, "YAAA AAA1 1001 1100",
                    allAccess));

                // 157
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_157,
                    "", GearDeviceType.All,
                    "Query Content DTR2", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "DTR2 = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_157, "YAAA AAA1 1001 1101",
                    allAccess));

                // 160
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_160,
                    "", GearDeviceType.All,
                    "Query Actual Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToArcPowerParameterSettings, TypeCmdMode.Query,
                    "", "Level = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_160, "YAAA AAA1 1010 0000",
                    allAccess));

                // 161
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_161,
                    "", GearDeviceType.All,
                    "Query Max Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToArcPowerParameterSettings, TypeCmdMode.Query,
                    "", "Max Level = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_161, "YAAA AAA1 1010 0001",
                    allAccess));

                // 162
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_162,
                    "", GearDeviceType.All,
                    "Query Min Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToArcPowerParameterSettings, TypeCmdMode.Query,
                    "", "Min Level = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_162, "YAAA AAA1 1010 0010",
                    allAccess));

                // 163
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_163,
                    "", GearDeviceType.All,
                    "Query Power On Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToArcPowerParameterSettings, TypeCmdMode.Query,
                    "", "Power On Level = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_163, "YAAA AAA1 1010 0011",
                    allAccess));

                // 164
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_164,
                    "", GearDeviceType.All,
                    "Query System Failure Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToArcPowerParameterSettings, TypeCmdMode.Query,
                    "", "System Failure Level = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_164, "YAAA AAA1 1010 0100",
                    allAccess));

                // 165
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_165,
                    "", GearDeviceType.All,
                    "Query Fade-Time/Fade-Rate", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToArcPowerParameterSettings, TypeCmdMode.Query,
                    "", "Fade-Time + Fade-Rate = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_165, "YAAA AAA1 1010 0101",
                    allAccess));

                // 176
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_176,
                    "", GearDeviceType.All,
                    "Query Scene  0 Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Scene[0] = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_176_191, "YAAA AAA1 1011 XXXX",
                    allAccess));

                // 177
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_177,
                    "", GearDeviceType.All,
                    "Query Scene  1 Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Scene[1] = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_176_191, "YAAA AAA1 1011 XXXX",
                    allAccess));

                // 178
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_178,
                    "", GearDeviceType.All,
                    "Query Scene  2 Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Scene[2] = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_176_191, "YAAA AAA1 1011 XXXX",
                    allAccess));

                // 179
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_179,
                    "", GearDeviceType.All,
                    "Query Scene  3 Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Scene[3] = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_176_191, "YAAA AAA1 1011 XXXX",
                    allAccess));

                // 180
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_180,
                    "", GearDeviceType.All,
                    "Query Scene  4 Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Scene[4] = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_176_191, "YAAA AAA1 1011 XXXX",
                    allAccess));

                // 181
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_181,
                    "", GearDeviceType.All,
                    "Query Scene  5 Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Scene[5] = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_176_191, "YAAA AAA1 1011 XXXX",
                    allAccess));

                // 182
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_182,
                    "", GearDeviceType.All,
                    "Query Scene  6 Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Scene[6] = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_176_191, "YAAA AAA1 1011 XXXX",
                    allAccess));

                // 183
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_183,
                    "", GearDeviceType.All,
                    "Query Scene  7 Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Scene[7] = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_176_191, "YAAA AAA1 1011 XXXX",
                    allAccess));

                // 184
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_184,
                    "", GearDeviceType.All,
                    "Query Scene  8 Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Scene[8] = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_176_191, "YAAA AAA1 1011 XXXX",
                    allAccess));

                // 185
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_185,
                    "", GearDeviceType.All,
                    "Query Scene  9 Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Scene[9] = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_176_191, "YAAA AAA1 1011 XXXX",
                    allAccess));

                // 186
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_186,
                    "", GearDeviceType.All,
                    "Query Scene 10 Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Scene[10] = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_176_191, "YAAA AAA1 1011 XXXX",
                    allAccess));

                // 187
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_187,
                    "", GearDeviceType.All,
                    "Query Scene 11 Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Scene[11] = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_176_191, "YAAA AAA1 1011 XXXX",
                    allAccess));

                // 188
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_188,
                    "", GearDeviceType.All,
                    "Query Scene 12 Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Scene[12] = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_176_191, "YAAA AAA1 1011 XXXX",
                    allAccess));

                // 189
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_189,
                    "", GearDeviceType.All,
                    "Query Scene 13 Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Scene[13] = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_176_191, "YAAA AAA1 1011 XXXX",
                    allAccess));

                // 190
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_190,
                    "", GearDeviceType.All,
                    "Query Scene 14 Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Scene[14] = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_176_191, "YAAA AAA1 1011 XXXX",
                    allAccess));

                // 191
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_191,
                    "", GearDeviceType.All,
                    "Query Scene 15 Level", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Scene[15] = {0} (0x{0:X}, {1})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_176_191, "YAAA AAA1 1011 XXXX",
                    allAccess));

                // 192
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_192,
                    "", GearDeviceType.All,
                    "Query Groups 0-7", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Group 0-7 = 0x{0:X}", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_192, "YAAA AAA1 1100 0000",
                    allAccess));

                // 193
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_193,
                    "", GearDeviceType.All,
                    "Query Groups 8-15", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Group 8-15 = 0x{0:X}", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_193, "YAAA AAA1 1100 0001",
                    allAccess));

                // 194
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_194,
                    "", GearDeviceType.All,
                    "Query Random Address High", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Randowm High = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_194, "YAAA AAA1 1100 0010",
                    allAccess));

                // 195
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_195,
                    "", GearDeviceType.All,
                    "Query Random Address Mid", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Randowm Mid = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_195, "YAAA AAA1 1100 0011",
                    allAccess));

                // 196
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_196,
                    "", GearDeviceType.All,
                    "Query Random Address Low", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Randowm Low = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_196, "YAAA AAA1 1100 0100",
                    allAccess));

                // 197
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_197,
                    "", GearDeviceType.All,
                    "Read Memory Location", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToSystemParameterSettings, TypeCmdMode.Query,
                    "", "Value = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_197, "YAAA AAA1 1100 0101",
                    allAccess));

                // 256
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_256,
                    "", GearDeviceType.All,
                    "Terminate Special Commands", "", TypeCmdGroup.Special, TypeCmdSubGroup.TerminateSpecialProcesses, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_256, "1010 0001 0000 0000",
                    allAccess));

                // 257
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_257,
                    "", GearDeviceType.All,
                    "Set Data Transfer Register (DTR)", "", TypeCmdGroup.Special, TypeCmdSubGroup.TerminateSpecialProcesses, TypeCmdMode.None,
                    "DTR = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_257, "1010 0011 XXXX XXXX",
                    allAccess));

                // 258
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_258,
                    "", GearDeviceType.All,
                    "Initialise", "", TypeCmdGroup.Special, TypeCmdSubGroup.TerminateSpecialProcesses, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_258, "1010 0101 XXXX XXXX",
                    allAccess));

                // 259
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_259,
                    "", GearDeviceType.All,
                    "Randomise", "", TypeCmdGroup.Special, TypeCmdSubGroup.TerminateSpecialProcesses, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_259, "1010 0111 0000 0000",
                    allAccess));

                // 260
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_260,
                    "", GearDeviceType.All,
                    "Compare", "", TypeCmdGroup.Special, TypeCmdSubGroup.TerminateSpecialProcesses, TypeCmdMode.Query,
                    "", "less equal - {0}", TypeCmdReplyFormat.YesNo,
                    Common.Const.Cmd_Help_260, "1010 1001 0000 0000",
                    allAccess));

                // 261
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_261,
                    "", GearDeviceType.All,
                    "Withdraw", "", TypeCmdGroup.Special, TypeCmdSubGroup.DownloadInformationToTheDTR, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_261, "1010 1011 0000 0000",
                    allAccess));

                // 264
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_264,
                    "", GearDeviceType.All,
                    "Set Search Address High", "", TypeCmdGroup.Special, TypeCmdSubGroup.Addressing, TypeCmdMode.None,
                    "High = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_264, "1011 0001 HHHH HHHH",
                    allAccess));

                // 265
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_265,
                    "", GearDeviceType.All,
                    "Set Search Address Mid", "", TypeCmdGroup.Special, TypeCmdSubGroup.Addressing, TypeCmdMode.None,
                    "Mid = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_265, "1011 0011 MMMM MMMM",
                    allAccess));

                // 266
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_266,
                    "", GearDeviceType.All,
                    "Set Search Address Low", "", TypeCmdGroup.Special, TypeCmdSubGroup.Addressing, TypeCmdMode.None,
                    "Low = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_266, "1011 0101 LLLL LLLL",
                    allAccess));

                // 267
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_267,
                    "", GearDeviceType.All,
                    "Program Short Address", "", TypeCmdGroup.Special, TypeCmdSubGroup.Addressing, TypeCmdMode.Twice,
                    "Address = {0}", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_267, "1011 0111 0AAA AAA1",
                    allAccess));

                // 268
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_268,
                    "", GearDeviceType.All,
                    "Verify Short Address", "", TypeCmdGroup.Special, TypeCmdSubGroup.Addressing, TypeCmdMode.Query,
                    "Address = {0}", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_268, "1011 1001 0AAA AAA1",
                    allAccess));

                // 269
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_269,
                    "", GearDeviceType.All,
                    "Query Short Address", "", TypeCmdGroup.Special, TypeCmdSubGroup.Addressing, TypeCmdMode.Query,
                    "", "Address = {0}", TypeCmdReplyFormat.Address,
                    Common.Const.Cmd_Help_269, "1011 1011 0000 0000",
                    allAccess));

                // 270
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_270,
                    "", GearDeviceType.All,
                    "Physical Selection", "", TypeCmdGroup.Special, TypeCmdSubGroup.Addressing, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_270, "1011 1101 0000 0000",
                    allAccess));

                // 272
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_272,
                    "", GearDeviceType.All,
                    "Enable Device Type", "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.ExtendedSpecial, TypeCmdMode.None,
                    "Type = {0}", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_272, "1100 0001 XXXX XXXX",
                    allAccess));

                // 273
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_273,
                    "", GearDeviceType.All,
                    "Set Data Transfer Register 1 (DTR1)", "", TypeCmdGroup.Special, TypeCmdSubGroup.ExtendedSpecial, TypeCmdMode.None,
                    "DTR1 = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_273, "1100 0011 XXXX XXXX",
                    allAccess));

                // 274
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_274,
                    "", GearDeviceType.All,
                    "Set Data Transfer Register 2 (DTR2)", "", TypeCmdGroup.Special, TypeCmdSubGroup.ExtendedSpecial, TypeCmdMode.None,
                    "DTR2 = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    Common.Const.Cmd_Help_274, "1100 0101 XXXX XXXX",
                    allAccess));

                // 275
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_275,
                    "", GearDeviceType.All,
                    "Write Memory Location", "", TypeCmdGroup.Special, TypeCmdSubGroup.ExtendedSpecial, TypeCmdMode.None,
                    "Byte = {0} (0x{0:X})", "Byte = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "1100 0111 XXXX XXXX",
                    allAccess));

                // 255 (Fluorescent Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_255,
                    "", GearDeviceType.FluorescentLamp,
                    "Device Fluorescent Lamps: Query Extended Version Number", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, 
                    TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));

                // 224 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_224,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Rest", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 225 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_225,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Inhibit", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 226 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_226,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Re-Light/Reset Inhibit", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 227 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_227,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Start Function Test", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 228 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_228,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Start Duration Test", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 229 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_229,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Stop Test", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 230 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_230,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Reset Function Test Done Flag", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 231 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_231,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Reset Function Test Done Flag", "", TypeCmdGroup.Nothing,
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 232 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_232,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Reset Lamp Time", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 233 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_233,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Store DTR As Emergency Level", "", TypeCmdGroup.Nothing,
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 234 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_234,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Store Test Delay Timing High Byte", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 235 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_235,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Store Test Delay Timing Low Byte", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 236 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_236,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Store Function Test Interval", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 237 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_237,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Store Duration Test Interval", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 238 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_238,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Store Test Execution Timeout", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 239 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_239,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Store Prolong Time", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 240 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_240,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Start Identification", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 241 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_241,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Query Battery Charge", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 242 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_242,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Query Test Timing", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 243 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_243,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Query Duration Test Result", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 244 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_244,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Query Lamp Emergency Time", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 245 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_245,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Query Lamp Total Operation Time", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 246 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_246,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Query Emergency Level", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 247 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_247,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Query Emergency Min Level", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 248 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_248,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Query Emergency Max Level", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 249 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_249,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Query Rated Duration", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 250 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_250,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Query Emergency Mode", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 251 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_251,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Query Feature", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 252 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_252,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Query Failure Status", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 253 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_253,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Query Emergency Status", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));

                // 255 (Emergency Lightning)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_255,
                    "", GearDeviceType.EmergencyLightning,
                    "Device Emergency: Query Extended Version Number", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));

                // 224 (Discharge Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_224,
                    "", GearDeviceType.DischargeLamps,
                    "Device Discharge Lamps: Reset HID Failure", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 240 (Discharge Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_240,
                    "", GearDeviceType.DischargeLamps,
                    "Device Discharge Lamps: Start Identification", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 241 (Discharge Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_241,
                    "", GearDeviceType.DischargeLamps,
                    "Device Discharge Lamps: Query Thermal Load", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, TypeCmdMode.Query,
                    "Load = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 242 (Discharge Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_242,
                    "", GearDeviceType.DischargeLamps,
                    "Device Discharge Lamps: Query Thermal Overload Time High Byte", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Query,
                    "High = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 243 (Discharge Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_243,
                    "", GearDeviceType.DischargeLamps,
                    "Device Discharge Lamps: Query Thermal Overload Time Low Byte", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Query,
                    "Low = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 250 (Discharge Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_250,
                    "", GearDeviceType.DischargeLamps,
                    "Device Discharge Lamps: Query Features", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, TypeCmdMode.Query,
                    "Features = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 251 (Discharge Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_251,
                    "", GearDeviceType.DischargeLamps,
                    "Device Discharge Lamps: Query Actual HID Failure", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Query,
                    "Actual Failure = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 252 (Discharge Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_252,
                    "", GearDeviceType.DischargeLamps,
                    "Device Discharge Lamps: Query Stored HID Failure", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query,
                    "Failure = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 253 (Discharge Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_253,
                    "", GearDeviceType.DischargeLamps,
                    "Device Discharge Lamps: Query HID Status", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query,
                    "Status = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 255 (Discharge Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_255,
                    "", GearDeviceType.DischargeLamps,
                    "Device Discharge Lamps: Query Extended Version Number", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));

                // 224 (Halogen Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_224,
                    "", GearDeviceType.HalogenLamps,
                    "Device Halogen: Reference System Power", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 225 (Halogen Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_225,
                    "", GearDeviceType.HalogenLamps,
                    "Device Halogen: Enable Current Protector", 
                    "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 226 (Halogen Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_226,
                    "", GearDeviceType.HalogenLamps,
                    "Device Halogen: Disable Current Protector",
                    "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 240 (Halogen Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_240,
                    "", GearDeviceType.HalogenLamps,
                    "Device Halogen: Query Features", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 241 (Halogen Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_241,
                    "", GearDeviceType.HalogenLamps,
                    "Device Halogen: Query Failure Status", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 242 (Halogen Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_242,
                    "", GearDeviceType.HalogenLamps,
                    "Device Halogen: Query Short Circuit", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 243 (Halogen Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_243,
                    "", GearDeviceType.HalogenLamps,
                    "Device Halogen: Query Open Circuit", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 244 (Halogen Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_244,
                    "", GearDeviceType.HalogenLamps,
                    "Device Halogen: Query Load Decrease", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 245 (Halogen Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_245,
                    "", GearDeviceType.HalogenLamps,
                    "Device Halogen: Query Load Increase", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 246 (Halogen Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_246,
                    "", GearDeviceType.HalogenLamps,
                    "Device Halogen: Query Current Protector Active", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 247 (Halogen Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_247,
                    "", GearDeviceType.HalogenLamps,
                    "Device Halogen: Query Thermal Shut Down", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 248 (Halogen Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_248,
                    "", GearDeviceType.HalogenLamps,
                    "Device Halogen: Query Thermal Overload", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 249 (Halogen Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_249,
                    "", GearDeviceType.HalogenLamps,
                    "Device Halogen: Query Reference Running", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 250 (Halogen Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_250,
                    "", GearDeviceType.HalogenLamps,
                    "Device Halogen: Query Reference Measurement Failed", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 251 (Halogen Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_251,
                    "", GearDeviceType.HalogenLamps,
                    "Device Halogen: Query Current Protector Enabled", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 255 (Halogen Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_255,
                    "", GearDeviceType.HalogenLamps,
                    "Device Halogen: Query Extended Version Number", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));

                // 224 (Incandescent Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_224,
                    "", GearDeviceType.IncandescentLamps,
                    "Device Incandescent Lamps: Reference System Power", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 225 (Incandescent Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_225,
                    "", GearDeviceType.IncandescentLamps,
                    "Device Incandescent Lamps: Select Dimming Curve", "", TypeCmdGroup.Nothing,
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 238
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_238,
                    "", GearDeviceType.IncandescentLamps,
                    "Device Incandescent Lamps: Query Dimming Curve", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "Dimming Curve = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 239
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_239,
                    "", GearDeviceType.IncandescentLamps,
                    "Device Incandescent Lamps: Query Dimmer Status", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "Dimmer Status = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 240
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_240,
                    "", GearDeviceType.IncandescentLamps,
                    "Device Incandescent Lamps: Query Features", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "Feature 1 = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 241
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_241,
                    "", GearDeviceType.IncandescentLamps,
                    "Device Incandescent Lamps: Query Failure Status", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "Failure Status 1 = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 242
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_242,
                    "", GearDeviceType.IncandescentLamps,
                    "Device Incandescent Lamps: Query Dimmer Temperature", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "Dimmer Temperature = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 243
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_243,
                    "", GearDeviceType.IncandescentLamps,
                    "Device Incandescent Lamps: Query RMS Supply Voltage", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "RMS Supply Voltage = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 244
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_244,
                    "", GearDeviceType.IncandescentLamps,
                    "Device Incandescent Lamps: Query Supply Frequency", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "Supply Frequency = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 245
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_245,
                    "", GearDeviceType.IncandescentLamps,
                    "Device Incandescent Lamps: Query RMS Load Voltage", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "RMS Load Voltage = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 246
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_246,
                    "", GearDeviceType.IncandescentLamps,
                    "Device Incandescent Lamps: Query RMS Load Current", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "RMS Load Current = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 247
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_247,
                    "", GearDeviceType.IncandescentLamps,
                    "Device Incandescent Lamps: Query REAL Load Power", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "Real Load Power = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 248
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_248,
                    "", GearDeviceType.IncandescentLamps,
                    "Device Incandescent Lamps: Query Load Rating", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "Load Rating = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 249
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_249,
                    "", GearDeviceType.IncandescentLamps,
                    "Device Incandescent Lamps: Query Reference Running", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "Reference Running = {0}", TypeCmdReplyFormat.YesNo, "", "",
                    allAccess));
                // 250
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_250,
                    "", GearDeviceType.IncandescentLamps,
                    "Device Incandescent Lamps: Query Reference Measurement Failed", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "Reference Measurement Failed = {0}", TypeCmdReplyFormat.YesNo, "", "",
                    allAccess));

                // 255 (Incandescent Lamp)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_255,
                    "", GearDeviceType.IncandescentLamps,
                    "Device LED: Query Extended Version Number", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));

                // 224
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_224,
                   "", GearDeviceType.Converter,
                    "Device Converter: Set Output Range To 1-10 V", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 225
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_225,
                   "", GearDeviceType.Converter,
                    "Device Converter: Set Output Range To 0-10 V", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 226
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_226,
                   "", GearDeviceType.Converter,
                    "Device Converter: Switch On Internal Pull-Up", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 227
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_227,
                   "", GearDeviceType.Converter,
                    "Device Converter: Switch Off Internal Pull-Up", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 228
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_228,
                   "", GearDeviceType.Converter,
                    "Device Converter: Store DTR As Physical Minimum", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 229
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_229,
                   "", GearDeviceType.Converter,
                    "Device Converter: Select Dimming Curve", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 230
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_230,
                   "", GearDeviceType.Converter,
                    "Device Converter: Reset Converter Settings", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 238
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_238,
                   "", GearDeviceType.Converter,
                    "Device Converter: Query Dimming Curve", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 239
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_239,
                   "", GearDeviceType.Converter,
                    "Device Converter: Query Output Level", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 240
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_240,
                    "", GearDeviceType.Converter,
                    "Device Converter: Query Converter Features", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 241
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_241,
                    "", GearDeviceType.Converter,
                    "Device Converter: Query Failure Status", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 242
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_242,
                    "", GearDeviceType.Converter,
                    "Device Converter: Query Converter Status", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 255
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_255,
                    "", GearDeviceType.Converter,
                    "Device Converter: Query Extended Version Number", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));

                // LED 
                // 224
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_224,
                    "", GearDeviceType.LED,
                    "Device LED: Reference System Power", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 225
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_225,
                    "", GearDeviceType.LED,
                    "Device LED: Enable Current Protector", 
                    "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 226
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_226,
                    "", GearDeviceType.LED,
                    "Device LED: Disable Current Protector",
                    "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 227
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_227,
                    "", GearDeviceType.LED,
                    "Device LED: Select Dimming Curve", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 228
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_228,
                    "", GearDeviceType.LED,
                    "Device LED: Store DTR As Fast Fade Time", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 237
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_237,
                    "", GearDeviceType.LED,
                    "Device LED: Query Gear Type", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 238
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_238,
                    "", GearDeviceType.LED,
                    "Device LED: Query Dimming Curve", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 239
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_239,
                    "", GearDeviceType.LED,
                    "Device LED: Query Possible Operating Modes", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 240
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_240,
                    "", GearDeviceType.LED,
                    "Device LED: Query Features", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 241
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_241,
                    "", GearDeviceType.LED,
                    "Device LED: Query Failure Status", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 242
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_242,
                    "", GearDeviceType.LED,
                    "Device LED: Query Short Circuit", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None, TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 243
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_243,
                    "", GearDeviceType.LED,
                    "Device LED: Query Open Circuit", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None, TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 244
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_244,
                    "", GearDeviceType.LED,
                    "Device LED: Query Load Decrease", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None, TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 245
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_245,
                    "", GearDeviceType.LED,
                    "Device LED: Query Load Increase", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None, TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 246
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_246,
                    "", GearDeviceType.LED,
                    "Device LED: Query Current Protector Active", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 247
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_247,
                    "", GearDeviceType.LED,
                    "Device LED: Query Thermal Shut Down", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 248
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_248,
                    "", GearDeviceType.LED,
                    "Device LED: Query Thermal Overload", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 249
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_249,
                    "", GearDeviceType.LED,
                    "Device LED: Query Reference Running", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None, TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 250
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_250,
                    "", GearDeviceType.LED,
                    "Device LED: Query Reference Measurement Failed", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 251
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_251,
                    "", GearDeviceType.LED,
                    "Device LED: Query Current Protector Enabled", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 252
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_252,
                    "", GearDeviceType.LED,
                    "Device LED: Query Operatin Mode", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 253
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_253,
                    "", GearDeviceType.LED,
                    "Device LED: Query Fast Fade Time", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 254
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_254,
                    "", GearDeviceType.LED,
                    "Device LED: Query Min Fast Fade Time", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None, TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 255
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_255,
                    "", GearDeviceType.LED,
                    "Device LED: Query Extended Version Number", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));

                // 224
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_224,
                   "", GearDeviceType.Switching,
                    "Device Switch: Reference System Power", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 225
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_225,
                   "", GearDeviceType.Switching,
                    "Device Switch: Store DTR as Up Switch-On Threshold", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 226
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_226,
                   "", GearDeviceType.Switching,
                    "Device Switch: Store DTR as Up Switch-Off Threshold", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 227
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_227,
                   "", GearDeviceType.Switching,
                    "Device Switch: Store DTR as Down Switch-On Threshold", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 228
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_228,
                   "", GearDeviceType.Switching,
                    "Device Switch: Store DTR as Down Switch-Off Threshold", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                   TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 229
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_229,
                   "", GearDeviceType.Switching,
                    "Device Switch: Store DTR as Error Hold-Off time", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));

                // 240
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_240,
                    "", GearDeviceType.Switching,
                    "Device Switch: Query Feature", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 241
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_241,
                   "", GearDeviceType.Switching,
                    "Device Switch: Query Switch Status", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 242
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_242,
                   "", GearDeviceType.Switching,
                    "Device Switch: Query Up Switch-On Threshold", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 243
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_243,
                   "", GearDeviceType.Switching,
                    "Device Switch: Query Up Switch-Off Threshold", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 244
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_244,
                   "", GearDeviceType.Switching,
                    "Device Switch: Query Down Switch-On Threshold", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 245
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_245,
                   "", GearDeviceType.Switching,
                    "Device Switch: Query Down Switch-Off Threshold", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 246
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_246,
                   "", GearDeviceType.Switching,
                    "Device Switch: Query Error Hold-Off time", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 247
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_247,
                   "", GearDeviceType.Switching,
                    "Device Switch: Query Gear Type", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 249
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_249,
                    "", GearDeviceType.Switching,
                    "Device Switch: Reference Running", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 250
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_250,
                   "", GearDeviceType.Switching,
                    "Device Switch: Reference Measurement Failed", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 255
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_255,
                   "", GearDeviceType.Switching,
                    "Device Switch: Query Extended Version Number", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));

                // 224
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_224,
                    "", GearDeviceType.Color,
                    "Device Color: Set Temporary x-Coordinate (DTR2, DTR1)", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 225
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_225,
                   "", GearDeviceType.Color,
                    "Device Color: Set Temporary y-Coordinate (DTR2, DTR1)", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 226
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_226,
                   "", GearDeviceType.Color,
                    "Device Color: Activate xy-Coordinate", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 227
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_227,
                   "", GearDeviceType.Color,
                    "Device Color: Set and activate Colortemp (Mired) (DTR2, DTR1)", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                   TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 228
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_228,
                   "", GearDeviceType.Color,
                    "Device Color: Colortemp step up (Mired step down) (Mired-16)", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 229
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_229,
                   "", GearDeviceType.Color,
                    "Device Color: Colortemp step down (Mired step up) (Mired+16)", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                   TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 230
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_230,
                   "", GearDeviceType.Color,
                    "Device Color: Set TY", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 231
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_231,
                   "", GearDeviceType.Color,
                    "Device Color: Set Primary N Dimlevel", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 237
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_237,
                   "", GearDeviceType.Color,
                    "Device Color: Set RGB Dimlevel", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 238
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_238,
                   "", GearDeviceType.Color,
                    "Device Color: Set WAF Dimlevel", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 239
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_239,
                   "", GearDeviceType.Color,
                    "Device Color: Set Active Channel", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 240
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_240,
                    "", GearDeviceType.Color,
                    "Device Color: Start Identification", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 241
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_241,
                    "", GearDeviceType.Color,
                    "Device Color: Store xyTY-Coordinate Primary N", "", TypeCmdGroup.Nothing, 
                    TypeCmdSubGroup.None,
                    TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 242
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_242,
                   "", GearDeviceType.Color,
                    "Device Color: Store Colortemp Mired Min", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 243
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_243,
                   "", GearDeviceType.Color,
                    "Device Color: Store Colortemp Mired Max", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 244
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_244,
                   "", GearDeviceType.Color,
                    "Device Color: Assign Color To Active Channel", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 245
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_245,
                   "", GearDeviceType.Color,
                    "Device Color: Start Auto Calibration", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 246
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_246,
                   "", GearDeviceType.Color,
                    "Device Color: Store Color Scene Sequence", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                   TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 247
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_247,
                   "", GearDeviceType.Color,
                    "Device Color: Query Gear Feature", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, 
                    TypeCmdMode.Query,
                    "{0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 248 
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_248,
                   "", GearDeviceType.Color,
                    "Device Color: Query Color Status", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, 
                    TypeCmdMode.Query,
                   "{0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                   "", "",
                    allAccess));
                // 249
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_249,
                   "", GearDeviceType.Color,
                    "Device Color: Query Color Type Features", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, 
                    TypeCmdMode.Query,
                   "{0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                   "", "",
                    allAccess));
                // 250
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_250,
                   "", GearDeviceType.Color,
                    "Device Color: Query Current Color Value (DTR)", "", TypeCmdGroup.Query, TypeCmdSubGroup.None, 
                    TypeCmdMode.Query,
                   "", "Value = {0} (0x{0:X})", TypeCmdReplyFormat.Value,
                   "", "",
                    allAccess));
                // 251
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_251,
                   "", GearDeviceType.Color,
                    "Device Color: Query Stored Color Type", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, 
                    TypeCmdMode.Query,
                   "{0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                   "", "",
                    allAccess));
                // 252
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_252,
                   "", GearDeviceType.Color,
                    "Device Color: Query Channel Status", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, 
                    TypeCmdMode.Query,
                   "{0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                   "", "",
                    allAccess));
                // 253
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_253,
                   "", GearDeviceType.Color,
                    "Device Color: Query Assigned Color", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, 
                    TypeCmdMode.Query,
                    "{0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 254
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_254,
                   "", GearDeviceType.Color,
                    "Device Color: Query Stored Color Value (DTR)", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, 
                    TypeCmdMode.Query,
                   "{0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                   "", "",
                    allAccess));
                // 255
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                   TypeCmdNr.Cmd_255,
                   "", GearDeviceType.Color,
                    "Device Color: Query Extended Version Number", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.None, 
                    TypeCmdMode.Query,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));

                //
                // AccessRight allAccess
                //

                // 224
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_224, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", "", 
                    TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 225
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_225, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", "", 
                    TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 226
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_226, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 227
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_227, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 228
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_228, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", "", 
                    TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 229
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_229, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", "", 
                    TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 230
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_230, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", "", 
                    TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 231
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_231, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", "", 
                    TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 232
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_232, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", "", 
                    TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 233
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_233, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 234
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_234, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 235
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_235, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 236
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_236, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", "", 
                    TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 237
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_237, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 238
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_238, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 239
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_239,
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 240
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_240, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 241
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_241, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 242
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_242, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 243
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_243, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 244
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_244, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 245
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_245, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 246
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_246, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 247
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_247, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 248
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_248, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 249
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_249, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 250
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_250, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 251
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_251, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 252
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_252, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 253
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_253, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 254
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.Cmd_254, 
                    "", GearDeviceType.All,
                    "Query Application Extended Commands", 
                    "", TypeCmdGroup.DeviceType, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // 255 (Extended version)
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_255, "", GearDeviceType.All, "Query Extended Version Number", "",
                    TypeCmdGroup.DeviceType, TypeCmdSubGroup.None, TypeCmdMode.None, "", "",
                    TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                    
                //---------------------------------------------------------------------
                // SYROVIO (Master and Ballasts)
                //---------------------------------------------------------------------
                allAccess =
                    AccessRight.ShowCmdDataSyrovioInternal |
                    AccessRight.ShowCmdDataSyrovioPublic |
                    AccessRight.Master;

                // Syrovio -O
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_Init_O, "Syrovio -O", GearDeviceType.All, "Syrovio: Init Character O", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // Syrovio -S
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_Init_S, "Syrovio -S", GearDeviceType.All, "Syrovio: Init Character S", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // Syrovio -R
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_Init_R, "Syrovio -R", GearDeviceType.All, "Syrovio: Init Character R", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // Syrovio -A
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_Init_A, "Syrovio -A", GearDeviceType.All, "Syrovio: Init Character A", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // Syrovio -M
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_Init_M, "Syrovio -M", GearDeviceType.All, "Syrovio: Init Character M", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));

                // Syrovio 1
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_1, "Syrovio 1", GearDeviceType.All, "Syrovio: Permanent Heating Off", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // Syrovio 2
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_2, "Syrovio 2", GearDeviceType.All, "Syrovio: Permanent Heating On", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // Syrovio 3
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_3, "Syrovio 3", GearDeviceType.All, "Syrovio: Exit", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // Syrovio 4
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_4, "Syrovio 4", GearDeviceType.All, "Syrovio: Query Factory Mode", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "In Factory Mode - {0}", TypeCmdReplyFormat.YesNo, "", "",
                    allAccess));
                // Syrovio 5
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_5, "Syrovio 5", GearDeviceType.All,
                    "Syrovio: Query Compare Cin Bytes", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "(Cin = Search)? - {0}", TypeCmdReplyFormat.YesNo, "", "",
                    allAccess));
                // Syrovio 6 
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_6, "Syrovio 6", GearDeviceType.All, "Syrovio: Force Save Data", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // Syrovio 8
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_8, "Syrovio 8", GearDeviceType.All, "Syrovio: Query Cin Byte 0", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "CIN0 = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // Syrovio 9
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_9, "Syrovio 9", GearDeviceType.All, "Syrovio: Query Cin Byte 1", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "CIN1 = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // Syrovio 10
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_10, "Syrovio 10", GearDeviceType.All, "Syrovio: Query Cin Byte 2", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "CIN2 = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // Syrovio 11
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_11, "Syrovio 11", GearDeviceType.All, "Syrovio: Query Cin Byte 3", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "CIN3 = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // Syrovio 12
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_12, "Syrovio 12", GearDeviceType.All, "Syrovio: Query Cin Byte 4", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "CIN4 = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // Syrovio 13
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_13, "Syrovio 13", GearDeviceType.All, "Syrovio: Query Cin Byte 5", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "CIN5 = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // Syrovio 14
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_14, "Syrovio 14", GearDeviceType.All, "Syrovio: Query Cin Byte 6", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "CIN6 = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // Syrovio 15
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_15, "Syrovio 15", GearDeviceType.All, "Syrovio: Query Cin Byte 7", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "CIN7 = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));

                // Syrovio 256
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_256, "Syrovio 256", GearDeviceType.All, "Syrovio: Set Search Cin Byte 0", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "SCin0 = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // Syrovio 257
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_257, "Syrovio 257", GearDeviceType.All, "Syrovio: Set Search Cin Byte 1", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "SCin1 = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // Syrovio 258
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_258, "Syrovio 258", GearDeviceType.All, "Syrovio: Set Search Cin Byte 2", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "SCin2 = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // Syrovio 259
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_259, "Syrovio 259", GearDeviceType.All, "Syrovio: Set Search Cin Byte 3", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "SCin3 = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // Syrovio 260
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_260, "Syrovio 260", GearDeviceType.All, "Syrovio: Set Search Cin Byte 4", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "SCin4 = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // Syrovio 261
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_261, "Syrovio 261", GearDeviceType.All, "Syrovio: Set Search Cin Byte 5", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "SCin5 = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // Syrovio 262
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_262, "Syrovio 262", GearDeviceType.All, "Syrovio: Set Search Cin Byte 6", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "SCin6 = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // Syrovio 263
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_263, "Syrovio 263", GearDeviceType.All, "Syrovio: Set Search Cin Byte 7", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "SCin7 = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // Syrovio 264
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_264, "Syrovio 264", GearDeviceType.All, "Syrovio: Write Short Address", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice, "Address = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));

                //
                // Master only
                //
                allAccess =
                    AccessRight.ShowCmdDataSyrovioInternal |
                    AccessRight.Master;

                // Syrovio 16
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_16, "Syrovio 16", GearDeviceType.All, "Syrovio: Query Timer[dtr++]", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "[dtr] = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // Syrovio 1000
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_1000, "Syrovio 1000", GearDeviceType.All, "Syrovio: Restart Controller", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // Syrovio 1001
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_1001, "Syrovio 1001", GearDeviceType.All, "Syrovio: Read EEPROM", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "Byte = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // Syrovio 1002
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_1002, "Syrovio 1002", GearDeviceType.All, "Syrovio: Read Memory", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "Byte = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // Syrovio 1003
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_1003, "Syrovio 1003", GearDeviceType.All, "Syrovio: Read Buffer", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "Buffer = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // Syrovio 1004
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_1004, "Syrovio 1004", GearDeviceType.All, "Syrovio: Read Memory Page", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "Page = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // Syrovio 1005
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_1005, "Syrovio 1005", GearDeviceType.All, "Syrovio: Read Memory Address", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "Addr = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // Syrovio 1006
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_1006, "Syrovio 1006", GearDeviceType.All, "Syrovio: Write EEPROM", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // Syrovio 1007
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_1007, "Syrovio 1007", GearDeviceType.All, "Syrovio: Write RAM", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing, "", "",
                    allAccess));
                // Syrovio 1008
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_1008, "Syrovio 1008", GearDeviceType.All, "Syrovio: Query Operation Time Counter", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "Value = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // Syrovio 1016
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_1016, "Syrovio 1016", GearDeviceType.All, "Syrovio: Query Test Value", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Query, "", "Value (high byte) = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // Syrovio 1032
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_1032, "Syrovio 1032", GearDeviceType.All,
                    "Syrovio: Activate Test Step", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.Twice, "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // Syrovio 1256
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_1256, "Syrovio 1256", GearDeviceType.All, "Syrovio: Write Buffer", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "Buffer = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // Syrovio 1257
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_1257, "Syrovio 1257", GearDeviceType.All, "Syrovio: Select Memory Page", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "Page = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // Syrovio 1258
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(TypeCmdNr.CmdO_1258, "Syrovio 1258", GearDeviceType.All, "Syrovio: Select Memory Address", "",
                    TypeCmdGroup.Nothing, TypeCmdSubGroup.None,
                    TypeCmdMode.None, "Addr = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));

                //
                // Master & Sirius only
                //
                allAccess =
                    AccessRight.Sirius |
                    AccessRight.Master;

                // 0
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_Sirius,
                     "Sirius", GearDeviceType.All,
                     "Sirius", "", TypeCmdGroup.Nothing, TypeCmdSubGroup.Unknown, TypeCmdMode.None,
                     "", "", TypeCmdReplyFormat.Nothing,
                     "", "",
                    allAccess));

                //
                // Master only
                //
                allAccess =
                    AccessRight.Master;

                //
                // Coupler commands
                //

                // 0
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_CouplerSignal,
                     "Coupler Signal", GearDeviceType.All,
                     "Coupler Signal", "", TypeCmdGroup.Configuration, TypeCmdSubGroup.Coupler, TypeCmdMode.None,
                     "Value = {0} (0x{0:X2})", "", TypeCmdReplyFormat.Nothing,
                     "", "",
                    allAccess));
                // 12
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10012,
                     "Coupler 12", GearDeviceType.All,
                    "Identify Devices", "", TypeCmdGroup.Coupler, TypeCmdSubGroup.Coupler, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 13
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10013,
                     "Coupler 13", GearDeviceType.All,
                    "Identify Selected Device", "", TypeCmdGroup.Coupler, TypeCmdSubGroup.Coupler, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 32
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10032,
                     "Coupler 32", GearDeviceType.All,
                    "Reset", "", TypeCmdGroup.Configuration, TypeCmdSubGroup.Coupler, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 33
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10033,
                     "Coupler 33", GearDeviceType.All,
                    "Delivery Reset", "", TypeCmdGroup.Configuration, TypeCmdSubGroup.Coupler, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 39
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10039,
                     "Coupler 39", GearDeviceType.All,
                    "Enable Signal", "", TypeCmdGroup.Configuration, TypeCmdSubGroup.Coupler, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 40
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10040,
                     "Coupler 40", GearDeviceType.All,
                    "Disable Signal", "", TypeCmdGroup.Configuration, TypeCmdSubGroup.Coupler, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 41
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10041,
                     "Coupler 41", GearDeviceType.All,
                    "Start Silence Mode", "", TypeCmdGroup.Configuration, TypeCmdSubGroup.Coupler, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 42
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10042,
                     "Coupler 42", GearDeviceType.All,
                    "Stop Silence Mode", "", TypeCmdGroup.Configuration, TypeCmdSubGroup.Coupler, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));

                // 128
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10128,
                     "Coupler 128", GearDeviceType.All,
                    "Store Dtr As Short Address", "", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 129
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10129,
                     "Coupler 129", GearDeviceType.All,
                    "Enable Write Memory", "", TypeCmdGroup.Configuration, TypeCmdSubGroup.SystemParametersSettings, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));

                // 144
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10144,
                     "Coupler 144", GearDeviceType.All,
                    "Query Status", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Status = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 145
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10145,
                     "Coupler 145", GearDeviceType.All,
                    "Query Input Device", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Coupler (Communication ready) = {0}", TypeCmdReplyFormat.YesNo,
                    "", "",
                    allAccess));
                // 146
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10146,
                     "Coupler 146", GearDeviceType.All,
                    "Query Device Error", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Device Error = {0}", TypeCmdReplyFormat.YesNo,
                    "", "",
                    allAccess));
                // 147
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10147,
                     "Coupler 147", GearDeviceType.All,
                    "Query Signal Generation Enabled", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Signal Enabled = {0}", TypeCmdReplyFormat.YesNo,
                    "", "",
                    allAccess));
                // 148
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10148,
                     "Coupler 148", GearDeviceType.All,
                    "Query Quiescent Mode Enabled", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Quiescent Mode Enabled = {0}", TypeCmdReplyFormat.YesNo,
                    "", "",
                    allAccess));
                // 149
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10149,
                     "Coupler 149", GearDeviceType.All,
                    "Query In The Loop", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "In the Loop = {0}", TypeCmdReplyFormat.YesNo,
                    "", "",
                    allAccess));
                // 150
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10150,
                     "Coupler 150", GearDeviceType.All,
                    "Query Missing Short Address", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Missing Short Address = {0}", TypeCmdReplyFormat.YesNo,
                    "", "",
                    allAccess));
                // 151
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10151,
                     "Coupler 151", GearDeviceType.All,
                    "Query Version Number", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Version = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 152
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10152,
                     "Coupler 152", GearDeviceType.All,
                    "Query Content Dtr", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "DTR = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 153
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10153,
                     "Coupler 153", GearDeviceType.All,
                    "Query Plug And Play Type", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Plug and Play Type = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 154
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10154,
                     "Coupler 154", GearDeviceType.All,
                    "Query Channel Size", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Channel Size = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 155
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10155,
                     "Coupler 155", GearDeviceType.All,
                    "Query Resolution", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Resoultion = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 156
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10156,
                     "Coupler 156", GearDeviceType.All,
                    "Query Content DTR1", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "DTR1 = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 157
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10157,
                     "Coupler 157", GearDeviceType.All,
                    "Query Content DTR2", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "DTR2 = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 158
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10158,
                     "Coupler 158", GearDeviceType.All,
                    "Query Configuration Feature High", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Feature High = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 159
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10159,
                     "Coupler 159", GearDeviceType.All,
                    "Query Configuration Feature Low", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Feature Low = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 160
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10160,
                     "Coupler 160", GearDeviceType.All,
                    "Query Event High", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Event High = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 161
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10161,
                     "Coupler 161", GearDeviceType.All,
                    "Query Event Latch", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Event Low = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 162
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10162,
                     "Coupler 162", GearDeviceType.All,
                    "Query Event (Only) Low", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Event Low = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));

                // 194
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10194,
                     "Coupler 194", GearDeviceType.All,
                    "Query Random Address (H)", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Randowm High = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 195
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10195,
                     "Coupler 195", GearDeviceType.All,
                    "Query Random Address (M)", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Randowm Mid = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 196
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10196,
                     "Coupler 196", GearDeviceType.All,
                    "Query Random Address (L)", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Randowm Low = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 197
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10197,
                     "Coupler 197", GearDeviceType.All,
                    "Read Memory Location", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Memory Location = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));

                // 256
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10256,
                     "Coupler 256", GearDeviceType.All,
                    "Terminate Special Commands", "", TypeCmdGroup.Special, TypeCmdSubGroup.TerminateSpecialProcesses, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 257
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10257,
                     "Coupler 257", GearDeviceType.All,
                    "Set Data Transfer Register (DTR)", "", TypeCmdGroup.Special, TypeCmdSubGroup.TerminateSpecialProcesses, TypeCmdMode.None,
                    "DTR = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 258
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10258,
                     "Coupler 258", GearDeviceType.All,
                    "Initialise", "", TypeCmdGroup.Special, TypeCmdSubGroup.TerminateSpecialProcesses, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 259
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10259,
                     "Coupler 259", GearDeviceType.All,
                    "Randomise", "", TypeCmdGroup.Special, TypeCmdSubGroup.TerminateSpecialProcesses, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 260
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10260,
                     "Coupler 260", GearDeviceType.All,
                    "Compare", "", TypeCmdGroup.Special, TypeCmdSubGroup.TerminateSpecialProcesses, TypeCmdMode.Query,
                    "", "less equal - {0}", TypeCmdReplyFormat.YesNo,
                    "", "",
                    allAccess));
                // 261
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10261,
                     "Coupler 261", GearDeviceType.All,
                    "Withdraw", "", TypeCmdGroup.Special, TypeCmdSubGroup.DownloadInformationToTheDTR, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 264
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10264,
                     "Coupler 264", GearDeviceType.All,
                    "Set Search Address High", "", TypeCmdGroup.Special, TypeCmdSubGroup.Addressing, TypeCmdMode.None,
                    "High = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 265
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10265,
                     "Coupler 265", GearDeviceType.All,
                    "Set Search Address Mid", "", TypeCmdGroup.Special, TypeCmdSubGroup.Addressing, TypeCmdMode.None,
                    "Mid = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 266
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10266,
                     "Coupler 266", GearDeviceType.All,
                    "Set Search Address Low", "", TypeCmdGroup.Special, TypeCmdSubGroup.Addressing, TypeCmdMode.None,
                    "Low = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 267
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10267,
                     "Coupler 267", GearDeviceType.All,
                    "Program Short Address", "", TypeCmdGroup.Special, TypeCmdSubGroup.Addressing, TypeCmdMode.None,
                    "Address = {0}", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 268
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10268,
                     "Coupler 268", GearDeviceType.All,
                    "Verify Short Address", "", TypeCmdGroup.Special, TypeCmdSubGroup.Addressing, TypeCmdMode.Query,
                    "Address = {0}", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 269
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10269,
                     "Coupler 269", GearDeviceType.All,
                    "Query Short Address", "", TypeCmdGroup.Special, TypeCmdSubGroup.Addressing, TypeCmdMode.Query,
                    "", "Address = {0}", TypeCmdReplyFormat.Address,
                    "", "",
                    allAccess));
                // 270
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10270,
                     "Coupler 270", GearDeviceType.All,
                    "Physical Selection", "", TypeCmdGroup.Special, TypeCmdSubGroup.Addressing, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));

                // 273
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10273,
                     "Coupler 273", GearDeviceType.All,
                    "Set Data Transfer Register 1 (DTR1)", "", TypeCmdGroup.Special, TypeCmdSubGroup.ExtendedSpecial, TypeCmdMode.None,
                    "DTR1 = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 274
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10274,
                     "Coupler 274", GearDeviceType.All,
                    "Set Data Transfer Register 2 (DTR2)", "", TypeCmdGroup.Special, TypeCmdSubGroup.ExtendedSpecial, TypeCmdMode.None,
                    "DTR2 = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 275
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C10275,
                     "Coupler 275", GearDeviceType.All,
                    "Write Memory Location", "", TypeCmdGroup.Special, TypeCmdSubGroup.ExtendedSpecial, TypeCmdMode.None,
                    "Byte = {0} (0x{0:X})", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));

                // Parameter Commands
                // 1001
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C11001,
                     "Coupler 1001", GearDeviceType.All,
                    "Query Actual Input Value High", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Input Value High = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 1002
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C11002,
                     "Coupler 1002", GearDeviceType.All,
                    "Query Actual Input Value Low", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Input Value Low = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 1003
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C11003,
                     "Coupler 1003", GearDeviceType.All,
                    "Set Display Value", "", TypeCmdGroup.Coupler, TypeCmdSubGroup.Coupler, TypeCmdMode.None,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 1004
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C11004,
                     "Coupler 1004", GearDeviceType.All,
                    "Query Display Value", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Display Value = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 1005
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C11005,
                     "Coupler 1005", GearDeviceType.All,
                    "Store Configuration Id", "", TypeCmdGroup.Configuration, TypeCmdSubGroup.Coupler, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 1006
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C11006,
                     "Coupler 1006", GearDeviceType.All,
                    "Query Configuration Id", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Configuration Id = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 1007
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C11007,
                     "Coupler 1007", GearDeviceType.All,
                    "Query Plug and Play Type", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Plug and Play Type = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 1008
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C11008,
                     "Coupler 1008", GearDeviceType.All,
                    "Query Resolution", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Resoultion = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 1009
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C11009,
                     "Coupler 1009", GearDeviceType.All,
                    "Query Configuration Feature", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Feature = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 1010
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C11010,
                     "Coupler 1010", GearDeviceType.All,
                    "Query Channel State", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Channel State = {0} (0x{0:X})", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 1011
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C11011,
                     "Coupler 1011", GearDeviceType.All,
                    "Query Active Mode", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Axctive Mode Enabled = {0}", TypeCmdReplyFormat.YesNo,
                    "", "",
                    allAccess));
                // 1012
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C11012,
                     "Coupler 1012", GearDeviceType.All,
                    "Query Signal Mode", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "Signal Enabled = {0}", TypeCmdReplyFormat.YesNo,
                    "", "",
                    allAccess));
                // 1013
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C11013,
                     "Coupler 1013", GearDeviceType.All,
                    "Query Input in the Loop", "", TypeCmdGroup.Query, TypeCmdSubGroup.QueryRelatedToStatusInformation, TypeCmdMode.Query,
                    "", "In the Loop = {0}", TypeCmdReplyFormat.YesNo,
                    "", "",
                    allAccess));

                // 1016
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C11016,
                     "Coupler 1016", GearDeviceType.All,
                    "Enable Signal Mode", "", TypeCmdGroup.Configuration, TypeCmdSubGroup.Coupler, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));
                // 1017
                daliItemDescriptionContainer.Add(new DaliItemDescriptionItem(
                    TypeCmdNr.Cmd_C11017,
                     "Coupler 1017", GearDeviceType.All,
                    "Disable Signal Mode", "", TypeCmdGroup.Configuration, TypeCmdSubGroup.Coupler, TypeCmdMode.Twice,
                    "", "", TypeCmdReplyFormat.Nothing,
                    "", "",
                    allAccess));

            } //if (daliItemDescriptionContainer.Count == 0)
        }
    }
}
