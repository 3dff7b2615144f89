/*
 * Supplies the bus frames for each addressing step. Every method builds a DaliSequence at
 * AddressingTree priority whose completion calls the base DaliSequenceResult. Frames are added in
 * the order in which the base reads replies by index, and the method returns whatever
 * daliPort.SendSequence returns. Short addresses are encoded as (address << 1) | 1, e.g. 5 becomes
 * 0x0B.
 */
using DaliCommunication;

namespace DaliInputDevice
{
	public class Addressing2_Ballast : Addressing2_Base
	{

		/// <summary>
		/// The parameterless base constructor creates the device list; the port is set here.
		/// </summary>
		public Addressing2_Ballast(DaliCommunication.DaliPort daliPort)
			: base()
		{
			this.daliPort = daliPort;
		}



		protected override bool SendAnyExistSequence()
		{
			DaliSequence sequence = new DaliSequence(TypePriority.AddressingTree, DaliSequenceResult);
			sequence.AddTwoByteCommand(0xff, 0x90, null);

			return daliPort.SendSequence(sequence);

		}


		protected override bool SendQueryRandomAddressSequence(byte address, bool queryMore)
		{
			DaliSequence sequence = new DaliSequence(TypePriority.AddressingTree, DaliSequenceResult);

			// The mid and low queries for the previous address come first, so their replies sit at
			// index 0 and 1.
			if (queryMore)
			{
				// query result of the previous ballast
				sequence.AddTwoByteCommand((byte)(((address - 1) << 1) | 1), 0xc3, null);
				sequence.AddTwoByteCommand((byte)(((address - 1) << 1) | 1), 0xc4, null);
			}

			// At address 64 only the two queries for 63 are sent.
			if (address < 64)
			{
				// read actual ballast
				sequence.AddTwoByteCommand((byte)((address << 1) | 1), 0xC2, null);
			}

			return daliPort.SendSequence(sequence);
		}





		protected override bool SendInitialiseSequence(byte address)
		{
			DaliSequence sequence = new DaliSequence(TypePriority.AddressingTree, DaliSequenceResult);
			byte b0 = 0xFF;
			// Address 64 or above is sent as 0xFF; otherwise it is encoded.
			if (address < 64)
			{
				b0 = (byte)((address << 1) | 1);
			}

			sequence.AddTwoByteCommand(0xa1, 0x00, null);
			sequence.AddTwoByteCommand(0xa5, b0, null);			// set Search=0xffffff oder = adress
			sequence.AddTwoByteCommand(0xa5, b0, null);

			return daliPort.SendSequence(sequence);
		}


		public override bool SendRandomSequence()
		{
			DaliSequence sequence = new DaliSequence(TypePriority.AddressingTree, DaliSequenceResult);
			sequence.AddTwoByteCommand(0xa7, 0x00, null);
			sequence.AddTwoByteCommand(0xa7, 0x00, null);		// send once again - no effect
			return daliPort.SendSequence(sequence);
		}

		public override bool SendRandomAndQueryShortAddressSequence(byte address)
		{
			// The two randomise frames put the three random byte replies at index 2 to 4, where
			// RandomAndQueryRandomAddress reads them.
			DaliSequence sequence = new DaliSequence(TypePriority.AddressingTree, DaliSequenceResult);
			sequence.AddTwoByteCommand(0xa7, 0x00, null);		// Randomize - send twice for redundancy
			sequence.AddTwoByteCommand(0xa7, 0x00, null);
			sequence.AddTwoByteCommand((byte)((address << 1) | 1), 0xC2, null);		// 465 = QueryRandomAddressH
			sequence.AddTwoByteCommand((byte)((address << 1) | 1), 0xC3, null);		// 466 = QueryRandomAddressM
			sequence.AddTwoByteCommand((byte)((address << 1) | 1), 0xC4, null);		// 467 = QueryRandomAddressL
			return daliPort.SendSequence(sequence);
		}

		protected override bool SendSearchStepSequence()
		{
			byte actByte = 0;
			DaliSequence sequence = new DaliSequence(TypePriority.AddressingTree, DaliSequenceResult);
			// Only bytes that differ from the last sent search address are added; e.g. going from
			// 0xFFFFFF to 0x7FFFFF adds just 0xB1 with 0x7F.
			if (GetNextSearchAddressHigh(ref actByte))
			{
				sequence.AddTwoByteCommand(0xB1, actByte, null);
			}
			if (GetNextSearchAddressMid(ref actByte))
			{
				sequence.AddTwoByteCommand(0xB3, actByte, null);
			}
			if (GetNextSearchAddressLow(ref actByte))
			{
				sequence.AddTwoByteCommand(0xB5, actByte, null);
			}

			// The compare frame is always last, because the Search step reads only the last reply.
			sequence.AddTwoByteCommand(0xA9, 0x00, null);

			return daliPort.SendSequence(sequence);
		}

		protected override bool SendQueryShortAddressSequence()
		{
			DaliSequence sequence = new DaliSequence(TypePriority.AddressingTree, DaliSequenceResult);
			sequence.AddTwoByteCommand(0xBB, 0x00, null);			// QueryShortAddress

			return daliPort.SendSequence(sequence);
		}

		protected override bool SendSetShortAddressSequence(byte shortAddress)
		{
			DaliSequence sequence = new DaliSequence(TypePriority.AddressingTree, DaliSequenceResult);
			byte b0 = 0;
			// 255 is passed through unencoded; the base sends it to clear a device's address when
			// all 64 are taken.
			if (shortAddress == 0xff)
			{
				b0 = 0xff;
			}
			else
			{
				b0 = (byte)((shortAddress << 1) | 1);
			}
			sequence.AddTwoByteCommand(0xB7, b0, null);				// SetShortAddress
			return daliPort.SendSequence(sequence);
		}

		protected override bool SendWithdrawSequence()
		{
			DaliSequence sequence = new DaliSequence(TypePriority.AddressingTree, DaliSequenceResult);
			sequence.AddTwoByteCommand(0xAB, 0x00, null);				// Withdraw
			return daliPort.SendSequence(sequence);
		}

		protected override bool SendTerminateSequence()
		{
			DaliSequence sequence = new DaliSequence(TypePriority.AddressingTree, DaliSequenceResult);
			sequence.AddTwoByteCommand(0xa1, 0x00, null);		// Terminate
			return daliPort.SendSequence(sequence);
		}



	}
}
