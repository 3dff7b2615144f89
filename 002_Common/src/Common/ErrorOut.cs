/*
 * Reports exceptions either in a message box or as a framed block in the Trace output.
 * infoException adds a message type, a creation time and a detail text to an ordinary exception.
 * errorOut.Report maps that type to a caption, an icon and one ShowType bit, and shows a box only
 * if the caller's showType contains that bit. Reports run one at a time under a named mutex.
 */
using System;
using System.Text;
using System.Diagnostics;    // für Trace
using System.Threading;
using System.Windows.Forms;

namespace Common {
  /// <summary>
  /// Carries no message or data; it is told apart from other exceptions only by its type.
  /// </summary>
  public class CancelException : System.ApplicationException {
    public CancelException() {
    }
  }

  [Serializable]
  public class infoException : System.ApplicationException, System.Runtime.Serialization.ISerializable {


    public enum MsgType {
      Info = 0,
      Attention = 1,
      Error = 2,
      Warning = 3
    };


    public MsgType MessageType {
      get {
        return messageType;
      }
    }

    public DateTime ErrorTime {
      get {
        return errorTime;
      }
    }

    public string DetailedMessage {
      get {
        return detailedMessage;
      }
    }


    /// <summary>
    /// Field initializers run before any constructor body, so the parameterless constructor yields
    /// type Error, an empty detail and the creation time.
    /// </summary>
    private DateTime errorTime = DateTime.Now;
    private string detailedMessage = string.Empty;
    private MsgType messageType = MsgType.Error;


    public infoException() {
    }

    public infoException(string message, MsgType msgType)
      : base(message) {
      errorTime = DateTime.Now;
      detailedMessage = string.Empty;
      this.messageType = msgType;
    }

    public infoException(string message, System.Exception inner, MsgType msgType)
      : base(message, inner) {
      errorTime = DateTime.Now;
      detailedMessage = string.Empty;
      this.messageType = msgType;
    }

    public infoException(string message, string detailed, System.Exception inner, MsgType msgType)
      : base(message, inner) {
      errorTime = DateTime.Now;
      detailedMessage = detailed;
      this.messageType = msgType;
    }

    public infoException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
      : base(info, context) {
      // Reads back the same three keys that GetObjectData writes; the key strings must stay
      // identical in both places.
      errorTime = info.GetDateTime("ErrorTime");
      detailedMessage = info.GetString("DetailedMessage");
      messageType = (MsgType)info.GetInt32("MessageType");
    }

    public infoException(string message, string detailed, MsgType msgType)
      : base(message) {
      errorTime = DateTime.Now;
      detailedMessage = detailed;
      this.messageType = msgType;
    }

    public override string Message {
      get {
        // The two line breaks are added even when the detail is empty, so such a message ends in
        // two newlines.
        return base.Message + "\n\n" + this.detailedMessage;
      }
    }

    // Make the exception serializable
    public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
      // Serialize the base class
      base.GetObjectData(info, context);
      info.AddValue("ErrorTime", this.errorTime);
      info.AddValue("DetailedMessage", this.detailedMessage);
      info.AddValue("MessageType", (int)this.messageType);
    }
  }

  public static class errorOut {
    [Flags]
    public enum ShowType {
      /// <summary>
      /// Always is 0 and contains no bit, so with it every report goes to Trace instead of a
      /// message box.
      /// </summary>
      Always = 0,
      InfoDebug = 1,
      AttentionDebug = 2,
      ErrorDebug = 4,
      WarningDebug = 8
    }
    /// <summary>
    /// A named system mutex is shared by every process opening the same name, so reports from all
    /// of them are serialised.
    /// </summary>
    private static Mutex m_MutexReport = new Mutex(false, "errorOut");


    public static void Report(Exception e) {
      Report(e, ShowType.Always, string.Empty);
    }

    public static void Report(Exception e, string text) {
      Report(e, ShowType.Always, text);
    }

    public static void Report(Exception e, ShowType showType) {
      Report(e, showType, string.Empty);
    }

    public static void Report(Exception e, ShowType showType, string text) {
      try {
        MessageBoxIcon icon;
        string caption;
        bool block = true;
        bool forceBlock = false;
        // Held until the modal message box is closed, so other reports wait for the user
        // meanwhile.
        m_MutexReport.WaitOne();
        string s = ToString(e, text);
        infoException.MsgType msgType = infoException.MsgType.Error;
        // Matches the exact type only; an exception derived from infoException is reported as
        // Error.
        if (e.GetType() == typeof(infoException)) {
          msgType = ((infoException)e).MessageType;
        }

        ShowType st;
        switch (msgType) {
          case infoException.MsgType.Info:
            st = ShowType.InfoDebug;
            caption = "Info";
            icon = MessageBoxIcon.Asterisk;
            break;
          case infoException.MsgType.Attention:
            st = ShowType.AttentionDebug;
            caption = "Attention";
            icon = MessageBoxIcon.None;
            break;
          case infoException.MsgType.Warning:
            st = ShowType.WarningDebug;
            caption = "Warning";
            icon = MessageBoxIcon.Exclamation;
            break;
          default:
            st = ShowType.ErrorDebug;
            caption = "Error";
            icon = MessageBoxIcon.Hand;
            break;
        }

        if (forceBlock == false) {
          // Example: a Warning sets st to 8. showType WarningDebug (8) gives 8 & 8 == 8 and a
          // message box, while ErrorDebug (4) gives 0 and sends the text to Trace.
          if ((st & showType) != st) {
            block = false;
          }
        }
        // A ThreadAbortException is always traced, never shown in a box.
        if (e.GetType() == typeof(System.Threading.ThreadAbortException)) {
          block = false;
        }

        if (block) {
          MessageBox.Show(s, caption, MessageBoxButtons.OK, icon);
        }
        else {
          string sNix = "------------------------------------------------------------";
          sNix += "\n";
          sNix += caption + "\n" + s;
          sNix += "\n";
          sNix += "------------------------------------------------------------";
          Trace.WriteLine(sNix);
        }
      }
      finally {
        m_MutexReport.ReleaseMutex();
      }
    }

    public static string ToString(Exception e) {
      return ToString(e, string.Empty);
    }

    public static string ToString(Exception e, string text) {
      string s = string.Empty;
      s = e.Message;
      // text must not be null, since its Length is read; an empty text adds nothing.
      if (text.Length != 0) {
        s += "\n";
        s += text;
      }
      return s;
    }

    /// <summary>
    /// letzte Chance, Exceptions zu fangen
    /// </summary>
    /// Verwendung:
    ///   AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(ExceptionHandler);
    /// <param name="sender"></param>
    /// <param name="args"></param>
    public static void DbgExceptionHandler(object sender, UnhandledExceptionEventArgs args) {
      // ExceptionObject must be an Exception, or the cast throws; Report then uses
      // ShowType.Always, so the text goes to Trace.
      Exception e = (Exception)args.ExceptionObject;
      Report(e);
    }

    public static void InitializeUnhandledExceptionHandler() {
      // Each call adds another subscription, so calling it twice reports every unhandled exception
      // twice.
      AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(errorOut.DbgExceptionHandler);
    }


  }
}
