/*
 * Runs the addressing of one bus as a state machine driven by sequence completions. Start empties
 * the device list and sends the first sequence. Each Send method builds a sequence whose
 * completion calls DaliSequenceResult, which reads the replies for the current state, updates
 * container and the search bookkeeping, sets the next state and sends the next sequence. A run
 * polls short addresses 0 to 63 for random addresses, re-randomises the devices that need
 * analysis, then binary-searches the 24-bit random space to isolate devices one at a time, giving
 * each a short address and withdrawing it. Results go to the callback passed to Start.
 */
using System;
using System.Collections.Generic;
using Common;

namespace DaliCommunication
{
	public class Addressing2_Base
	{
		/// <summary>
		/// Limit on consecutive attempts without new devices before the run ends with
		/// ErrorBrokenBallast.
		/// </summary>
		private const byte conMaxRepeatCount = 3;

		/// <summary>
		/// One entry per short address seen or assigned in the current attempt; emptied on Start
		/// and on every retry.
		/// </summary>
		public List<AddressingDaliDevice2> container;
		/// <summary>
		/// Short address under examination; 0xFF means none is left to analyse.
		/// </summary>
		private byte scanAddress;
		/// <summary>
		/// DaliSequenceResult dispatches on this, and Start refuses to begin unless it is Nothing.
		/// </summary>
		public TypeAddressingState2 state;
		public DaliPort daliPort;

		/// <summary>
		/// Entries registered when the previous attempt failed; Start does not reset it, so it
		/// carries over between runs.
		/// </summary>
		private int lastEvgCount = 0;
		private byte repeatCount = 0;

		private AddressingResultsEventHandler resultEventHandler;


		public Addressing2_Base()
		{
			container = new List<AddressingDaliDevice2>();
		}

		public Addressing2_Base(DaliPort daliPort)
		{
			this.daliPort = daliPort;
			container = new List<AddressingDaliDevice2>();
		}

		public virtual bool Start(AddressingResultsEventHandler resultEventHandler)
		{
			// A run in progress is not restarted; nothing is sent.
			if (state != TypeAddressingState2.Nothing)
			{
				return false;
			}

			this.resultEventHandler = resultEventHandler;
			if (container != null)
			{
				container.Clear();
			}

			repeatCount = 0;

			// The state must be set before sending because the completion callback dispatches on
			// it.
			state = TypeAddressingState2.AnyExist;
			return SendAnyExistSequence();
		}

		public virtual bool Abort()
		{
			// Only the state changes; a reply still in flight reaches DaliSequenceResult, falls
			// into the default case and nothing more is sent.
			state = TypeAddressingState2.Nothing;
			return false;
		}




		private bool StartSearch()
		{
			// Reset must come first: it sets the window to 0xFFFFFF and the last-sent value to 0,
			// so the first step sends all three bytes.
			Reset();
			return SendSearchStepSequence();

		}

		public AddressingDaliDevice2 GetDaliDeviceByShortAddress(byte shortAddress)
		{
			// Linear scan returning the first matching entry; null when the list is missing, the
			// address is 64 or more, or nothing matches.
			if ((container == null) || (shortAddress >= 64))
			{
				return null;
			}

			foreach (AddressingDaliDevice2 actDeviceInfo in container)
			{
				if (actDeviceInfo.shortAddress == shortAddress)
				{
					return actDeviceInfo;
				}
			}
			return null;
		}

		public byte GetNextAnalyseAddress()
		{
			// Scanning resumes after scanAddress, or from 0 when it is 0xFF; e.g. after analysing
			// 5 it checks 6 to 63.
			byte startAddress = 0;
			if (scanAddress < 64)
			{
				startAddress = (byte)(scanAddress + 1);
			}
			for (byte i = startAddress; i < 64; i++)
			{
				AddressingDaliDevice2 tmpInfo = GetDaliDeviceByShortAddress(i);
				if ((tmpInfo != null) && (tmpInfo.MustByAnalysed())) 
				{
					scanAddress = i;
					return scanAddress;
				}
			}
			// 0xFF makes the Initialise step send Random instead of analysing another device.
			scanAddress = 0xFF;
			return scanAddress;
		}

