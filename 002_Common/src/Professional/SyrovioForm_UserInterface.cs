/*
 * Holds the tool window manager that the initialization code binds to the dock panel and uses to
 * add, show and activate panels.
 */
#region Using Directives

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
    #region Members

    #region WinFormsUI

    private ToolWindowManager twManager = new ToolWindowManager();

    #endregion

    #endregion
  }
}
