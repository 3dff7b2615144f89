/*
 * Defines the DALI-side codes shared by the converter layer: queue priorities, the states of two
 * addressing procedures, addressing results, item groups and kinds, gear device types, and the
 * commands and errors of configuration and disk transfers. Several of these enums reuse the
 * numbers of another enum, so casts between them keep the meaning only where the numbers line up.
 */
using System;

namespace DaliCommunication
{
  using Common;
  // ---------------- Daten Typ -----------------

  //***********************************************************************
  //* Die Prioritäten des Umsetzer sind absteigend wie folgt:             *
  //* 0 Super Fast         Adressierung                                   *
  //* 1 Sequence           Sequenzen (alles was von der Sequenz kommt     *
  //*                      gehört dazu - Statemaschine, Szenen-Sync)      *
  //* 2 Light              Lichtbefehle (No, Off, Up, Down)               *
  //* 3 Signal             Sirius-Codeanforderungen IPR-Info Cmd042/049   *
  //* 4 Command            Datenbus-Kommandos verschiedene Zusatzanfragen --> von C# (Query)
  //***********************************************************************
  public enum TypePriority : byte
  {
    /// <summary>
    /// Values run from SuperFast 0 to Command 4, as in the table above; AutoLight takes 5.
    /// </summary>
    SuperFast,
    Sequence,
    Light,
    Signal,
    Command,
    AutoLight,
    // Other names of the levels above
    AddressingTree = SuperFast,
    EXEC_SEND_WHILE_1 = Sequence,
    NoPriorityUse = Sequence,
    High = Sequence,
    Layer3 = Signal,
    Service = Command,
    Input = Command,
    a = Command,
    Priority5 = AutoLight
  };

  //****************************************************************************
  public enum TypeAddressingState : byte
  {
    Nothing,
    AnyExist,   Delete,
    Scan,       Random,
    Initialise, Search,
    QueryShortAddress,
    SetShortAddress,
    Withdraw,
    Finish,
    WaitUser = Nothing
  };
  public enum TypeAddressingState2 : byte
  {
    /// <summary>
    /// Only some states share numbers with TypeAddressingState: AnyExist 1, Random 4 and Search 6
    /// to Withdraw 9 match. Initialise is 3 here but 5 there, and 2 is QueryRandomAddress here but
    /// Delete there, so a cast between the two enums can change the meaning.
    /// </summary>
    Nothing,
    AnyExist,   QueryRandomAddress,
    Initialise, Random,
    RandomAndQueryRandomAddress,
    Search,
    QueryShortAddress,
    SetShortAddress,
    Withdraw,
    Terminate
  };
  public enum TypeAddressingResult : byte
  {
    /// <summary>
    /// Progress reports take 0 to 5, Finish is 10, and the errors follow as 11 to 19, ending with
    /// ErrorMoreThan64BallastClearShortAddress at 19; a test of result &gt;= Finish therefore picks
    /// Finish and every error.
    /// </summary>
    Nothing = 0,
    See,
    SeeMulti,
    SetAddress,
    MultiAddress,
    FoundAddress,

    Finish = 10,
    ErrorMultiRandom,
    ErrorMissingDevice,
    ErrorAppearanceDevice,
    ErrorDali,
    ErrorNoDaliVoltage,
    ErrorTryAgain,

    // Was ist passiert
    // Precontroller hatten keine Randomadresse geliefert,
    // obwohl sie Devices in ihrer Line hatten.

    ErrorBrokenBallast,

    // Da nur 64 Short Addresses zur Verfügung stehen, können nur 
    // 64 Ballaste adressiert werden.
    // Es wurde deswegen nach 64 Ballasten in den unadressierten 
    // Lines Abbruch der Adressierung durchgeführt.

    ErrorMoreThan64Ballast,

    // Es ist eine zusätzliche Line gefunden worden die aber nicht 
    // mehr adressiert werden konnte, weil sie die Shortadressen 
    // enthielte die bereits frei sind.
    // Aber noch nicht an einen Ballast im Bus gesendet wurden.

    ErrorMoreThan64BallastClearShortAddress
  };

  //****************************************************************************
  public enum TypDaliItemGroup : byte
  {
    /// <summary>
    /// Values 0 to 4 follow in order, 5 is unused, and UnknownCommand and OEL are 6 and 7.
    /// </summary>
    Command,
    Reply,
    Unknown,
    System,
    Signal,
    UnknownCommand = 6,
    OEL
  };

  public enum TypDaliItemTyp : byte
  {
    /// <summary>
    /// Each number equals the TypeDaliEventType member of the same name, so an event kind can be
    /// cast to an item kind. Kinds absent here, such as ReplyTimeOut 3, Flexi 8 or QueryVersion 50,
    /// give a value with no name.
    /// </summary>
    Nothing               = 0,
    OneByte,
    Reply,
    TwoByte               = 5,
    Syrovio,
    ThreeByte,
    Unknown               = 20,
    Error,
    NoPort,
    QueryPower            = 30,
    PowerOn,
    PowerOff,
    SystemFailure,
    OverVoltage           = 40,
    NoOverVoltage,
    Version               = 51,
    Serial                = 53,
    Feature               = 56,
    ResetTimer            = 65,
    SpyOn                 = 71,
    SpyOff,
    SupplyOff             = 81,
    SupplyOn,
    SupplyGoOn,
    SupplyOnLow,
    SupplyOnHigh,
    SupplyShortCircuit    = 90,
    SupplyOverload        = 92,
    SupplyExternalVoltage = 94,
    SupplyOvervoltage,
    SupplyUnknown,
    TraceNumber           = 200,
    TraceVariable,
    UnknownCommand        = 255
  };

  public enum GearDeviceType
  {
    FluorescentLamp,
    EmergencyLightning,
    DischargeLamps,
    HalogenLamps,
    IncandescentLamps,
    Converter,
    LED,
    Switching,
    Color,
    Sequenzer,
    /// <summary>
    /// The named types take 0 to 9; All is 255, the largest byte value, outside that range.
    /// </summary>
    All = 255
  };

  //****************************************************************************
  public enum TypeConfigurationCommand : byte
  {
    Data,
    Query,
    Error,
    Size,
    QuerySize,
    Stop,
    ReadAndStart,
    PersistentVariable
  };

  public enum TypeConfigurationError
  {
    NoError,
    WriteWrongAnswer,
    WriteCancel,
    ReadWrongAnswer,
    ReadCancel,
    SizeWrongAnswer,
    StopWrongAnswer,
    ReadAndStartWrongAnswer,
    NoConfigurationData,
    NoCommunication,
    InUse,
    ToLessDeviceMemory,
    Unknown
  };

  public enum TypeDiskCommand : byte
  {
    /// <summary>
    /// The five commands carry the same numbers as the first five of TypeConfigurationCommand, Data
    /// 0 to QuerySize 4.
    /// </summary>
    Data,
    Query,
    Error,
    Size,
    QuerySize
  };

  public enum TypeDiskError
  {
    /// <summary>
    /// NoError to SizeWrongAnswer are 0 to 5, the same numbers as the first six members of
    /// TypeConfigurationError.
    /// </summary>
    NoError,
    WriteWrongAnswer,
    WriteCancel,
    ReadWrongAnswer,
    ReadCancel,
    SizeWrongAnswer
  };

}
