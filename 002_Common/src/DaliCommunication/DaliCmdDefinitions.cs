/*
 * Classifies DALI commands for the command tables by group and subgroup, send mode, reply display
 * format, repeat rule, addressing kind and memory bank format. TypeCmdNr is the single identifier
 * that names every command.
 */
using System;

namespace DaliCommunication
{
  //****************************************************************************
  public enum TypeCmdGroup
  {
    /// <summary>
    /// Nothing is 0, the value an unset group field holds, and the groups take 1 to 7 by position.
    /// </summary>
    Nothing
  , ArcPowerControl
  , Configuration
  , Query
  , Special
  , DeviceType
  , Syrovio
  , Coupler
  };

  public enum TypeCmdSubGroup
  {
    /// <summary>
    /// None is 0 and the subgroups follow as 1 to 16 by position, with Unknown at 14 ahead of
    /// Coupler 15 and QueryCoupler 16.
    /// </summary>
    None
  , DirectArcPowerControl
  , IndirectArcPowerControl
  , GeneralConfiguration
  , ArcPowerParametersSettings
  , SystemParametersSettings
  , QueryRelatedToStatusInformation
  , QueryRelatedToArcPowerParameterSettings
  , QueryRelatedToSystemParameterSettings
  , ApplicationExtended
  , TerminateSpecialProcesses
  , DownloadInformationToTheDTR
  , Addressing
  , ExtendedSpecial
  , Unknown
  , Coupler
  , QueryCoupler
  };

  public enum TypeCmdMode
  {
    /// <summary>
    /// Twice is 1 and Query 2, but TwiceQuery is fixed at 8 rather than 3, so it is not Twice and
    /// Query OR-ed together.
    /// </summary>
    None
  , Twice
  , Query
  , TwiceQuery = 8
  };

  public enum TypeCmdReplyFormat
  {
    Nothing
  , Value
  , ValueDec
  , ValueHex
  , YesNo
  , Address
  };

  public enum TypeTwice
  {
    No
  , Yes
  , Type
  };

  public enum TypCmdAdress
  {
    Nothing
  , Broadcast
  , Address
  , Group
  , All
  };

  public enum TypeMemoryBankFormat
  {
    /// <summary>
    /// Nothing is 0; Version and GtinText are 1 and 2.
    /// </summary>
    Nothing
  , Version
  , GtinText
  };

