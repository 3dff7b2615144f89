/*
 * Carries a finished sequence's port, result and sequence from the sequence-end callback to the
 * synchronous waiter; result starts as UnknownError.
 */
using DaliCommunication;

namespace DaliCommunication
{
	public class DaliSequenceData
	{
		public DaliSequenceData()
		{
		}

		public byte port;
		public DaliSequence daliSequence;
		public TypeSequenceResult result = TypeSequenceResult.UnknownError;
	}
}
