/*
 * Hosts one tab per way of identifying ballasts, push buttons and sensors, and each tab holds a
 * panel bound to a shared singleton identification instance. Switching to a tab asks that tab's
 * instance to raise its device-list-changed event, so anything listening on it is notified.
 * Leaving a tab is refused while its instance reports IsStarted, and the user is told why with an
 * info message.
 */
using System.ComponentModel;
using DaliControl.Core.Identify;
using DaliControl.HelpMessageBox;
using DevExpress.XtraTab;
using IdentifyControlStrings = DaliControl.Resources.Controls.Identify.IdentifyControl;

namespace DaliControl.Controls
{
  public class IdentifyControl : DevExpress.XtraEditors.XtraUserControl
  {
    private IContainer components;
    private XtraTabControl xtraTabControl;
    private XtraTabPage xtraTabPageBlinkingChain;
    private XtraTabPage xtraTabPageBinarySearch;
    private XtraTabPage xtraTabPageOnOff;
    private XtraTabPage xtraTabPagePushButtons;
    private XtraTabPage xtraTabPageSensorsReceive;
    private XtraTabPage xtraTabPageSensorsBinarySearch;
    private XtraTabPage xtraTabPageSensorsOnOff;
    private Identify.BinarySearchIdentification binarySearchIdentificationBallast;
    private Identify.BinarySearchIdentification binarySearchIdentificationSensor;
    private Identify.OnOffIdentification OnOffBallastIdentification;
    private Identify.OnOffIdentification OnOffSensorIdentification;
    private Identify.BlinkingChainIdentification blinkingChainIdentification;
    private Identify.ReceiveSensorEventIdentification receiveButtonEventIdentification;
    private Identify.ReceiveSensorEventIdentification receiveSensorEventIdentification;

    /// <summary>
    /// InitializeComponent sets every panel's instance to null, so this binding must come after it.
    /// The two binary-search panels share a class, as do the two on-off panels, but each panel gets
    /// its own ballast or sensor instance.
    /// </summary>
    public IdentifyControl()
    {
      InitializeComponent();

      binarySearchIdentificationBallast.BinarySearchInstance   = BinarySearchIdentifyBallast.Instance;
      binarySearchIdentificationSensor.BinarySearchInstance    = BinarySearchIdentifySensor.Instance;
      OnOffBallastIdentification.OnOffSearchInstance           = OnOffIdentifyBallast.Instance;
      OnOffSensorIdentification.OnOffSearchInstance            = OnOffIdentifySensor.Instance;
      blinkingChainIdentification.BlinkingChainInstance        = BlinkingChainIdentification.Instance;
      receiveButtonEventIdentification.ReceiveEventInstance    = ButtonReceiveEventIdentification.Instance;
      receiveSensorEventIdentification.ReceiveEventInstance    = SensorReceiveEventIdentification.Instance;
    }

    /// <summary>
    /// Runs only after the switch has been allowed. Each branch touches just the instance of the
    /// page now shown, and every other page does nothing.
    /// </summary>
    private void xtraTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
    {
      if (e.Page == xtraTabPageBinarySearch)
      {
        binarySearchIdentificationBallast.BinarySearchInstance.RaiseDeviceListChangedEvent();
      }

      if (e.Page == xtraTabPageSensorsBinarySearch)
      {
        binarySearchIdentificationSensor.BinarySearchInstance.RaiseDeviceListChangedEvent();
      }

      if(e.Page == xtraTabPageOnOff)
      {
        OnOffBallastIdentification.OnOffSearchInstance.RaiseDeviceListChangedEvent();
      }

      if (e.Page == xtraTabPageSensorsOnOff)
      {
        OnOffSensorIdentification.OnOffSearchInstance.RaiseDeviceListChangedEvent();
      }

      if(e.Page == xtraTabPageBlinkingChain)
      {
        blinkingChainIdentification.BlinkingChainInstance.RaiseDeviceListChangedEvent();
      }

      if(e.Page == xtraTabPagePushButtons)
      {
        receiveButtonEventIdentification.ReceiveEventInstance.RaiseDeviceListChangedEvent();
      }

      if(e.Page == xtraTabPageSensorsReceive)
      {
        receiveSensorEventIdentification.ReceiveEventInstance.RaiseDeviceListChangedEvent();
      }
    }