  //****************************************************************************
  public enum TypeCmdNr
  {
    /// <summary>
    /// Cmd_0 to Cmd_197 equal their numbers, 198 to 223 are skipped, and Cmd_224 to Cmd_270 and
    /// Cmd_272 to Cmd_275 again equal their numbers. Nothing follows implicitly as 276, so a
    /// default TypeCmdNr is Cmd_0, not Nothing. The entries from Nothing to CmdO_1258 take 276 to
    /// 324 by position, so CmdO_256 is 302 and these names are not their values; any member
    /// inserted above them renumbers them. The Cmd_C entries are pinned explicitly and equal their
    /// numbers, e.g. Cmd_C10145 is 10145.
    /// </summary>
    Cmd_0,   Cmd_1,   Cmd_2,   Cmd_3,   Cmd_4,   Cmd_5,   Cmd_6,   Cmd_7,   Cmd_8,   Cmd_9
  , Cmd_10,  Cmd_11,  Cmd_12,  Cmd_13,  Cmd_14,  Cmd_15,  Cmd_16,  Cmd_17,  Cmd_18,  Cmd_19
  , Cmd_20,  Cmd_21,  Cmd_22,  Cmd_23,  Cmd_24,  Cmd_25,  Cmd_26,  Cmd_27,  Cmd_28,  Cmd_29
  , Cmd_30,  Cmd_31,  Cmd_32,  Cmd_33,  Cmd_34,  Cmd_35,  Cmd_36,  Cmd_37,  Cmd_38,  Cmd_39
  , Cmd_40,  Cmd_41,  Cmd_42,  Cmd_43,  Cmd_44,  Cmd_45,  Cmd_46,  Cmd_47,  Cmd_48,  Cmd_49
  , Cmd_50,  Cmd_51,  Cmd_52,  Cmd_53,  Cmd_54,  Cmd_55,  Cmd_56,  Cmd_57,  Cmd_58,  Cmd_59
  , Cmd_60,  Cmd_61,  Cmd_62,  Cmd_63,  Cmd_64,  Cmd_65,  Cmd_66,  Cmd_67,  Cmd_68,  Cmd_69
  , Cmd_70,  Cmd_71,  Cmd_72,  Cmd_73,  Cmd_74,  Cmd_75,  Cmd_76,  Cmd_77,  Cmd_78,  Cmd_79
  , Cmd_80,  Cmd_81,  Cmd_82,  Cmd_83,  Cmd_84,  Cmd_85,  Cmd_86,  Cmd_87,  Cmd_88,  Cmd_89
  , Cmd_90,  Cmd_91,  Cmd_92,  Cmd_93,  Cmd_94,  Cmd_95,  Cmd_96,  Cmd_97,  Cmd_98,  Cmd_99
  , Cmd_100, Cmd_101, Cmd_102, Cmd_103, Cmd_104, Cmd_105, Cmd_106, Cmd_107, Cmd_108, Cmd_109
  , Cmd_110, Cmd_111, Cmd_112, Cmd_113, Cmd_114, Cmd_115, Cmd_116, Cmd_117, Cmd_118, Cmd_119
  , Cmd_120, Cmd_121, Cmd_122, Cmd_123, Cmd_124, Cmd_125, Cmd_126, Cmd_127, Cmd_128, Cmd_129
  , Cmd_130, Cmd_131, Cmd_132, Cmd_133, Cmd_134, Cmd_135, Cmd_136, Cmd_137, Cmd_138, Cmd_139
  , Cmd_140, Cmd_141, Cmd_142, Cmd_143, Cmd_144, Cmd_145, Cmd_146, Cmd_147, Cmd_148, Cmd_149
  , Cmd_150, Cmd_151, Cmd_152, Cmd_153, Cmd_154, Cmd_155, Cmd_156, Cmd_157, Cmd_158, Cmd_159
  , Cmd_160, Cmd_161, Cmd_162, Cmd_163, Cmd_164, Cmd_165, Cmd_166, Cmd_167, Cmd_168, Cmd_169
  , Cmd_170, Cmd_171, Cmd_172, Cmd_173, Cmd_174, Cmd_175, Cmd_176, Cmd_177, Cmd_178, Cmd_179
  , Cmd_180, Cmd_181, Cmd_182, Cmd_183, Cmd_184, Cmd_185, Cmd_186, Cmd_187, Cmd_188, Cmd_189
  , Cmd_190, Cmd_191, Cmd_192, Cmd_193, Cmd_194, Cmd_195, Cmd_196, Cmd_197

  , Cmd_224 = 224, Cmd_225, Cmd_226, Cmd_227, Cmd_228, Cmd_229
  , Cmd_230, Cmd_231, Cmd_232, Cmd_233, Cmd_234, Cmd_235, Cmd_236, Cmd_237, Cmd_238, Cmd_239
  , Cmd_240, Cmd_241, Cmd_242, Cmd_243, Cmd_244, Cmd_245, Cmd_246, Cmd_247, Cmd_248, Cmd_249
  , Cmd_250, Cmd_251, Cmd_252, Cmd_253, Cmd_254, Cmd_255, Cmd_256, Cmd_257, Cmd_258, Cmd_259
  , Cmd_260, Cmd_261, Cmd_262, Cmd_263, Cmd_264, Cmd_265, Cmd_266, Cmd_267, Cmd_268, Cmd_269
  , Cmd_270
  , Cmd_272 = 272, Cmd_273, Cmd_274, Cmd_275

  , Nothing
  , Error
  , Cmd_Unknown
  , Cmd_ArcPower
  , Cmd_Sirius
  , Cmd_CouplerSignal

