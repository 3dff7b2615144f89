/*
 * Represents one relay as a data element holding a single on/off state, with a descriptor list
 * shared by all relays. A relay learns its state only from decoded "Set State" replies. Its query,
 * open and close calls become text commands sent through the owning container, and the relay's
 * position in that container gives its relay number.
 */
using System;
using Common;
namespace DaliUnit.Professional
{
	// ***********************************************************************************************************
	// * class Relay
	// ***********************************************************************************************************
	public class Relay : ElementDataItems
	{
		public ValidBool state;

		/// <summary>
		/// Built once on first use and shared by every Relay instance. It holds only the "state"
		/// descriptor that the state value is bound to.
		/// </summary>
		private static DataItemDiscriptorList dataItemList = null;
		public static void InitClass()
		{
			if (dataItemList==null)
			{
				dataItemList = new DataItemDiscriptorList();
				dataItemList.list.Add(new DataItemDiscriptor("state"));
			}
		}

		public Relay() 
		{
			if (dataItemList==null) InitClass();

			xmlName = "Relay";
			name = "Relay";
			state = new ValidBool(dataItemList.GetDataItemByName("state"), this);
			dataItems.Add(state);
		}

		// This method has to be overwritten if the Element provides own data items
		// Overwrite this method with all data items which aren't in the list DataItemList.
		// Get own data-descriptors, add base-class-desciptors an copy the desciptor list in the given list.
		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			// Own descriptors are added only when deep is in the range 1..deepMax. The base call
			// runs in every case.
			if (deep<=deepMax && deep>0) list.AddList(dataItemList);
			base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
		}

		// Returns the StringObject of a special data item
		public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
		{
			switch (discriptor.Name)
			{
			// The state item is reported as the text "On" or "Off" rather than as a raw boolean.
			case "state":	return new StringObject(ToString());
			default:		return base.GetDataItemStringObject(discriptor);
			}
		}

		public override void SendMessage(ChangeMessage message)
		{
			if (message.element==this && message.type==TypeMessage.ChangeValue && String.Compare(message.name, "state", true)==0)
			{
				// ToString depends on state, so a change of state is also announced as a change of
				// "toString" before the message goes on to the base.
				SendChangeMessage("toString");
			}
			base.SendMessage(message);
		}

		public override string ToString()
		{
			if (state.Wert)	return "On";
			return "Off";
		}

		public void QueryActualState()
		{
			SendRelayMessages("Query State");
		}

		public void ProfessionalMessageDecoder(String text)
		{
			String command = StringUtil.StringSpaceCut(ref text);
		
			// Relay <1,2,3,4> <On, Of, Set State>
			if (String.Compare("Set", command, true)==0)
			{
				command = StringUtil.StringSpaceCut(ref text);
                if (String.Compare("State", command, true) == 0)
                {
                    // Expects "Set State <n>", where 0 sets the state false and 1 sets it true.
                    // Any other number, a non-numeric word or another command leaves the state
                    // unchanged.
                    command = StringUtil.StringSpaceCut(ref text);
                    if (StringUtil.IfStringNumericNumber(command))
                    {
                        byte parameter = StringUtil.StringToByte(command);
                        switch (parameter)
                        {
                            case 0:
                                state.ValidWert = false;
                                break;
                            case 1:
                                state.ValidWert = true;
                                break;
                        }
                    }
                }
            }
		}

		public void Open()
		{
			SendRelayMessages("Off");
		}

		public void Close()
		{
			SendRelayMessages("On");
		}

		public bool SendRelayMessages(String text)
		{
			// The owner is found by the xmlName "RelayContainer" that RelaisContainer sets. If
			// there is no owner, or this relay is not in it, nothing is sent and false is
			// returned.
			RelaisContainer p = (RelaisContainer) GetUserByXmlName("RelayContainer");
			if (p!=null)
			{
				int index = p.GetIndexOfElement(this);
				if (index>=0)
				{
					// Relay numbers in the text start at 1, so the relay at index 2 sends, for
					// example, "R 3 Query State".
					return p.SendProfessionalMessage("R " + (index+1).ToString() + " " + text);
				}
			}
			return false;
		}
	}
}
