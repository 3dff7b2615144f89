/*
 * Defines the event kinds decoded from the DALI interface, the command and step codes of a DALI
 * sequence exchange, the sequence outcomes, and the callbacks that deliver sequence results and
 * decoded events.
 */
using System;

namespace DaliCommunication
{
  using Common;
  using RenteLor;

  //----------------------------------------------------------------------------

  public enum TypeDaliEventType : byte
  {
    /// <summary>
    /// Kinds come in numeric blocks: frame kinds 0 to 8, faults from 20, power from 30, overvoltage
    /// from 40, identity from 50, spy from 70, supply from 80, trace from 200. Shared kinds carry
    /// the same number in TypDaliItemTyp, e.g. Version 51 and SupplyOn 82.
    /// </summary>
    Nothing               = 0
  , OneByte
  , Reply
  , ReplyTimeOut
  , ReplyError
  , TwoByte
  , Syrovio
  , ThreeByte
  , Flexi
  , Unknown               = 20
  , Error
  , NoPort
  , QueryPower            = 30
  , PowerOn
  , PowerOff
  , SystemFailure
  , OverVoltage           = 40
  , NoOverVoltage
  , QueryVersion          = 50
  , Version
  , QuerySerial
  , Serial
  , SetSerial
  , QueryFeature
  , Feature
  , SetActivateCode1
  , SetActivateCode2
  , ClearSerial
  , LedTest
  , QueryGtin
  , Gtin
  , ResetTimer            = 65
  , QuerySpy              = 70
  , SpyOn
  , SpyOff
  , SpyOnlySignal
  , QuerySupply           = 80
  , SupplyOff
  , SupplyOn
  , SupplyGoOn
  , SupplyOnLow
  , SupplyOnHigh
  , SupplyShortCircuit    = 90
  , SupplyOverload        = 92
  , SupplyExternalVoltage = 94
  , SupplyOvervoltage
  , SupplyUnknown
  , TraceNumber           = 200
  , TraceVariable
  , Test                  = 240
  , UnknownCommand        = 255
  };

  public enum TypeDaliSequenceCommandType : byte
  {
    Nothing               = 0
  , TwoByte               = 48
  , ThreeByte             = 56
  , Syrovio                 = 17
  };

  public enum TypeDaliSequenceStepType : byte
  {
    /// <summary>
    /// Request steps run 1 to 5; answer steps start at 129, so each has the top bit of the byte
    /// set, with Start_Ok to AnswerBlock being 129 to 136.
    /// </summary>
    Start                 = 1
  , Data
  , Send
  , Abort
  , StartDataBlock
  , Start_Ok              = 129
  , Start_Cancel
  , Data_Ack
  , Finish
  , Cancel
  , Answer
  , AbortOk
  , AnswerBlock
  };

  public enum TypeSequenceResult
  {
    Ok
  , UnknownError
  , NoDaliVoltage
  , NoBusAccess
  , Blocked
  };

  //****************************************************************************

  public delegate void DaliSequenceResultEventHandler
  (
    byte                  port
  , TypeSequenceResult    result
  , DaliSequence          sequence
  );

  public delegate void ReceiveDaliEventHandler
  (
    DaliEvent             daliEvent
  , object                parData
  );

}
