/*
 * Keeps the list of channel configurations for all coupler input devices and finds or creates
 * entries by port, short address and channel. It sorts entries into port, address and channel
 * order and tells listeners about the new order. It queues broadcast reset and quiet-mode
 * sequences for every port selected in a bit mask. It rebuilds its children from XML by handing
 * each child element to a new configuration object.
 */
using System;
using System.Xml;
using DaliCommunication;
using Common;

namespace DaliInputDevice
{
	/// <summary>
	/// Zusammenfassung für InputDeviceChannelConfigContainer.
	/// </summary>
	public class InputDeviceChannelConfigContainer : Common.Element
	{
		#region Constructor
		public InputDeviceChannelConfigContainer():base()
		{
			xmlName = "InputDeviceChannelConfigContainer";
			name = "ChannelConfigContainer";
			isOnlyContainer = true;
		}
		#endregion

		#region Overrides
		public override string ToString()
		{
			if (container!=null)
			{
				return "Number of Coupler Channel: "+ container.Count;
			}
			else
			{
				return "No Coupler Channel existing";
			}
		}
		#endregion Overrides
		
		
		#region Hilfsmethoden
		/// <summary>
		/// Get-or-create. Address 64 or above, or channel above 127, returns null. An entry with
		/// any invalid key field never matches, so a new entry is added.
		/// </summary>
		public InputDeviceChannelConfig GetInputDeviceChannel(byte port ,byte shortAddress ,byte channel)
		{
			if (shortAddress>=64 || channel>127)
			{
				return null;
			}

			if (container!=null)
			{
				foreach (InputDeviceChannelConfig couplerChannel in container)
				{
					if (
						(couplerChannel.port.Valid) &&
						(couplerChannel.shortAddress.Valid) &&
						(couplerChannel.channel.Valid) &&
						(couplerChannel.port.Wert == port) &&
						(couplerChannel.shortAddress.Wert == shortAddress) &&
						(couplerChannel.channel.Wert == channel)
					   )
					{
						return couplerChannel;
					}
				}	

				
			}


			InputDeviceChannelConfig inputChannel=new InputDeviceChannelConfig();
			inputChannel.port.ValidWert=port;
			inputChannel.shortAddress.ValidWert=shortAddress;
			inputChannel.channel.ValidWert=channel;
			Add(inputChannel);
			return inputChannel;
		}
		/// <summary>
		/// Counts every channel entry of one device on one port, whatever its channel number.
		/// </summary>
		public int GetInputDeviceChannelCount(byte port ,byte shortAddress)
		{
			int count=0;
			if (container!=null)
			{
				foreach (InputDeviceChannelConfig couplerChannel in container)
				{
					if ( (couplerChannel.port.Valid)		&& 
						(couplerChannel.shortAddress.Valid)	&&
						(couplerChannel.port.Wert==port)	&&
						(couplerChannel.shortAddress.Wert==shortAddress))
					{
						count++;
					}
				}	
			}
			return count;
		}
		public void MakeReady()
		{
			if (container!=null)
			{
				// An empty list is neither sorted nor announced.
				if (container.Count==0)
				{
					return;
				}

				container.Sort(new Comparison<Element>(CompareByIndex));
				SendMessage(new ChangeMessage(this,TypeMessage.ChangeOrder));
			}
		}

		/// <summary>
		/// Orders by port, then short address, then channel. For example, (0,3,2) sorts before
		/// (0,3,5) and returns -1. Any element that is not a channel configuration compares as
		/// equal.
		/// </summary>
		private static int CompareByIndex(Element ex, Element ey) 
		{
			if (ex.GetType()!=typeof(InputDeviceChannelConfig)	|| 
				ey.GetType()!=typeof(InputDeviceChannelConfig)
				)
			{
				return 0;
			}

			InputDeviceChannelConfig ix=(InputDeviceChannelConfig)ex;
			InputDeviceChannelConfig iy=(InputDeviceChannelConfig)ey;

			if (
				(ix.port.Wert<iy.port.Wert)			||
				(ix.port.Wert==iy.port.Wert
				&& ix.shortAddress.Wert<iy.shortAddress.Wert)	||
				(ix.port.Wert==iy.port.Wert
				&& ix.shortAddress.Wert==iy.shortAddress.Wert
				&& ix.channel.Wert<iy.channel.Wert)
				)
			{
				return -1;
			}			

			if (
				(ix.port.Wert>iy.port.Wert)			||
				(ix.port.Wert==iy.port.Wert
				&& ix.shortAddress.Wert>iy.shortAddress.Wert)	||
				(ix.port.Wert==iy.port.Wert
				&& ix.shortAddress.Wert==iy.shortAddress.Wert
				&& ix.channel.Wert>iy.channel.Wert)
				)
			{
				return 1;
			}
			return 0;
		}
		#endregion