		public byte GetNextFreeShortAddress()
		{
			// Lowest short address with no entry, e.g. with 0, 1 and 3 taken it returns 2; 0xFF
			// when all 64 are taken.
			for (byte i = 0; i < 64; i++)
			{
				AddressingDaliDevice2 tmpInfo = GetDaliDeviceByShortAddress(i);
				if (tmpInfo == null) 
				{
					return i;
				}
			}
			return 0xFF;
		}

		public bool TryStartAgain(TypeAddressingResult typeResult)
		{
			// repeatCount counts attempts in a row that ended with no more entries than the one
			// before. For example, five failures with five entries each give 0, 1, 2 and 3, and
			// the fifth ends the run.
			if (repeatCount < conMaxRepeatCount)
			{
				if (lastEvgCount >= container.Count)
				{
					repeatCount++;
				}
				else
				{
					repeatCount = 0;
				}
				lastEvgCount = container.Count;

				// Two reports: the specific error, then ErrorTryAgain with the retry count as last
				// argument.
				if (resultEventHandler != null) resultEventHandler(daliPort.port, typeResult, scanAddress, 0);
				if (resultEventHandler != null) resultEventHandler(daliPort.port,TypeAddressingResult.ErrorTryAgain, scanAddress, repeatCount);

				if (container != null)
				{
					container.Clear();
				}

				// The retry starts from the beginning with an empty list, as Start does, but keeps
				// repeatCount.
				state = TypeAddressingState2.AnyExist;
				SendAnyExistSequence();
				return true;
			}

			// No more tries
			state = TypeAddressingState2.Nothing;
			if (resultEventHandler != null) resultEventHandler(daliPort.port,TypeAddressingResult.ErrorBrokenBallast, scanAddress, 0);
			return false;

		}
		