  , CmdO_Init_O, CmdO_Init_S, CmdO_Init_R, CmdO_Init_A, CmdO_Init_M
  , CmdO_1,    CmdO_2,    CmdO_3,    CmdO_4,    CmdO_5,    CmdO_6,    CmdO_8,    CmdO_9
  , CmdO_10,   CmdO_11,   CmdO_12,   CmdO_13,   CmdO_14,   CmdO_15,   CmdO_16
  , CmdO_256,  CmdO_257,  CmdO_258,  CmdO_259,  CmdO_260,  CmdO_261,  CmdO_262,  CmdO_263,  CmdO_264
  , CmdO_1000, CmdO_1001, CmdO_1002, CmdO_1003, CmdO_1004, CmdO_1005, CmdO_1006, CmdO_1007, CmdO_1008
  , CmdO_1016, CmdO_1032
  , CmdO_1256, CmdO_1257, CmdO_1258

  , Cmd_C10012 = 10012, Cmd_C10013
  , Cmd_C10032 = 10032, Cmd_C10033
  , Cmd_C10039 = 10039, Cmd_C10040, Cmd_C10041, Cmd_C10042
  , Cmd_C10128 = 10128, Cmd_C10129
  , Cmd_C10144 = 10144, Cmd_C10145, Cmd_C10146, Cmd_C10147, Cmd_C10148, Cmd_C10149
  , Cmd_C10150, Cmd_C10151, Cmd_C10152, Cmd_C10153, Cmd_C10154, Cmd_C10155, Cmd_C10156, Cmd_C10157, Cmd_C10158, Cmd_C10159
  , Cmd_C10160, Cmd_C10161, Cmd_C10162
  , Cmd_C10194 = 10194, Cmd_C10195, Cmd_C10196, Cmd_C10197
  , Cmd_C10256 = 10256, Cmd_C10257, Cmd_C10258, Cmd_C10259, Cmd_C10260, Cmd_C10261
  , Cmd_C10264 = 10264, Cmd_C10265, Cmd_C10266, Cmd_C10267, Cmd_C10268, Cmd_C10269, Cmd_C10270
  , Cmd_C10273 = 10273, Cmd_C10274, Cmd_C10275
  , Cmd_C11001 = 11001, Cmd_C11002, Cmd_C11003, Cmd_C11004, Cmd_C11005, Cmd_C11006, Cmd_C11007, Cmd_C11008, Cmd_C11009
  , Cmd_C11010, Cmd_C11011, Cmd_C11012, Cmd_C11013, Cmd_C11014, Cmd_C11015, Cmd_C11016, Cmd_C11017
    // DALI 102 names of the command numbers above
  , Cmd_Off = Cmd_0
  , Cmd_Up = Cmd_1
  , Cmd_Down = Cmd_2
  , Cmd_StepUp = Cmd_3
  , Cmd_StepDown = Cmd_4
  , Cmd_RecallMaxLevel = Cmd_5
  , Cmd_RecallMinLevel = Cmd_6
  , Cmd_StepDownAndOff = Cmd_7
  , Cmd_OnAndStepUp = Cmd_8
  , Cmd_SceneBegin = Cmd_16
  , Cmd_SceneEnd = Cmd_31
  , Cmd_StoreActualLevelInDtr = Cmd_33
  , Cmd_SetMax = Cmd_42
  , Cmd_SetMin = Cmd_43
  , Cmd_SetSystemFailureLevel = Cmd_44
  , Cmd_SetPowerOnLevel = Cmd_45
  , Cmd_SetFadeTime = Cmd_46
  , Cmd_SetFadeRate = Cmd_47
  , Cmd_PseudoSceneBegin = Cmd_64
  , Cmd_PseudoSceneEnd = Cmd_79
  , Cmd_PseudoRemoveSceneBegin = Cmd_80
  , Cmd_PseudoRemoveSceneEnd = Cmd_95
  , Cmd_AddToGroup0_7 = Cmd_96
  , Cmd_AddToGroup8_15 = Cmd_104
  , Cmd_RemoveFromGroup0_7 = Cmd_112
  , Cmd_RemoveFromGroup8_15 = Cmd_120
  , Cmd_AddToGroup0_7_1 = Cmd_97
  , Cmd_AddToGroup8_15_1 = Cmd_105
  , Cmd_RemoveFromGroup0_7_1 = Cmd_113
  , Cmd_RemoveFromGroup8_15_1 = Cmd_121
  , Cmd_AddToGroup0_7_2 = Cmd_98
  , Cmd_AddToGroup8_15_2 = Cmd_106
  , Cmd_RemoveFromGroup0_7_2 = Cmd_114
  , Cmd_RemoveFromGroup8_15_2 = Cmd_122
  , Cmd_AddToGroup0_7_3 = Cmd_99
  , Cmd_AddToGroup8_15_3 = Cmd_107
  , Cmd_RemoveFromGroup0_7_3 = Cmd_115
  , Cmd_RemoveFromGroup8_15_3 = Cmd_123
  , Cmd_AddToGroup0_7_4 = Cmd_100
  , Cmd_AddToGroup8_15_4 = Cmd_108
  , Cmd_RemoveFromGroup0_7_4 = Cmd_116
  , Cmd_RemoveFromGroup8_15_4 = Cmd_124
  , Cmd_AddToGroup0_7_5 = Cmd_101
  , Cmd_AddToGroup8_15_5 = Cmd_109
  , Cmd_RemoveFromGroup0_7_5 = Cmd_117
  , Cmd_RemoveFromGroup8_15_5 = Cmd_125
  , Cmd_AddToGroup0_7_6 = Cmd_102
  , Cmd_AddToGroup8_15_6 = Cmd_110
  , Cmd_RemoveFromGroup0_7_6 = Cmd_118
  , Cmd_RemoveFromGroup8_15_6 = Cmd_126
  , Cmd_AddToGroup0_7_7 = Cmd_103
  , Cmd_AddToGroup8_15_7 = Cmd_111
  , Cmd_RemoveFromGroup0_7_7 = Cmd_119
  , Cmd_RemoveFromGroup8_15_7 = Cmd_127
  , Cmd_Store_DTR_As_Short_Address = Cmd_128
  , Cmd_QueryStatus = Cmd_144
  , Cmd_QueryControlGearPresent = Cmd_145
  , Cmd_QueryLampFailure = Cmd_146
  , Cmd_QueryLampPowerOn = Cmd_147
  , Cmd_QueryLimitError = Cmd_148
  , Cmd_QueryResetState = Cmd_149
  , Cmd_QueryMissingShortAddress = Cmd_150
  , Cmd_QueryVersionNumber = Cmd_151
  , Cmd_QueryContentDTR = Cmd_152
  , Cmd_QueryDeviceType = Cmd_153
  , Cmd_QueryPhysicalMinLevel = Cmd_154
  , Cmd_QueryPowerFailure = Cmd_155
  , Cmd_QueryContentDTR1 = Cmd_156
  , Cmd_QueryContentDTR2 = Cmd_157
  , Cmd_QueryActualLevel = Cmd_160
  , Cmd_QueryMaxLevel = Cmd_161
  , Cmd_QueryMinLevel = Cmd_162
  , Cmd_QueryPowerOnLevel = Cmd_163
  , Cmd_QuerySystemFailureLevel = Cmd_164
  , Cmd_QueryFadeTimeFadeRate = Cmd_165
  , Cmd_QuerySceneLevelBegin = Cmd_176
  , Cmd_QuerySceneLevelEnd = Cmd_191
  , Cmd_QueryGroups0_7 = Cmd_192
  , Cmd_QueryGroups8_15 = Cmd_193
  , Cmd_QueryRandomAddressH = Cmd_194
  , Cmd_QueryRandomAddressM = Cmd_195
  , Cmd_QueryRandomAddressL = Cmd_196
};
}
