/*
 * Builds the service or developer window. The constructor loads text resources, lays out the form,
 * picks the title by window type and starts the change message worker. It then binds the tool
 * window manager to the dock panel before adding panels and setting the DALI unit. On Load the
 * panels are shown, their menu is attached to the toolbar button and Panel_Spy is activated; the
 * designer's Dispose stops the worker.
 */
#region Using Directives

using System;
using System.Text;
using System.Windows.Forms;

using Common;
using Common.Panels;

using WeifenLuo.WinFormsUI.Docking;

using DaliCommunication;

#endregion

namespace Professional
{
  public partial class SyrovioForm : Form
  {
    public SyrovioForm(DaliUnit_Base daliUnit, SyrovioSupport.WindowType type) {
      Resource.Connect("", "ISyrovioInterface.Resource.ISyrovioInterface_Text", "ResText");
      InitializeComponent();
      this.Text = type == SyrovioSupport.WindowType.DEVELOPER_WINDOW ? Common.Resource.GetString("IDS_DeveloperWindow") : Common.Resource.GetString("IDS_ServiceWindow");
      ChangeMessageCenter.StartWorker();

      twManager.SetPanel(dockPanel);
      AddPanels(type == SyrovioSupport.WindowType.DEVELOPER_WINDOW ? PanelGroups.GRP_DEVELOPER : PanelGroups.GRP_SERVICE);
      twManager.SetDaliUnit(daliUnit);
    }

    #region Work with WindowsStates

    /// <summary>
    /// Closing by the user is always cancelled, so the close button leaves the form open.
    /// </summary>
    private void SyrovioForm_FormClosing(object sender, FormClosingEventArgs e) {
      if (e.CloseReason == CloseReason.UserClosing)
        e.Cancel = true;
    }

    private void SyrovioForm_Load(object sender, EventArgs e) {
      try {
        twManager.ShowPanels();
        twManager.AddMenu(button_PanelsSet);
        twManager.ActivatePanelById("Panel_Spy");
      } catch (Exception ex) {
        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    #endregion

    #region Work with Panels

    private enum PanelGroups
    {
      GRP_SERVICE = 1,
      GRP_DEVELOPER = 2 //!< Panels für den Entwickler
    }

    private void AddPanels(PanelGroups group) {
      twManager.AddPanel(new Common.Panels.Panel_DaliSpy(), "Panel_Spy", Resource.GetString("Panel_Spy"), DockState.Document, true, 1);
    }

    /// <summary>
    /// Hides Form.Dispose, so the DALI unit is released only when Dispose is called through a
    /// SyrovioForm reference.
    /// </summary>
    public new void Dispose() {
      twManager.SetDaliUnit(null);
      base.Dispose();
    }

    #endregion

  }
}