		/// <summary>
		/// searchAddress holds the random address the search just isolated, so the new entry
		/// records it and the callbacks report it.
		/// </summary>
		private bool SetNewShortAddress(byte readShortAddress)
		{
			byte tmpShortAddress=0;
			
			tmpShortAddress = GetNextFreeShortAddress();
			// All 64 short addresses already have entries in this attempt.
			if (tmpShortAddress == 0xFF)
			{

			
				// alle 64 Shortadressen sind schon im Container vorhanden!
					if (readShortAddress < 64)
					{
						// A device that holds a short address of its own has it cleared with 255;
						// it is reported but not added to the list.
						if (resultEventHandler != null) resultEventHandler(daliPort.port,TypeAddressingResult.ErrorMoreThan64BallastClearShortAddress, readShortAddress, searchAddress);
						state = TypeAddressingState2.SetShortAddress;
						return SendSetShortAddressSequence(255);
					}
					else
					{
						// auch keine weitere löschbare Shortadresse!
						if (resultEventHandler != null) resultEventHandler(daliPort.port,TypeAddressingResult.ErrorMoreThan64Ballast, 255, searchAddress);
						// No free address and none to clear: returning false makes the caller
						// withdraw the device.
						return false;
					}
			}
			else
			{
				// Set before sending so the completion leads to Withdraw.
				state = TypeAddressingState2.SetShortAddress;
				AddressingDaliDevice2 tmpInfo = new AddressingDaliDevice2(tmpShortAddress, searchAddress);
				// Registering the entry first keeps GetNextFreeShortAddress from handing the same
				// address out twice.
				container.Add(tmpInfo);
				
				if (resultEventHandler != null) resultEventHandler(daliPort.port,TypeAddressingResult.SetAddress, tmpShortAddress, searchAddress);
				return SendSetShortAddressSequence(tmpShortAddress);
			}



		}


	
		/// <summary>
		/// Called for every completed sequence. A Normal result advances the state machine by one
		/// step; any other result ends the run and reports ErrorNoDaliVoltage or ErrorDali.
		/// </summary>
		public void DaliSequenceResult(byte port, TypeSequenceResult result, DaliSequence sequence)
		{
			AddressingDaliDevice2 addrInfo;
			byte addByte = 0;
			bool valueFound = false;

			if (result == TypeSequenceResult.Ok)
			{
				switch (state)
				{
					case TypeAddressingState2.AnyExist:
						// No reply means nothing answered, so the run finishes at once.
						if (sequence.GetReplyType(0) == TypeReply.Timeout)
						{
							state = TypeAddressingState2.Nothing;
							if (resultEventHandler != null) resultEventHandler(daliPort.port,TypeAddressingResult.Finish, 255, 0);
							return;
						}

						// more addresse exists! state is set before calling SendAnyExistSequence

						state = TypeAddressingState2.QueryRandomAddress;
						// Polling starts at short address 0 without the extra mid and low queries.
						scanAddress = 0;
						SendQueryRandomAddressSequence(scanAddress, false);
						break;

					case TypeAddressingState2.QueryRandomAddress:
						// More than one reply means the sequence began with the mid and low
						// queries for scanAddress - 1, whose high byte answered last time. Those
						// replies are at index 0 and 1, and this address's high byte moves to
						// index 2.
						if (sequence.Count > 1)
						{
							// there is a previously read ballast in the sequence
							addrInfo = GetDaliDeviceByShortAddress((byte)(scanAddress - 1));
							if (addrInfo != null)
							{
								if (sequence.GetReplyType(0) == TypeReply.Value)
								{
									addrInfo.randomMid = sequence.GetReplyValue(0);
									if (sequence.GetReplyType(1) == TypeReply.Value)
									{
										addrInfo.randomLow = sequence.GetReplyValue(1);

										if (!addrInfo.MustByAnalysed())
										{
											// Adresse komplett gefunden!
											if (resultEventHandler != null)
											{
												resultEventHandler(daliPort.port,TypeAddressingResult.FoundAddress, (byte)(scanAddress - 1), addrInfo.RandomAddress);
											}
										}
									}
									else
									{
										// Any reply other than a value marks the entry as multi.
										addrInfo.multi = true;
									}
								}
								else
								{
									addrInfo.multi = true;
								}

								if (addrInfo.multi)
								{
									if (resultEventHandler != null)
									{
										resultEventHandler(daliPort.port, TypeAddressingResult.SeeMulti, (byte)(scanAddress - 1), searchAddress);
									}
								}
							}
							addByte = 2;
						}
						if (scanAddress < 64)
						{
							// A timeout means no device at this address; any other reply creates
							// an entry.
							if (sequence.GetReplyType(addByte) != TypeReply.Timeout)
							{
								// there is a reply of a new ballast
								addrInfo = new AddressingDaliDevice2(scanAddress);
								if (sequence.GetReplyType(addByte) == TypeReply.Value)
								{
									addrInfo.randomHigh = sequence.GetReplyValue(addByte);
									// valueFound makes the next sequence fetch this device's mid
									// and low bytes.
									valueFound = true;
								}
								else
								{
									addrInfo.multi = true;
								}
								container.Add(addrInfo);
								if (resultEventHandler != null)
								{
									resultEventHandler(daliPort.port,TypeAddressingResult.See, scanAddress, 0);
								}
								if (addrInfo.multi)
								{
									if (resultEventHandler != null)
									{
										resultEventHandler(daliPort.port,TypeAddressingResult.SeeMulti, scanAddress, searchAddress);
									}
								}
							}
						}

						// Advancing past 63 happens only when 63 answered with a value, so its mid
						// and low bytes are still read with scanAddress 64, which adds no new high
						// query.
						if (scanAddress < 63 || valueFound)
						{
							scanAddress++;
							SendQueryRandomAddressSequence(scanAddress, valueFound);
						}
						else
						{
							// end of search
							scanAddress = 0xff;
							GetNextAnalyseAddress();
							state = TypeAddressingState2.Initialise;
							SendInitialiseSequence(scanAddress);
						}
						break;

					case TypeAddressingState2.Initialise:
						// scanAddress is the device selected for analysis; 0xFF means none is
						// left.
						if (scanAddress < 64)
						{
							addrInfo = GetDaliDeviceByShortAddress(scanAddress);
							if (addrInfo != null)
							{
								if (addrInfo.multi)
								{
									// more then one ballast with same random address
									state = TypeAddressingState2.Search;
									StartSearch();
								}
								else
								{
									// ohne Fehler
									state = TypeAddressingState2.RandomAndQueryRandomAddress;
									// Randomises and re-reads the random address of that one
									// device.
									SendRandomAndQueryShortAddressSequence(scanAddress);				
								}
							}
						}
						else
						{
							// no more ballast existing, send "Random"
							state = TypeAddressingState2.Random;
							// With every selected device handled, Random is sent and the binary
							// search follows.
							SendRandomSequence();
						}
						break;

					case TypeAddressingState2.Random:
						state = TypeAddressingState2.Search;
						StartSearch();
						break;

					case TypeAddressingState2.RandomAndQueryRandomAddress:
						// check replies
						for (addByte = 0; addByte < 3; addByte++)
						{
							// Replies 2 to 4 are the high, mid and low bytes after the two
							// randomise frames; any missing value sends the run to the search
							// instead.
							if (sequence.GetReplyType((byte)(addByte + 2)) != TypeReply.Value)
							{
								// there is no address anymore => go on with search
								state = TypeAddressingState2.Search;
								StartSearch();
								return;
							}
						}

						// check if the readed random address is the same as the searched
						addrInfo = GetDaliDeviceByShortAddress(scanAddress);
						// Stores the new bytes, so the entry needs no further analysis unless all
						// three read 0xFF.
						if (addrInfo != null)
						{
							addrInfo.randomHigh = sequence.GetReplyValue(2);
							addrInfo.randomMid = sequence.GetReplyValue(3);
							addrInfo.randomLow = sequence.GetReplyValue(4);
							if (resultEventHandler != null)
							{
								resultEventHandler(daliPort.port,TypeAddressingResult.FoundAddress, scanAddress, addrInfo.RandomAddress);
							}
						}
						// Selects the next device needing analysis; 0xFF there leads to Random.
						GetNextAnalyseAddress();
						state = TypeAddressingState2.Initialise;
						SendInitialiseSequence(scanAddress);
						break;




					// DeviceFound reflects the previous compare. When every bit is settled and the
					// last step changed nothing, one device's random address equals the search
					// address, so its short address is queried.
					case TypeAddressingState2.Search:
						// check result
						if (DeviceFound())
						{
							// send query result
							SendQueryShortAddressSequence();
							state = TypeAddressingState2.QueryShortAddress;
						}
						else
						{
							valueFound = false;
							// Only the last reply, the compare, is checked; Invalid counts as an
							// answer just like a value.
							if ((sequence.GetReplyType((byte)(sequence.Count - 1)) == TypeReply.Invalid)
								|| (sequence.GetReplyType((byte)(sequence.Count - 1)) == TypeReply.Value))
							{
								valueFound = true;
							}
	
							// SetCompareResult narrows the window by one bit; false means no
							// device answered even at 0xFFFFFF, so none are left to find.
							if (SetCompareResult(valueFound))
							{
								// send next search step
								SendSearchStepSequence();
							}
							else
							{
								// With no analysis in progress the run terminates; otherwise
								// analysis resumes after scanAddress.
								if (scanAddress == 0xFF)
								{
									state = TypeAddressingState2.Terminate;
									SendTerminateSequence();
								}
								else
								{
									GetNextAnalyseAddress();
									state = TypeAddressingState2.Initialise;
									SendInitialiseSequence(scanAddress);
								}
							}
						}
						break;

					case TypeAddressingState2.QueryShortAddress:
						switch (sequence.GetReplyType(0))
						{
							case TypeReply.Invalid:
								// more than one random address is found
								TryStartAgain(TypeAddressingResult.ErrorMultiRandom);
								break;
							// The isolated device did not answer the query.
							case TypeReply.Timeout:
								TryStartAgain(TypeAddressingResult.ErrorMissingDevice);
								break;
							case TypeReply.Value:
								// 0xFF means the isolated device has no short address yet.
								if (sequence.GetReplyValue(0) == 0xFF)
								{
									// no short address present
									if (SetNewShortAddress(255))
									{
									}
									else
									{
										SendWithdrawSequence();
										state = TypeAddressingState2.Withdraw;
									}
								}
								else
								{
									// Reverses the (address << 1) | 1 encoding used when sending,
									// e.g. 0x0B gives 5.
									byte readShortAddress = (byte)(sequence.GetReplyValue(0) >> 1);
									AddressingDaliDevice2 tmpInfo = GetDaliDeviceByShortAddress(readShortAddress);
									if (tmpInfo == null)
									{
										// the short address was n o t  read before
										// Address appearance problem => Start from beginning 
										TryStartAgain(TypeAddressingResult.ErrorAppearanceDevice);
									}
									else
									{
										// A second sighting of the same short address, or any
										// match while repeatCount is above zero, marks the entry
										// multi and the device gets a new address.
										if ((tmpInfo.found) || (repeatCount>0))
										{
											// random address is existing more than one time
											tmpInfo.multi = true;

											if (SetNewShortAddress(readShortAddress))
											{
											}
											else
											{
												SendWithdrawSequence();
												state = TypeAddressingState2.Withdraw;
											}
										}
										else
										{
											// A first sighting confirms the entry; withdrawing the
											// device keeps later searches from finding it again.
											tmpInfo.found = true;
											if (resultEventHandler != null)
											{
												resultEventHandler(daliPort.port,TypeAddressingResult.FoundAddress, (byte)(sequence.GetReplyValue(0) >> 1), searchAddress);
											}
											SendWithdrawSequence();
											state = TypeAddressingState2.Withdraw;
										}
									}
									
								}
								break;
						}
						break;


					case TypeAddressingState2.SetShortAddress:
						// After an address is set, the device is withdrawn too.
						SendWithdrawSequence();
						state = TypeAddressingState2.Withdraw;
						break;

					case TypeAddressingState2.Withdraw:
						// Every withdraw restarts the search from 0xFFFFFF for the next device.
						state = TypeAddressingState2.Search;
						StartSearch();
						break;

					case TypeAddressingState2.Terminate:
						state = TypeAddressingState2.Nothing;
						if (resultEventHandler != null) resultEventHandler(daliPort.port,TypeAddressingResult.Finish, 255, 0);
						break;

					default:
						break;
				}
			}
			else
			{
				state = TypeAddressingState2.Nothing;
				if (resultEventHandler != null)
				{
					
					if (result == TypeSequenceResult.NoDaliVoltage)
					{
						resultEventHandler(daliPort.port,TypeAddressingResult.ErrorNoDaliVoltage, 255, 0);
					}
					else
					{
						resultEventHandler(daliPort.port,TypeAddressingResult.ErrorDali, 255, 0);
					}
				}
			}
		}

