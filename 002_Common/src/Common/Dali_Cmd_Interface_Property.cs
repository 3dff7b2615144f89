/*
 * Collects the shared vocabulary of the command layer: a progress-cancel callback, validation
 * states, data display formats, change kinds, list messages, reply kinds, languages and
 * continue-or-cancel results. AccessRight is a bit-flag set whose named bundles decide which
 * features a build or adapter unlocks. The send and query result enums share numbers, so a query
 * result can be cast to a send result.
 */
using System;

namespace Common
{
  using System.Threading;
  using DaliCommunication;
  using System.Windows.Forms;
  using System.Diagnostics.CodeAnalysis;

  public delegate void CancelProgressEventHandler
  (
    bool inAnyCase
  );

  //****************************************************************************
  public enum TypeValidState
  {
    Clear,
    Valid,
    Invalid,
    Port
  };
  //****************************************************************************

  [Flags]
  public enum AccessRight : int
  {
    /// <summary>
    /// Each right is one bit, so rights combine with | and are tested with &amp;; None is 0
    /// &gt;&gt; 0 = 0 and Service is 1 &gt;&gt; 0 = 1, bit 0. Bit 6 and bits 20 to 28 are
    /// unassigned.
    /// </summary>
    None                          = 0                        >> 0
  ,
    Service                       = 1                        >> 0
  ,
    Production                    = 1                        << 1
  ,
    Sirius                        = 1                        << 2
  ,

    // Anzeige von Feldern
    ShowCmdData                   = 1                        << 3
  ,
    ShowCmdDataUnknown            = 1                        << 4
  ,
    ShowCmdDataSyrovioInternal      = 1                        << 5
  ,

    // EEPrpm
  EEPromRead                    = 1                        << 7
  ,
  EEPromReadWrite               = 1                        << 8

    // TouchDim
  ,
  TouchDim                      = 1                        << 9
  ,

  Commissioning                 = 1                        << 10
  ,
  Luminaire                     = 1                        << 11

  ,


  AnalyseAndDoc                 = 1                        << 12
  ,

  SingleECGConfig               = 1                        << 13
  ,

  ShowCmdDataSyrovioPublic        = 1                        << 14
  ,

    // DaliBasic
  DaliBasic                     = 1                        << 15
  ,

    // DaliControlModul
  DaliInputDevice               = 1                        << 16
  ,
  DaliControlDevice             = 1                        << 17

  ,


  TimeLimit                     = 1                        << 18
  ,

  Connect2Professional          = 1                        << 19
  ,



  /// <summary>
  /// Developer and Master take bits 29 and 30; bit 31 would be the sign bit of the int.
  /// </summary>
  Developer                     = 1                        << 29,
  Master                        = 1                        << 30,

  /// <summary>
  /// All leaves out Luminaire, AnalyseAndDoc, SingleECGConfig and TimeLimit, so a mask of All does
  /// not contain those four bits.
  /// </summary>
  All                           = Service
                                | Production
                                | Sirius
                                | ShowCmdData
                                | ShowCmdDataUnknown
                                | ShowCmdDataSyrovioInternal
                                | EEPromRead
                                | EEPromReadWrite
                                | TouchDim
                                | Commissioning
                                | ShowCmdDataSyrovioPublic
                                | DaliBasic
                                | DaliInputDevice
                                | DaliControlDevice
                                | Connect2Professional
                                | Developer
                                | Master,

  Interface_Professional        = ShowCmdData
                                | ShowCmdDataUnknown
                                | ShowCmdDataSyrovioPublic
                                | DaliBasic
                                | DaliInputDevice
                                | DaliControlDevice,
  /// <summary>
  /// The sum sets bits 0, 1, 3, 4, 5, 7, 8, 14 and 15: Service, Production, ShowCmdData,
  /// ShowCmdDataUnknown, ShowCmdDataSyrovioInternal, EEPromRead, EEPromReadWrite,
  /// ShowCmdDataSyrovioPublic and DaliBasic, 49595 in total.
  /// </summary>
  Interface_Scampi              = 1+2+8+16+32+128+256+16384+32768,
  Interface_Simulator           = All,

  /// <summary>
  /// Debug equals All, while Release equals None (0), so a Release mask grants no right on its own.
  /// </summary>
  Debug                         = All,
  Release                       = 0
  };

  public enum TypeDataItemFormat
  {
    Nothing
  , Hex
  , DaliProcent
  , DaliFadeTime
  , DaliFadeRate
  };

  public enum TypeDataChange : int
  {
    Nothing         = 0
  , Set
  , Change
  , Unchange
  , Internal
  , Invalid
  , Simulated
  , ReplyHighByte
  , LostReplyLowByte
  , SingleReplyLowByte
  };

  public enum TypeMessage : int
  {
    Nothing = 0
  ,

    AddElement
  , InsertElement
  , ChangeSelectElement
  , RemoveElement
  , ClearContainer
  , ChangeOrder
  , LanguageChange
  , ChangeValue

  };

  public enum TypeMessageFilter : int
  {
    Nothing = 0,
    OnlyChangeElement,
    All
  };

  public enum TypeReply : byte
  {
    /// <summary>
    /// Value is fixed at 2, so Timeout is 3 and Invalid 4; the byte value 1 names no reply.
    /// </summary>
    Nothing = 0
  , Value             = 2
  , Timeout
  , Invalid
  };

  public enum TypeLanguage
  {
    eng = 0,
    de  = 1
  };

  public enum TypeStringObjcetState : byte
  {
    /// <summary>
    /// Nothing, Invalid and Valid are 0 to 2; the color states start at 11, so Color_1 to Color_6
    /// are 11 to 16.
    /// </summary>
    Nothing = 0
  , Invalid
  , Valid

  , Color_1 = 11
  , Color_2
  , Color_3
  , Color_4
  , Color_5
  , Color_6
  };

  public enum ResultType
  {
    Continue
  , Cancel
  };

  //----------------------------------------------------------------------------
  #region Daten Typdeklarationen

  public delegate void ChangeMessageEventHandler(ChangeMessage message);

  public enum TypeSendDataItemResult
  {
    /// <summary>
    /// Ok and Run copy their numbers from TypeQueryDataItemResult (2 and 3), so a query result cast
    /// to this type keeps its meaning; a query InUse cast this way gives 1, which no member here
    /// names.
    /// </summary>
    NotPossible
  , Ok = (int)TypeQueryDataItemResult.Ok
  , Run = (int)TypeQueryDataItemResult.Run
  };
  public enum TypeQueryDataItemResult
  {
    NotPossible
  , InUse
  , Ok
  , Run
  };
  public delegate void QueryDataItemHandler(TypeQueryDataItemResult result);

  #endregion Daten Typdeklarationen

  //****************************************************************************
  #region enum FindUnit

  public enum XmlMode
  {
    /// <summary>
    /// Each mode is a single bit, so modes can be OR-ed: Crypt | Compress is 3, and DeleteExisting
    /// adds 4.
    /// </summary>
    None
  , Crypt = 1
  , Compress = 2
  , DeleteExisting = 4
  };
  #endregion enum FindUnit
}
