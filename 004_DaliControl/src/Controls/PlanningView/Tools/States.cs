/*
 * Splits input handling over states: each IState handles the same mouse and key events and knows
 * its IStateMachine, which holds the current state and switches it with GotoState.
 */
using System.Windows.Forms;

#pragma warning disable 1591

namespace DaliControl.Controls.PlanningView.Tools {

  interface IState {
    void MouseDown(HandledMouseEventArgs e);
    void MouseMove(HandledMouseEventArgs e);
    void MouseUp(HandledMouseEventArgs e);
    void MouseDoubleClick(HandledMouseEventArgs e);
    void MouseWheel(HandledMouseEventArgs e);
    void MouseEnter();
    void MouseLeave();
    void KeyDown(KeyEventArgs e);
    void KeyUp(KeyEventArgs e);
    void KeyPress();

    IStateMachine StateMachine { get; }
  }

  interface IStateMachine {
    IState State { get; }
    void GotoState(IState state);
  }

}