		#region Senden/Empfangen
		
		public bool AddSendResetSequence(DaliCommunication.DaliSequenceContainerPorts daliSequenceContainerPorts ,uint portMask)
		{										   
			DaliCommunication.DaliSequence daliSequence;
			// Only ports that exist in the sequence container are tried, however many bits the
			// mask sets.
			for(byte port=0;port<daliSequenceContainerPorts.Count;port++)
			{
				if ((portMask&(1<<port))!=0) //Falls Bit bei Port gesetzt ist...
				{												
					daliSequence=new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Service);
					// DTR0 and DTR1 are both zero, so the broadcast command that follows sets
					// configuration id 0 on every device of the port.
					daliSequence.AddThreeByteCommand(0xC3,0xFF,0x00, null);				//DTR0
					daliSequence.AddThreeByteCommand(0xA3,0xFF,0x00, null);				//DTR1
					daliSequence.AddThreeByteCommand(0xFF,0xC5,0x00,null);		//set ConfigurationId
					daliSequence.AddThreeByteCommand(0xFF,0xC5,0x00,null);		//set ConfigurationId
					daliSequenceContainerPorts.AddSequence(daliSequence,port);
					
					// Disabling is a separate sequence, queued after the id reset on the same
					// port.
					daliSequence=new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Service);
					daliSequence.AddThreeByteCommand(0xFF,0xC0,40 ,null);			//disable logical channel (deaktiviert alle logischen Kanäle des Masks)
					daliSequence.AddThreeByteCommand(0xFF,0xC0,40 ,null);			//disable logical channel (deaktiviert alle logischen Kanäle des Masks)
					daliSequenceContainerPorts.AddSequence(daliSequence,port);
				}
			}
			return true;		
		}

		public bool AddSendQuiescentModeSequence(DaliCommunication.DaliSequenceContainerPorts daliSequenceContainerPorts ,uint portMask ,bool quiescentMode)
		{													   
			DaliCommunication.DaliSequence daliSequence;
			for(byte port=0;port<daliSequenceContainerPorts.Count;port++)
			{
				if ((portMask&(1<<port))!=0) //Falls Bit bei Port gesetzt ist...
				{
					daliSequence=new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Service);
					// Both directions are broadcast to every device on each selected port.
					if (quiescentMode)
					{
						daliSequence.AddThreeByteCommand(0xFF,0xC0,41,null);			//enter quiescent mode
						daliSequence.AddThreeByteCommand(0xFF,0xC0,41,null);			//enter quiescent mode
					}
					else
					{
						daliSequence.AddThreeByteCommand(0xFF,0xC0,42,null);			//leave quiescent mode
						daliSequence.AddThreeByteCommand(0xFF,0xC0,42,null);			//leave quiescent mode
					}
			
					daliSequenceContainerPorts.AddSequence(daliSequence,port);
				}
			}
			return true;		
		}
		#endregion Senden/Empfangen

		#region ReadXml
		public override bool ReadXml(Common.XmlReader reader)
		{
			//es wird vom ersten Element ausgegangen, dies wird im UNterelement durchgeführt
			//und mit EndElement beendet
			bool finished=false;
			
			// An empty element has no children, so the loop is skipped.
			finished=reader.Xml.IsEmptyElement;
			
			while (!finished)
			{
				finished = !reader.Xml.Read();
				if (!finished)
				{
					// Reads until the end tag of this container; child elements with other names
					// are passed over.
					switch (reader.Xml.NodeType)
					{
						case XmlNodeType.Element:
						{
							switch (reader.Xml.Name)
							{
								case "InputDeviceChannelConfig":
								{
									InputDeviceChannelConfig channel=new InputDeviceChannelConfig();
									// The child reads its own subtree before it is added.
									channel.ReadXml(reader);
									Add(channel);

									break;
								}
							}
							break;
						}
						case XmlNodeType.EndElement:
						{
							if (reader.Xml.Name=="InputDeviceChannelConfigContainer")
							{
								finished=true;
							}
							break;
						}
					}
				}
			}
			return true;
		}
		#endregion ReadXml
	}
}