		/// <summary>
		/// wait for answer of ballast
		/// </summary>
		protected virtual bool SendAnyExistSequence()
		{
			// These base Send methods send nothing and return false; Addressing2_Ballast overrides
			// them with the bus frames.
			return false;
		}


		/// <summary>
		/// Read HighByte, MidByte and LowByte at ballast
		/// </summary>
		/// <param name="queryMore"></param>
		/// <param name="address"></param>
		protected virtual bool SendQueryRandomAddressSequence(byte address, bool queryMore)
		{
			return false;
		}

		/// <summary>
		/// program all ballasts to DTR=0 and Search=0xFFFFFF for queryRandomAddress
		/// </summary>
		/// <param name="address">Shortaddress for setting Search=0xFFFFFF and DTR=0xffFFFF (if address = 255)</param>
		protected virtual bool SendInitialiseSequence(byte address)
		{
			return false;		
		}


		public virtual bool SendRandomSequence()
		{
			return false;
		}

		public virtual bool SendRandomAndQueryShortAddressSequence(byte address)
		{
			return false;
		}

		protected virtual bool SendSearchStepSequence()
		{
			return false;
		}

		protected virtual bool SendQueryShortAddressSequence()
		{
			return false;
		}

		protected virtual bool SendSetShortAddressSequence(byte shortAddress)
		{
			return false;
		}