    /// <summary>
    /// The checks look only at the page being left, each against its own instance. Any started
    /// instance sets Cancel, and the message is shown once after all checks, whichever check set
    /// it.
    /// </summary>
    private void xtraTabControl_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
    {
        if( (e.PrevPage == xtraTabPageBlinkingChain) && blinkingChainIdentification.BlinkingChainInstance.IsStarted)
        {
          // Cancelling keeps the previous page selected.
          e.Cancel = true;
        }
        if( (e.PrevPage == xtraTabPageBinarySearch) && binarySearchIdentificationBallast.BinarySearchInstance.IsStarted)
        {
          e.Cancel = true;
        }
        if( (e.PrevPage == xtraTabPageSensorsBinarySearch) && binarySearchIdentificationSensor.BinarySearchInstance.IsStarted)
        {
          e.Cancel = true;
        }
        if( (e.PrevPage == xtraTabPagePushButtons) && receiveButtonEventIdentification.ReceiveEventInstance.IsStarted)
        {
          e.Cancel = true;
        }
        if( (e.PrevPage == xtraTabPageSensorsReceive) && receiveSensorEventIdentification.ReceiveEventInstance.IsStarted)
        {
          e.Cancel = true;
        }
        if( (e.PrevPage == xtraTabPageOnOff) && OnOffBallastIdentification.OnOffSearchInstance.IsStarted)
        {
          e.Cancel = true;
        }
        if((e.PrevPage == xtraTabPageSensorsOnOff) && OnOffSensorIdentification.OnOffSearchInstance.IsStarted)
        {
          e.Cancel = true;
        }

        if (e.Cancel)
        {
          HelpMessageBoxWrapper.ShowInfo(IdentifyControlStrings.CaptionIdentifyRunning, 
            IdentifyControlStrings.MessageTabChangeNotPossible, 
            "");
        }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    /// <summary>
    /// The Changing and Changed handlers are attached after SelectedTabPage is set to the
    /// blinking-chain tab. That first selection therefore raises neither handler, and no
    /// device-list event fires on load.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(IdentifyControl));
      xtraTabControl = new XtraTabControl();
      xtraTabPageBlinkingChain = new XtraTabPage();
      blinkingChainIdentification = new Identify.BlinkingChainIdentification();
      xtraTabPageBinarySearch = new XtraTabPage();
      binarySearchIdentificationBallast = new Identify.BinarySearchIdentification();
      xtraTabPageOnOff = new XtraTabPage();
      OnOffBallastIdentification = new Identify.OnOffIdentification();
      xtraTabPagePushButtons = new XtraTabPage();
      receiveButtonEventIdentification = new Identify.ReceiveSensorEventIdentification();
      xtraTabPageSensorsReceive = new XtraTabPage();
      receiveSensorEventIdentification = new Identify.ReceiveSensorEventIdentification();
      xtraTabPageSensorsBinarySearch = new XtraTabPage();
      binarySearchIdentificationSensor = new Identify.BinarySearchIdentification();
      xtraTabPageSensorsOnOff = new XtraTabPage();
      OnOffSensorIdentification = new Identify.OnOffIdentification();
      ((ISupportInitialize)xtraTabControl).BeginInit();
      xtraTabControl.SuspendLayout();
      xtraTabPageBlinkingChain.SuspendLayout();
      xtraTabPageBinarySearch.SuspendLayout();
      xtraTabPageOnOff.SuspendLayout();
      xtraTabPagePushButtons.SuspendLayout();
      xtraTabPageSensorsReceive.SuspendLayout();
      xtraTabPageSensorsBinarySearch.SuspendLayout();
      xtraTabPageSensorsOnOff.SuspendLayout();
      SuspendLayout();

      resources.ApplyResources(xtraTabControl, "xtraTabControl");
      xtraTabControl.Name = "xtraTabControl";
      xtraTabControl.SelectedTabPage = xtraTabPageBlinkingChain;
      xtraTabControl.TabPages.AddRange(new XtraTabPage[] {
        xtraTabPageBlinkingChain,
        xtraTabPageBinarySearch,
        xtraTabPageOnOff,
        xtraTabPagePushButtons,
        xtraTabPageSensorsReceive,
        xtraTabPageSensorsBinarySearch,
        xtraTabPageSensorsOnOff});
      xtraTabControl.SelectedPageChanging += xtraTabControl_SelectedPageChanging;
      xtraTabControl.SelectedPageChanged += xtraTabControl_SelectedPageChanged;

      xtraTabPageBlinkingChain.Controls.Add(blinkingChainIdentification);
      xtraTabPageBlinkingChain.Name = "xtraTabPageBlinkingChain";
      resources.ApplyResources(xtraTabPageBlinkingChain, "xtraTabPageBlinkingChain");

      blinkingChainIdentification.BlinkingChainInstance = null;
      resources.ApplyResources(blinkingChainIdentification, "blinkingChainIdentification");
      blinkingChainIdentification.Name = "blinkingChainIdentification";

      xtraTabPageBinarySearch.Controls.Add(binarySearchIdentificationBallast);
      xtraTabPageBinarySearch.Name = "xtraTabPageBinarySearch";
      resources.ApplyResources(xtraTabPageBinarySearch, "xtraTabPageBinarySearch");

      binarySearchIdentificationBallast.BinarySearchInstance = null;
      resources.ApplyResources(binarySearchIdentificationBallast, "binarySearchIdentificationBallast");
      binarySearchIdentificationBallast.Name = "binarySearchIdentificationBallast";

      xtraTabPageOnOff.Controls.Add(OnOffBallastIdentification);
      xtraTabPageOnOff.Name = "xtraTabPageOnOff";
      resources.ApplyResources(xtraTabPageOnOff, "xtraTabPageOnOff");

      resources.ApplyResources(OnOffBallastIdentification, "OnOffBallastIdentification");
      OnOffBallastIdentification.Name = "OnOffBallastIdentification";
      OnOffBallastIdentification.OnOffSearchInstance = null;

      xtraTabPagePushButtons.Controls.Add(receiveButtonEventIdentification);
      xtraTabPagePushButtons.Name = "xtraTabPagePushButtons";
      resources.ApplyResources(xtraTabPagePushButtons, "xtraTabPagePushButtons");

      resources.ApplyResources(receiveButtonEventIdentification, "receiveButtonEventIdentification");
      receiveButtonEventIdentification.Name = "receiveButtonEventIdentification";
      receiveButtonEventIdentification.ReceiveEventInstance = null;

      xtraTabPageSensorsReceive.Controls.Add(receiveSensorEventIdentification);
      xtraTabPageSensorsReceive.Name = "xtraTabPageSensorsReceive";
      resources.ApplyResources(xtraTabPageSensorsReceive, "xtraTabPageSensorsReceive");

      resources.ApplyResources(receiveSensorEventIdentification, "receiveSensorEventIdentification");
      receiveSensorEventIdentification.Name = "receiveSensorEventIdentification";
      receiveSensorEventIdentification.ReceiveEventInstance = null;

      xtraTabPageSensorsBinarySearch.Controls.Add(binarySearchIdentificationSensor);
      xtraTabPageSensorsBinarySearch.Name = "xtraTabPageSensorsBinarySearch";
      resources.ApplyResources(xtraTabPageSensorsBinarySearch, "xtraTabPageSensorsBinarySearch");

      binarySearchIdentificationSensor.BinarySearchInstance = null;
      resources.ApplyResources(binarySearchIdentificationSensor, "binarySearchIdentificationSensor");
      binarySearchIdentificationSensor.Name = "binarySearchIdentificationSensor";

      xtraTabPageSensorsOnOff.Controls.Add(OnOffSensorIdentification);
      xtraTabPageSensorsOnOff.Name = "xtraTabPageSensorsOnOff";
      resources.ApplyResources(xtraTabPageSensorsOnOff, "xtraTabPageSensorsOnOff");

      resources.ApplyResources(OnOffSensorIdentification, "OnOffSensorIdentification");
      OnOffSensorIdentification.Name = "OnOffSensorIdentification";
      OnOffSensorIdentification.OnOffSearchInstance = null;

      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(xtraTabControl);
      Name = "IdentifyControl";
      ((ISupportInitialize)xtraTabControl).EndInit();
      xtraTabControl.ResumeLayout(false);
      xtraTabPageBlinkingChain.ResumeLayout(false);
      xtraTabPageBinarySearch.ResumeLayout(false);
      xtraTabPageOnOff.ResumeLayout(false);
      xtraTabPagePushButtons.ResumeLayout(false);
      xtraTabPageSensorsReceive.ResumeLayout(false);
      xtraTabPageSensorsBinarySearch.ResumeLayout(false);
      xtraTabPageSensorsOnOff.ResumeLayout(false);
      ResumeLayout(false);
    }
  }
}
