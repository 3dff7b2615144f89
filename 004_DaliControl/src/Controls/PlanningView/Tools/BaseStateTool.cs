/*
 * Runs a tool as a state machine: each input event is forwarded to the current state, and then the
 * state is replaced by whatever was last passed to GotoState. Because a state calls GotoState
 * inside its handler, the switch happens only once that handler has returned, and the next event
 * goes to the new state.
 */
using System.Windows.Forms;

namespace DaliControl.Controls.PlanningView.Tools {
	internal class BaseStateTool : BaseTool, IStateMachine {
		
		public override void KeyDown(KeyEventArgs e) {
			if (state != null) {
				state.KeyDown(e);
			}
			// nextState is not cleared, so the current state stays when no GotoState call happens;
			// if nextState was never set, State becomes null and the null checks drop every event.
			State = nextState;		}

		public override void KeyPress() {
			if (state != null) {
				state.KeyPress();
			}
			State = nextState;
		}

		public override void KeyUp(KeyEventArgs e) {
			if (state != null) {
				state.KeyUp(e);
			}
			State = nextState;
		}

		public override void MouseDoubleClick(HandledMouseEventArgs e) {
			if (state != null) {
				state.MouseDoubleClick(e);
			}
			State = nextState;
		}

		public override void MouseDown(HandledMouseEventArgs e) {
			if (state != null) {
				state.MouseDown(e);
			}
			State = nextState;
		}

		public override void MouseMove(HandledMouseEventArgs e) {
			if (state != null) {
				state.MouseMove(e);
			}
			State = nextState;
		}

		public override void MouseUp(HandledMouseEventArgs e) {
			if (state != null) {
				state.MouseUp(e);
			}
			State = nextState;
		}

		public override void MouseWheel(HandledMouseEventArgs e) {
			if (state != null) {
				state.MouseWheel(e);
			}
			State = nextState;
		}
		public override void MouseEnter() {
			if(state != null) {
				state.MouseEnter();
			}
			State = nextState;
		}
		public override void MouseLeave() {
			if(state != null) {
				state.MouseLeave();
			}
			State = nextState;
		}
		/// <summary>
		/// Records the target; each event method applies it after the current state's handler
		/// finishes. With no current state yet, the target applies at once.
		/// </summary>
		public void GotoState(IState state) {
			nextState = state;
			if (State == null) {
				State = state;
			}
		}
		
		/// <summary>
		/// Gives the state its back reference to this machine through BaseState.StateMachine.
		/// </summary>
		protected void RegisterState(IState state) {
			(state as BaseState).StateMachine = this;
		}	
		
		private IState state;
		public IState State {
			get { return state; }
			private set { state = value; }
		}
		
		private IState nextState;
	}
}
