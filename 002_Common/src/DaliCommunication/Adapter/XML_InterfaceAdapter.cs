/*
 * Declares the message channels of the interface adapter and, for the channels that carry data,
 * callbacks that receive the raw bytes. All of them except the update callback also take a caller
 * tag. Alongside these sit the disk action and the communication direction.
 */
namespace DaliCommunication.Adapter
{
  using Common;
  
  //==========================================================================
  // System
  // Setup
  // Adapter Typen
  // Status for ProgressBar
  //==========================================================================
  #region type definitions
  public delegate void DlgSetDiskData(byte[] data, object parTag);

  //****************************************************************************
  public enum AdapterDiskAction { Nothing, Write, Read };

  //****************************************************************************
  public enum AdapterCommunicationType : byte
  {
    /// <summary>
    /// Channels count up from DaliEvent 0 to Configuration 8; Ping and Unknown are fixed at 0xFE
    /// and 0xFF, the top two byte values, whatever precedes them.
    /// </summary>
    DaliEvent
  , Terminal
  , Clock
  , Updater
  , Disk
  , DaliSequence
  , Option
  , Tester
  , Configuration
  , Ping = 0xFE
  , Unknown = 0xFF
  }
  //****************************************************************************
  public delegate void DlgSetClockData       (byte[] data, object parTag);
  
  //****************************************************************************
  public delegate void DlgSetUpdateData(byte[] data);

  //****************************************************************************
  public delegate void DlgSetOptionData(byte[] data, object parTag);

  //****************************************************************************
  public delegate void DlgSetTesterData(byte[] data, object parTag);

  //****************************************************************************
  public delegate void DlgSetConfigurationData(byte[] data, object parTag);

  //****************************************************************************
  public enum CommunicationDirection
  {
    /// <summary>
    /// Nothing is 0, the value an unset direction field holds.
    /// </summary>
    Nothing,
    Send,
    Receive
  }
  //****************************************************************************
  #endregion type definitions
}
