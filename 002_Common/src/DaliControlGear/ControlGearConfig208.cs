/*
 * Holds five byte settings of one control gear: two up and two down switch thresholds and an error
 * hold-off time. Each is a ValidByte described by one shared static descriptor list and registered
 * in dataItems, so the base class looks them up and writes them as XML. GetStepSize and
 * GetSendDiscriptorList pick the same settings to send: every valid one, or with flagReset only
 * those that differ from the values ResetGear sets. AddSendSequence then builds the commands for
 * one picked setting, taking port and short address from a ControlGearConfig102 among its parents.
 * AddSendResetSequence builds the reset commands for each selected port.
 */
using System.Text;
using Common;
using DaliCommunication;

namespace DaliControlGear
{
	public class ControlGearConfig208 : ElementDataItems
	{
		/// <summary>
		/// Shared by all instances and built once by Init; the constructor looks up every setting
		/// in it by name.
		/// </summary>
		private static DataItemDiscriptorList dataItemList;
		public ValidByte upSwitchOnThreshold;
		public ValidByte upSwitchOffThreshold;
		public ValidByte downSwitchOnThreshold;
		public ValidByte downSwitchOffThreshold;
		public ValidByte errorHoldOffTime;

		static public void Init()
		{
			// Only the first call builds the list; later calls leave it as it is.
			if (dataItemList == null)
			{
				dataItemList = new DataItemDiscriptorList();
				dataItemList.list.Add(new DataItemDiscriptor("upSwitchOnThreshold", 75));
				dataItemList.list.Add(new DataItemDiscriptor("upSwitchOffThreshold", 75));
				dataItemList.list.Add(new DataItemDiscriptor("downSwitchOnThreshold", 75));
				dataItemList.list.Add(new DataItemDiscriptor("downSwitchOffThreshold", 75));
				dataItemList.list.Add(new DataItemDiscriptor("errorHoldOffTime", 75));
			}
		}

		public ControlGearConfig208()
		{
			if (dataItemList == null)
			{
				Init();
			}
			xmlName = "ControlGearConfig208";
			name = "Switch";

			// Each setting is created from its descriptor with this element as owner and added to
			// dataItems; this order is the order the base class writes and reads them as XML.
			upSwitchOnThreshold = new ValidByte(dataItemList.GetDataItemByName("upSwitchOnThreshold"), this);
			dataItems.Add(upSwitchOnThreshold);
			upSwitchOffThreshold = new ValidByte(dataItemList.GetDataItemByName("upSwitchOffThreshold"), this);
			dataItems.Add(upSwitchOffThreshold);
			downSwitchOnThreshold = new ValidByte(dataItemList.GetDataItemByName("downSwitchOnThreshold"), this);
			dataItems.Add(downSwitchOnThreshold);
			downSwitchOffThreshold = new ValidByte(dataItemList.GetDataItemByName("downSwitchOffThreshold"), this);
			dataItems.Add(downSwitchOffThreshold);
			errorHoldOffTime = new ValidByte(dataItemList.GetDataItemByName("errorHoldOffTime"), this);
			dataItems.Add(errorHoldOffTime);
		}

		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			// Within the depth range, onlyDefault adds the named settings one by one, and
			// otherwise the whole shared list is added; the base call then adds the generic names
			// and recurses into children.
			if ((deep <= deepMax) && (deep > 0))
			{
				if (onlyDefault)
				{
					list.AddItem(dataItemList.GetDataItemByName("toString"));
					list.AddItem(dataItemList.GetDataItemByName("upSwitchOnThreshold"));
					list.AddItem(dataItemList.GetDataItemByName("upSwitchOffThreshold"));
					list.AddItem(dataItemList.GetDataItemByName("downSwitchOnThreshold"));
					list.AddItem(dataItemList.GetDataItemByName("downSwitchOffThreshold"));
					list.AddItem(dataItemList.GetDataItemByName("errorHoldOffTime"));
				}
				else
				{
					list.AddList(dataItemList);
				}
			}
			base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
		}

		public override string ToString()
		{
			StringBuilder s = new StringBuilder();
			s.Append("Switch...");
			return s.ToString();
		}

