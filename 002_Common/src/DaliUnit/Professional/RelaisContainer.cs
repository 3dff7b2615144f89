/*
 * Holds the unit's relays K1..Kn and translates between relay numbers and element positions.
 * Incoming text is dispatched to one relay by its 1-based number. Outgoing commands are sent as
 * text through the adapter of the owning unit.
 */
using System;
using Common;
using DaliUnit.Professional;
namespace DaliUnit.Professional
{
	public class RelaisContainer : Element
	{
		public ControlInfo controlInfo;	// For connection of message-traficc between Unit-MessageSink and ControlInfo attributes

		public void	Init()
		{
			// Relay.SendRelayMessages looks the container up by this xmlName, so it must not
			// change.
			xmlName = "RelayContainer";
			name = "RelayContainer";
			controlInfo = new ControlInfo();
			controlInfo.controlName.Text = "Relay";
			controlInfo.Add(this, TypeMessageFilter.Nothing);
		}

		public RelaisContainer()
		{
			Init();
		}	

		public RelaisContainer(byte size)
		{
			Init();
			SetRelaySize(size);
		}

		// Shows a special description in the ControlCenter-Tree-View
		public override string ToString()
		{
			if (container!=null)
				return "Number of relais: " + container.Count.ToString();
			return "No relay existing";
		}

		public void SetRelaySize(byte size)
		{
			// Existing relays are removed first, so calling this again replaces the whole set. A
			// size of 0 leaves it empty.
			if (container!=null) ClearContainer();

			for (int count=0; count<size; count++)
			{
				Relay p = new Relay();
				p.Name = "K"+(count+1).ToString();
				Add(p, TypeMessageFilter.All);
			}
		}
	
		public void QueryActualState()
		{
			for (int count=0; count<container.Count; count++)
			{
				Relay p = (Relay) GetElement(count);
				p.QueryActualState();
			}
		}

		public void ProfessionalMessageDecoder(String text)
		{
			String command = StringUtil.StringSpaceCut(ref text);
			if (!StringUtil.IfStringNumericNumber(command)) return;

			byte relayNummer = StringUtil.StringToByte(command);

			// Array-Numbering from 0, Relay-Numbering from 1
			if (relayNummer > 0) relayNummer--;
			if (container!=null && relayNummer<container.Count)
			{
				Relay p = (Relay) GetElement(relayNummer);
				p.ProfessionalMessageDecoder(text);
			}
		}

		public void Open(int index)
		{
			// index is 0-based here, while the text carries index+1.
			if (container!=null && index>=0 && index<container.Count)
			{
				SendProfessionalMessage("R "+(index+1).ToString()+" Off");
			}
		}

		public void Close(int index)
		{
			if (container!=null && index>=0 && index<container.Count)
			{
				SendProfessionalMessage("R "+(index+1).ToString()+" On");
			}
		}

		public bool SendProfessionalMessage(String text)
		{
			// Nothing is sent if the unit with this xmlName is not found among the users or if it
			// has no adapter.
			DaliUnit_Professional_4P_4R p = (DaliUnit_Professional_4P_4R) GetUserByXmlName("DaliUnitProfessional_4P_4R");
            if (p!=null && p.adapter!=null)
            {
                return p.adapter.SendTextMessage(text);
            }
			return false;
		}
	}
}
