/*
 * Supplies the common base for tool states: every mouse and keyboard handler is an empty virtual
 * method, so a state overrides only the events it reacts to and ignores the rest. The generic
 * subclass gives a state typed access to the tool that owns it.
 */
using System.Windows.Forms;

namespace DaliControl.Controls.PlanningView.Tools
{
    class BaseState : IState
    {
		private IStateMachine stateMachine;
        public IStateMachine StateMachine
        {
            get { return stateMachine; }
            // Only code in the same assembly can assign the machine a state belongs to.
            internal set { stateMachine = value; }
        }
        #region IState Members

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

        public virtual void MouseEnter()
        {
        }

        public virtual void MouseLeave()
        {
        }

        public virtual void KeyDown(KeyEventArgs e)
        {
        }

        public virtual void KeyUp(KeyEventArgs e)
        {
        }

        public virtual void KeyPress()
        {
        }

        #endregion
    }

    class BaseToolState<T> : BaseState where T : class, IStateMachine, ITool
    {
        public T Tool
        {
            get
            {
                // The as cast yields null when the machine is not a T, so Tool is then null rather
                // than throwing.
                return StateMachine as T;
            }
        }
    }

}