		protected virtual bool SendWithdrawSequence()
		{
			return false;
		}

		protected virtual bool SendTerminateSequence()
		{
			return false;
		}




		/// <summary>
		/// searchAddress is the value last sent to the devices, newSearchAddress the value to send
		/// next, and bitPos the bit being decided (24 before the first compare).
		/// </summary>
		uint searchAddress;
		uint newSearchAddress;
		byte bitPos;

		public byte HighByte
		{
			get
			{
				return (byte)((searchAddress & 0xff0000) >> 16);
			}
		}
		public byte MidByte
		{
			get
			{
				return (byte)((searchAddress & 0x00ff00) >> 8);
			}
		}
		public byte LowByte
		{
			get
			{
				return (byte)((searchAddress & 0x0000ff) >> 0);
			}
		}
		/// <summary>
		/// Must run before each search: with 0xFFFFFF pending and 0 as last sent, all three bytes
		/// differ.
		/// </summary>
		public void Reset()
		{
			newSearchAddress = 0xffffff;
			searchAddress = 0;
			bitPos = 24;
		}

		/// <summary>
		/// Reports the byte only when it differs from what was last sent, so a step sends only
		/// changed bytes; e.g. 0xFFFFFF to 0x7FFFFF changes only the high byte.
		/// </summary>
		public bool GetNextSearchAddressHigh(ref byte value)
		{
			if ((searchAddress & 0xff0000) != (newSearchAddress & 0xff0000))
			{
				value = (byte)((newSearchAddress & 0xff0000) >> 16);
				return true;
			}
			return false;
		}

