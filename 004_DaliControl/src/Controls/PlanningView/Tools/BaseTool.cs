/*
 * Base for planning-view tools. Every input and lifecycle hook is an empty virtual method, so a
 * subclass overrides only the events it handles. The constructor reads the help topic from the
 * ToolAttribute on the concrete tool class. The planning view is assigned from outside through the
 * PlanningView property.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace DaliControl.Controls.PlanningView.Tools
{
  abstract class BaseTool : ITool
  {
    #region Constructor
    public BaseTool()
    {
      // Get the ToolAttribute
      object[] _attributes = this.GetType().GetCustomAttributes(typeof(ToolAttribute), false);
      foreach (ToolAttribute _attribute in _attributes)
      {
        // Only the first attribute is used. Without one, helpTopicName stays null.
        helpTopicName = _attribute.HelpTopicName;
        break;
      }
    }
    #endregion


    #region Methods

    public virtual void Activate()
    {
    }

    public virtual void Deactivate()
    {
    }

    public virtual void Reset()
    {
    }


    public virtual void MouseDown(HandledMouseEventArgs e)
    {
    }

    public virtual void MouseMove(HandledMouseEventArgs e)
    {
    }

    public virtual void MouseUp(HandledMouseEventArgs e)
    {
    }

    public virtual void MouseDoubleClick(HandledMouseEventArgs e)
    {
    }

    public virtual void MouseWheel(HandledMouseEventArgs e)
    {
    }

    /// <summary>
    /// This function gets called when the mouse pointer enters the planning view.
    /// </summary>
    public virtual void MouseEnter()
    {
    }

    /// <summary>
    /// This function gets called when the mouse pointer leaves the planning view.
    /// </summary>
    public virtual void MouseLeave()
    {
    }

    public virtual void KeyPress()
    {
    }

    public virtual void KeyDown(KeyEventArgs e)
    {
    }

    public virtual void KeyUp(KeyEventArgs e)
    {
    }

    public virtual void Draw(Graphics g)
    {
    }

    #endregion


    #region Properties

    #region PlanningView

    /// <summary>
    /// The planning view using this tool.
    /// </summary>
    public PlanningViewControl PlanningView
    {
      get { return planningView; }
      // The setter does not check the value, and the property stays null until something assigns
      // it. Tools that use it, such as the background tool, need the view set before they are
      // activated.
      set { planningView = value; }
    }

    #endregion

    #region Popup Menu
    
    /// <summary>
    /// Da Toolwechsel bei einer angezeigten leeren Menubar zum Crash der Anwendung führt, sollte der Toolwechsel
    /// immer hier bei den folgenden Funktionen in die Queue gehangen werden: BaseTool.HookPopupMenu() und 
    /// ArrowToolContextMenu.MenuClose().
    /// </summary>
    public virtual void HookPopupMenu(PopupMenu popupMenu, Point contextMenuPosition)
    {
    }
    
    /// <summary>
    /// Da Toolwechsel bei einer angezeigten leeren Menubar zum Crash der Anwendung führt, sollte der Toolwechsel
    /// immer hier bei den folgenden Funktionen in die Queue gehangen werden: BaseTool.HookPopupMenu() und 
    /// ArrowToolContextMenu.MenuClose().
    /// </summary>
    public virtual void UnhookPopupMenu(PopupMenu popupMenu)
    {
    }

    #endregion

    #region HelpTopic

    /// <summary>
    /// The value is fixed when the tool is constructed. Subclasses can override the getter to
    /// report another topic.
    /// </summary>
    public virtual string HelpTopicName
    {
      get { return helpTopicName; }
    }

    #endregion Help

    #endregion

    #region Fields

    PlanningViewControl planningView;
    string helpTopicName;

    #endregion
  }
}
