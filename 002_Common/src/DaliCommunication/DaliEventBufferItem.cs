/*
 * Pairs a queued event with the handler to call when its answer arrives and an optional value
 * handed back to that handler, which is null when the two-argument constructor is used.
 */
using DaliCommunication;

namespace DaliCommunication
{
	public class DaliEventBufferItem
	{
		public DaliEvent daliEvent;
		public ReceiveDaliEventHandler dlgAnswer;
		public object dlgData;

		public DaliEventBufferItem(DaliEvent daliEvent, ReceiveDaliEventHandler dlgAnswer)
		{
			this.daliEvent = daliEvent;
			this.dlgAnswer = dlgAnswer;
			this.dlgData = null;
		}

		public DaliEventBufferItem(DaliEvent daliEvent, ReceiveDaliEventHandler dlgAnswer, object dlgData)
		{
			this.daliEvent = daliEvent;
			this.dlgAnswer = dlgAnswer;
			this.dlgData = dlgData;
		}
	}
}