		public bool GetNextSearchAddressMid(ref byte value)
		{
			if ((searchAddress & 0x00ff00) != (newSearchAddress & 0x00ff00))
			{
				value = (byte)((newSearchAddress & 0x00ff00) >> 8);
				return true;
			}
			return false;
		}

		public bool GetNextSearchAddressLow(ref byte value)
		{
			if ((searchAddress & 0x0000ff) != (newSearchAddress & 0x0000ff))
			{
				value = (byte)((newSearchAddress & 0x0000ff) >> 0);
				return true;
			}
			return false;
		}

		public bool SetCompareResult(bool result)
		{
			// no search address was found
			if (!result && newSearchAddress == 0xffffff && bitPos == 24)
			{
				// The very first compare, at 0xFFFFFF, got no answer: no device is left.
				return false;
			}
			searchAddress = newSearchAddress;
			if (!result)
			{
				// No answer at this window, so the bit that was cleared is set again.
				newSearchAddress |= (UInt32)(1 << bitPos);
			}
			// At bit 0 the position stays, so one more step with no changed byte is sent before
			// DeviceFound becomes true.
			if (bitPos != 0)
			{
				bitPos--;
				// Clears the next lower bit to test the lower half, e.g. an answer at 0xFFFFFF
				// gives 0x7FFFFF, and no answer there gives 0xBFFFFF.
				newSearchAddress &= ~(UInt32)(1 << bitPos);
			}
			return true;

		}

		public bool DeviceFound()
		{
			// True only when every bit is settled and the last compared value equals the pending
			// one.
			if ((bitPos == 0 & searchAddress == newSearchAddress))
			{
				return true;
			}
			return false;
		}


	}
}
