/*
 * Declares the callbacks the DALI layer raises for sequence replies, addressing progress, send and
 * scan outcomes, incoming text and items, and the results of configuration and disk transfers.
 */
namespace DaliCommunication
{
  using Common;
  using System.Windows.Forms;

  //****************************************************************************

  public delegate void DaliSequenceReplyEventHandler
  (
    byte                  port
  , TypeReply             replyType
  , byte                  replyValue
  , object                tag
  );

  /// <summary>
  /// Each addressing event carries the port, its TypeAddressingResult, and the short and random
  /// address that go with that result.
  /// </summary>
  public delegate void AddressingResultsEventHandler
  (
    byte                  port
  , TypeAddressingResult  result
  , byte                  shortAddress
  , uint                  randomAddress
  );

  public delegate void SendResultEventHandler
  (
    bool                  ok
  , TypeSequenceResult    error
  );

  public delegate void ScanResultEventHandler
  (
    bool                  ok
  );

  public delegate void TextMessageReceiveEventHandler
  (
    string                text
  );

  public delegate void ReceiveDaliItemEventHandler
  (
    DaliItem              daliItem
  );

  public delegate void DlgConfigurationResult
  (
    bool                    ok
  , TypeConfigurationError  error
  );

  public delegate void DlgDiskResult
  (
    bool                  ok
  , TypeDiskError         error
  );

}