		/// <summary>
		/// These five values are the reset defaults. GetStepSize and GetSendDiscriptorList skip a
		/// setting holding them when flagReset is set, and AddSendResetSequence sends the same
		/// values.
		/// </summary>
		public void ResetGear()
		{
			upSwitchOnThreshold.ValidWert = 1;
			upSwitchOffThreshold.ValidWert = 255;
			downSwitchOnThreshold.ValidWert = 255;
			downSwitchOffThreshold.ValidWert = 0;
			errorHoldOffTime.ValidWert = 0;
		}

		/// <summary>
		/// Counts the settings GetSendDiscriptorList would add, using the same tests, so both must
		/// change together. With all five valid and values 1, 200, 255, 0, 10, flagReset true gives
		/// 2 and flagReset false gives 5.
		/// </summary>
		public int GetStepSize(bool flagReset)
		{
			int stepSize = 0;

			if (upSwitchOnThreshold.Valid == true)
			{
				if (!flagReset || upSwitchOnThreshold.Wert != 1)
				{
					stepSize++;
				}
			}
			if (upSwitchOffThreshold.Valid == true)
			{
				if (!flagReset || upSwitchOffThreshold.Wert != 255)
				{
					stepSize++;
				}
			}
			if (downSwitchOnThreshold.Valid == true)
			{
				if (!flagReset || downSwitchOnThreshold.Wert != 255)
				{
					stepSize++;
				}
			}
			if (downSwitchOffThreshold.Valid == true)
			{
				if (!flagReset || downSwitchOffThreshold.Wert != 0)
				{
					stepSize++;
				}
			}
			if (errorHoldOffTime.Valid == true)
			{
				if (!flagReset || errorHoldOffTime.Wert != 0)
				{
					stepSize++;
				}
			}
			return stepSize;
		}

		public override DataItemDiscriptorList GetSendDiscriptorList(DataItemDiscriptorList list, bool flagReset)
		{
			// A null list is replaced by a new one, so callers must use the returned list.
			if (list == null)
			{
				list = new DataItemDiscriptorList();
			}

			if (upSwitchOnThreshold.Valid == true)
			{
				if (!flagReset || upSwitchOnThreshold.Wert != 1)
				{
					list.AddItem(dataItemList.GetDataItemByName("upSwitchOnThreshold"));
				}
			}
			if (upSwitchOffThreshold.Valid == true)
			{
				if (!flagReset || upSwitchOffThreshold.Wert != 255)
				{
					list.AddItem(dataItemList.GetDataItemByName("upSwitchOffThreshold"));
				}
			}
			if (downSwitchOnThreshold.Valid == true)
			{
				if (!flagReset || downSwitchOnThreshold.Wert != 255)
				{
					list.AddItem(dataItemList.GetDataItemByName("downSwitchOnThreshold"));
				}
			}
			if (downSwitchOffThreshold.Valid == true)
			{
				if (!flagReset || downSwitchOffThreshold.Wert != 0)
				{
					list.AddItem(dataItemList.GetDataItemByName("downSwitchOffThreshold"));
				}
			}
			if (errorHoldOffTime.Valid == true)
			{
				if (!flagReset || errorHoldOffTime.Wert != 0)
				{
					list.AddItem(dataItemList.GetDataItemByName("errorHoldOffTime"));
				}
			}
			return list;
		}

