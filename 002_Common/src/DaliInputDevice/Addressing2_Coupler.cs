/*
 * Builds the DALI command sequences for the addressing steps of input devices reached through a
 * coupler, overriding the step methods of Addressing2_Base. Each method builds one DaliSequence
 * whose result goes to DaliSequenceResult, and returns what daliPort.SendSequence reports. Device
 * addresses below 64 are sent as the address shifted left by one with the low bit set, and
 * locConMidByte is used where no such address applies.
 */
using DaliCommunication;

namespace DaliInputDevice
{
	public class Addressing2_Coupler : Addressing2_Base
	{
		/// <summary>
		/// Sent as the third byte of LC_INITIALISE when the address is 64 or more, and passed
		/// through unchanged as a short address by SendSetShortAddressSequence.
		/// </summary>
		const byte locConMidByte = 0xff;

		public Addressing2_Coupler(DaliPort daliPort)
		{
			// Every sequence built here is sent over this port.
			this.daliPort = daliPort;
		}

		protected override bool SendAnyExistSequence()
		{
			DaliSequence s = new DaliSequence(TypePriority.NoPriorityUse, new DaliSequenceResultEventHandler(DaliSequenceResult));
			s.AddThreeByteCommand(255, 0xc0, 0x90);			// special command
			return daliPort.SendSequence(s);
		}

		protected override bool SendQueryRandomAddressSequence(byte address, bool queryMore)
		{
			DaliSequence s = new DaliSequence(TypePriority.NoPriorityUse, new DaliSequenceResultEventHandler(DaliSequenceResult));
			// With queryMore, the c3 and c4 queries for the previous address come first; for
			// address 10 that byte is 19, while the c2 query for address 10 itself uses 21.
			if (queryMore)
			{
				s.AddThreeByteCommand((byte)(((address - 1) << 1) | 0x01), 0xc0, 0xc3);	// special command
				s.AddThreeByteCommand((byte)(((address - 1) << 1) | 0x01), 0xc0, 0xc4);	// special command
			}
			// For address 64 or more only the queryMore pair is added, so with queryMore false the
			// sequence holds no command.
			if (address < (byte)64)
			{
				s.AddThreeByteCommand((byte)((address << 1) | 0x01), 0xc0, 0xc2);		// special command
			}
			return daliPort.SendSequence(s);
		}

		protected override bool SendInitialiseSequence(byte address)
		{
			DaliSequence s = new DaliSequence(TypePriority.NoPriorityUse, new DaliSequenceResultEventHandler(DaliSequenceResult));
			byte adr = locConMidByte;
			// Address 3 gives 7; an address of 64 or more keeps locConMidByte.
			if (address < (byte)64)
				adr = (byte)((address << 1) | 0x01);

			// Terminate comes first, then initialise is sent twice.
			s.AddThreeByteCommand(0xa1, 0xff, 0);		// LC_TERMINATE
			s.AddThreeByteCommand(0xa5, 0xff, adr);		// LC_INITIALISE
			s.AddThreeByteCommand(0xa5, 0xff, adr);		// LC_INITIALISE
			return daliPort.SendSequence(s);
		}

		public override bool SendRandomSequence()
		{
			DaliSequence s = new DaliSequence(TypePriority.NoPriorityUse, new DaliSequenceResultEventHandler(DaliSequenceResult));
			s.AddThreeByteCommand(0xa7, 0xff, 0);		// LC-RANDOMISE
			s.AddThreeByteCommand(0xa7, 0xff, 0);		// LC-RANDOMISE
			return daliPort.SendSequence(s);
		}

		public override bool SendRandomAndQueryShortAddressSequence(byte address)
		{
			DaliSequence s = new DaliSequence(TypePriority.NoPriorityUse, new DaliSequenceResultEventHandler(DaliSequenceResult));
			s.AddThreeByteCommand(0xa7, 0xff, 0);											// LC-RANDOMISE
			s.AddThreeByteCommand(0xa7, 0xff, 0);											// LC-RANDOMISE
			// Unlike SendQueryRandomAddressSequence, this method applies no check for addresses
			// below 64.
			s.AddThreeByteCommand((byte)((address << 1) | 0x01), 0xc0, 0xc2);			// special command
			s.AddThreeByteCommand((byte)((address << 1) | 0x01), 0xc0, 0xc3);			// special command
			s.AddThreeByteCommand((byte)((address << 1) | 0x01), 0xc0, 0xc4);			// special command
			return daliPort.SendSequence(s);
		}

		protected override bool SendSearchStepSequence()
		{
			byte adr = 0;
			DaliSequence s = new DaliSequence(TypePriority.NoPriorityUse, new DaliSequenceResultEventHandler(DaliSequenceResult));
			// Each compare byte is sent only when its helper returns true; adr is shared and
			// overwritten by each helper in turn.
			if (GetNextSearchAddressHigh(ref adr))
				s.AddThreeByteCommand(0xb1, 0xff, adr);		// LC-COMPARE_H

			if (GetNextSearchAddressMid(ref adr))
				s.AddThreeByteCommand(0xb3, 0xff, adr);		// LC-COMPARE_M

			if (GetNextSearchAddressLow(ref adr))
				s.AddThreeByteCommand(0xb5, 0xff, adr);		// LC-COMPARE_L

			// LC-COMPARE is always sent, even when none of the three compare bytes was added.
			s.AddThreeByteCommand(0xa9, 0xff, 0);		// LC-COMPARE
			return daliPort.SendSequence(s);
		}

		protected override bool SendQueryShortAddressSequence()
		{
			DaliSequence s = new DaliSequence(TypePriority.NoPriorityUse, new DaliSequenceResultEventHandler(DaliSequenceResult));
			s.AddThreeByteCommand(0xbb, 0xff, 0);		// LC-QUERY_SHORT_ADDRESS
			return daliPort.SendSequence(s);
		}

		protected override bool SendSetShortAddressSequence(byte shortAddress)
		{
			DaliSequence s = new DaliSequence(TypePriority.NoPriorityUse, new DaliSequenceResultEventHandler(DaliSequenceResult));
			byte sa = 0;
			// locConMidByte passes through as it is; short address 4 becomes 9.
			if (shortAddress == locConMidByte)
			{
				sa = locConMidByte;
			}
			else
			{
				sa = (byte)((shortAddress << 1) | 0x01);
			}
			s.AddThreeByteCommand(0xb7, 0xff, sa);		// LC-SET_SHORT_ADDRESS
			return daliPort.SendSequence(s);
		}

		protected override bool SendWithdrawSequence()
		{
			DaliSequence s = new DaliSequence(TypePriority.NoPriorityUse, new DaliSequenceResultEventHandler(DaliSequenceResult));
			s.AddThreeByteCommand(0xab, 0xff, 0);		// LC-WITHDRAW
			return daliPort.SendSequence(s);
		}

		protected override bool SendTerminateSequence()
		{
			DaliSequence s = new DaliSequence(TypePriority.NoPriorityUse, new DaliSequenceResultEventHandler(DaliSequenceResult));
			s.AddThreeByteCommand(0xa1, 0xff, 0);		// LC_TERMINATE
			return daliPort.SendSequence(s);
		}
	}
}
