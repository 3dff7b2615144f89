/*
 * Contract for planning-view tools. A tool is activated, deactivated and reset, receives mouse and
 * key input, draws on a Graphics and knows its PlanningViewControl. It hooks into and unhooks from
 * a popup menu shown at a given position, and HelpTopicName names its help topic.
 */
using System.Windows.Forms;

using DevExpress.XtraBars;

#pragma warning disable 1591

namespace DaliControl.Controls.PlanningView.Tools {

  interface ITool {
    void Activate();
    void Deactivate();
    void Reset();

    void MouseDown(HandledMouseEventArgs e);
    void MouseMove(HandledMouseEventArgs e);
    void MouseUp(HandledMouseEventArgs e);
    void MouseDoubleClick(HandledMouseEventArgs e);
    void MouseWheel(HandledMouseEventArgs e);
    void MouseEnter();
    void MouseLeave();
    void KeyPress();
    void KeyDown(KeyEventArgs e);
    void KeyUp(KeyEventArgs e);
    
    void Draw(System.Drawing.Graphics g);
    
    PlanningViewControl PlanningView { get; set; }

    void HookPopupMenu(PopupMenu popupMenu, System.Drawing.Point contextMenuPosition);
    void UnhookPopupMenu(PopupMenu popupMenu);

    string HelpTopicName { get; }
  }

}