		public override bool AddSendSequence(DaliSequenceContainer daliSequenceContainer)
		{
			ControlGearConfig102 controlGearConfig102 = null;
			// The address comes from a parent element with XmlName ControlGearConfig102, found
			// among the users of this element.
			controlGearConfig102 = (ControlGearConfig102)this.UserGetElementByXmlName("ControlGearConfig102");

			if (controlGearConfig102 == null)
				return false;

			// Nothing is added when that parent is missing, its port or short address is not
			// valid, the short address is 255, or the container belongs to another port.
			if (controlGearConfig102.port.Valid == false ||
				controlGearConfig102.shortAddress.Valid == false ||
				controlGearConfig102.shortAddress.Wert == 255 ||
				daliSequenceContainer.Port != controlGearConfig102.port.Wert)
			{
				return false;
			}

			// The address byte is the short address shifted left by one with the low bit set;
			// short address 5 gives 11, which is 0x0B.
			byte adr = (byte)((controlGearConfig102.shortAddress.Wert << 1) | 0x01);

			DaliSequence s = new DaliSequence(TypePriority.NoPriorityUse);

			// Every case has the same shape: a 163 command carrying the setting's value, then 193
			// with 7, then the addressed command for that setting sent twice. A name that is not
			// one of the five adds nothing and returns false.
			switch (daliSequenceContainer.GetItemName())
			{
				case "upSwitchOnThreshold":
					s.AddTwoByteCommand(163, upSwitchOnThreshold.Wert);
					s.AddTwoByteCommand(193, 7);
					s.AddTwoByteCommand(adr, 225);
					s.AddTwoByteCommand(adr, 225);
					break;
				case "upSwitchOffThreshold":
					s.AddTwoByteCommand(163, upSwitchOffThreshold.Wert);
					s.AddTwoByteCommand(193, 7);
					s.AddTwoByteCommand(adr, 226);
					s.AddTwoByteCommand(adr, 226);
					break;
				case "downSwitchOnThreshold":
					s.AddTwoByteCommand(163, downSwitchOnThreshold.Wert);
					s.AddTwoByteCommand(193, 7);
					s.AddTwoByteCommand(adr, 227);
					s.AddTwoByteCommand(adr, 227);
					break;
				case "downSwitchOffThreshold":
					s.AddTwoByteCommand(163, downSwitchOffThreshold.Wert);
					s.AddTwoByteCommand(193, 7);
					s.AddTwoByteCommand(adr, 228);
					s.AddTwoByteCommand(adr, 228);
					break;
				case "errorHoldOffTime":
					s.AddTwoByteCommand(163, errorHoldOffTime.Wert);
					s.AddTwoByteCommand(193, 7);
					s.AddTwoByteCommand(adr, 229);
					s.AddTwoByteCommand(adr, 229);
					break;
				default:
					return false;
			}

			return daliSequenceContainer.Add(s);
		}

		static public bool AddSendResetSequence(DaliSequenceContainerPorts daliSequenceContainerPorts, uint portMask)
		{
			DaliSequence s;

			// Port index i is selected by bit i of portMask; with mask 5 and three ports, ports 0
			// and 2 each get both sequences and port 1 gets none.
			for (byte i = 0; i < daliSequenceContainerPorts.Count; i++)
			{
				//Nur für Ports, deren Bit in portMask gesetzt ist, werden Sequenzen angefügt.
				if ((portMask & (1 << i)) != 0)
				{
					/* upSwitchOnThreshold, upSwitchOffThreshold und downSwitchOnThreshold zurücksetzen
					 */
					s = new DaliSequence(TypePriority.NoPriorityUse);
					// 255 stands where AddSendSequence puts the device address byte. The 227 step
					// has no 163 command of its own; its reset value 255 is the one sent just
					// before for 226.
					s.AddTwoByteCommand(163, 1);
					s.AddTwoByteCommand(193, 7);
					s.AddTwoByteCommand(255, 225);
					s.AddTwoByteCommand(255, 225);
					s.AddTwoByteCommand(163, 255);
					s.AddTwoByteCommand(193, 7);
					s.AddTwoByteCommand(255, 226);
					s.AddTwoByteCommand(255, 226);
					s.AddTwoByteCommand(193, 7);
					s.AddTwoByteCommand(255, 227);
					s.AddTwoByteCommand(255, 227);
					daliSequenceContainerPorts.AddSequence(s, i);

					/* downSwitchOffThreshold und errorHoldOffTime zurücksetzen
					 */
					s = new DaliSequence(TypePriority.NoPriorityUse);
					// Same pattern for the two settings whose reset value is 0; the 229 step again
					// follows without its own 163 command.
					s.AddTwoByteCommand(163, 0);
					s.AddTwoByteCommand(193, 7);
					s.AddTwoByteCommand(255, 228);
					s.AddTwoByteCommand(255, 228);
					s.AddTwoByteCommand(193, 7);
					s.AddTwoByteCommand(255, 229);
					s.AddTwoByteCommand(255, 229);
					daliSequenceContainerPorts.AddSequence(s, i);
				}
			}
			// Always true, because the sequences are added without checking any result.
			return true;
		}
	}
}
