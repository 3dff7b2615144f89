/*
 * Models a gateway unit with four bus ports and four relays, builds its element tree and routes
 * text messages to the relays. The constructor wires the containers in dependency order, GoOnline
 * queries relay states after the base connect, and ReceiveTextMessage hands any message starting
 * with "R" to the relay container. The capacity properties map the hardware ID from
 * daliUnitProperties to fixed limits, and any ID outside 3 to 6 gives 0.
 */
using System;
using System.Threading;
using Common;
using DaliCommunication;
using DaliControlGear;
using DaliInputDevice;
namespace DaliUnit.Professional
{
	public class DaliUnit_Professional_4P_4R : DaliUnit_Base
	{
		public ControlGearContainer	controlGearContainer;
		public InputDeviceContainer inputDeviceContainer;
		public InputChannelContainer inputChannelContainer;
		public RelaisContainer	relaisContainer;

		public override byte PortSize
		{	// Port/Channel-Size
			get {return 4;}
		}
		public override byte RelaySize
		{	// Relais-Size
			get {return 4;}
		}
	
		public DaliUnit_Professional_4P_4R()
		: base()
		{
			BaseInit();

			name = "Professional";
			// RelaisContainer.SendProfessionalMessage finds the unit by this xmlName, so the two
			// strings must stay equal.
			xmlName= "DaliUnitProfessional_4P_4R";

			// Create daliPortContainer
			daliPortContainer = new DaliPortContainer(PortSize, this);
			Add(daliPortContainer, TypeMessageFilter.All);
		
			// Create controlGearContainer
			controlGearContainer = new ControlGearContainer(daliPortContainer, dataChangeLog);
			Add(controlGearContainer, TypeMessageFilter.Nothing);

			// Create inputChannelContainer
			inputChannelContainer = new InputChannelContainer(daliPortContainer);
			// The input channel container must exist before the device container, whose
			// constructor takes it. The back-reference from channels to devices is set once both
			// exist.
			Add(inputChannelContainer, TypeMessageFilter.Nothing);

			// Create inputDeviceContainer
			inputDeviceContainer = new InputDeviceContainer(daliPortContainer, inputChannelContainer, dataChangeLog);
			Add(inputDeviceContainer, TypeMessageFilter.Nothing);

			// Input channel container allocate inputDeviceContainer
			inputChannelContainer.inputDeviceContainer = inputDeviceContainer;

			// Create relaisContainer
			relaisContainer = new RelaisContainer(RelaySize);	// 4 Relais K1..K4
			Add(relaisContainer, TypeMessageFilter.Nothing);

			// Connect msg-path of RelaysContainer.controlInfo with the Unit.controlInfoContainer
			// The target is the msg sink inside the Unit.controlInfoContainer
			relaisContainer.controlInfo.ownerXmlName.Text = xmlName;
			relaisContainer.controlInfo.ownerName.Text = "Professional";
			controlInfoContainer.Add(relaisContainer.controlInfo, TypeMessageFilter.All);
		}
	
		// Shows a special description in the ControlCenter-Tree-View
		public override string ToString()
		{
			if (adapter==null)
				return "DALI Professional: Offline";			
			return "DALI Professional: " + adapter.ToString();
		}

		public override void GoOnline()
		{
			base.GoOnline();
			// After the base connect there is a 10 ms pause, then each relay K1..K4 is sent "R <n>
			// Query State". The replies come back through ReceiveTextMessage.
			Thread.Sleep(10);
			relaisContainer.QueryActualState();
		}

		public override void ReceiveTextMessage(string text)
        {
            base.ReceiveTextMessage(text);

            // The leading word is split off. For "R 2 Set State 1" the command is "R", matched
            // case-insensitively, and the relay container receives "2 Set State 1". Other commands
            // are left to the base handler, which has already run.
            String command = StringUtil.StringSpaceCut(ref text);

            // Text message "R <1,2,3,4> <On, Of, Set State>
            if (String.Compare("R", command, true) == 0)
            {
                relaisContainer.ProfessionalMessageDecoder(text);
                return;
            }
        }

		public override int VolatileVariableCount
		{
			get
			{
				int	count=0;
				// Example: hardware ID 4 gives 200 volatile variables and ID 5 gives 1000, while
				// IDs 3 and 6 share 256. An unlisted ID falls through with 0.
				switch (daliUnitProperties.hardwareId.Wert)
				{
				case 3:	
				case 6:
					count = 256;
					break;
				
				case 4:
					count = 200;
					break;

				case 5:
					count = 1000;
					break;
				}
				return count;
			}
		}


		public override int	PersitentVariableCount
		{
			get
			{
				int	count=0;
				// Every listed hardware ID gives 100, and only an unlisted ID yields 0.
				switch (daliUnitProperties.hardwareId.Wert)
				{
				case 3:	
				case 6:
					count = 100;
					break;
				
				case 4:
					count = 100;
					break;

				case 5:
					count = 100;
					break;
				}
				return count;
			}
		}

		public override int	EventListCount
		{
			get
			{
				int count=0;

				switch (daliUnitProperties.hardwareId.Wert)
				{
				case 3:	
				case 6:
					count = 30;
					break;

				case 4:
					count = 200;
					break;

				case 5:
					count = 200;
					break;
				}
				return count;
			}
		}
	
	
		public override int StepCount
		{
			get 
			{
				int count=0;
				switch (daliUnitProperties.hardwareId.Wert)
				{
				case 3:	
				case 6:
					count = 250;
					break;
				
				case 4:
					count = 3000;
					break;

				case 5:
					count = 3000;
					break;
				}
				return count;
			}
		}


	}
}
