/*
 * Describes the configuration of one logical input channel, identified by port, short address and
 * channel number, and turns its valid settings into bus command sequences. A static descriptor
 * list shared by all instances names the data items; the constructor binds each field to its
 * descriptor. GetStepSize and GetSendDiscriptorList apply the same selection rule, so the
 * predicted step count matches the items later queued. AddSendSequence is then called per item
 * name and builds the commands for that item.
 */
using System.Windows.Forms;
using System.Text;
using Common;
using DaliCommunication;

namespace DaliInputDevice
{
	/// <summary>
	/// Zusammenfassung für InputDeviceChannelConfig.
	/// </summary>
	public class InputDeviceChannelConfig : Common.ElementDataItems
	{
		#region DaliItemList
		/// <summary>
		/// Built once and shared by all instances; Init is called lazily from the constructor.
		/// </summary>
		private static Common.DataItemDiscriptorList _dataItemList;
		public static void Init()
		{
			if (_dataItemList==null)
			{
				_dataItemList=new Common.DataItemDiscriptorList();
				_dataItemList.list.Add(new Common.DataItemDiscriptor("titel",150));
			
				_dataItemList.list.Add(new Common.DataItemDiscriptor("toString",150));
				_dataItemList.list.Add(new Common.DataItemDiscriptor("port"));
				_dataItemList.list.Add(new Common.DataItemDiscriptor("shortAddress",75));
				_dataItemList.list.Add(new Common.DataItemDiscriptor("channel",75));
				_dataItemList.list.Add(new Common.DataItemDiscriptor("version",75));
				_dataItemList.list.Add(new Common.DataItemDiscriptor("configurationId",100));
				_dataItemList.list.Add(new Common.DataItemDiscriptor("signalEnable",75));
				_dataItemList.list.Add(new Common.DataItemDiscriptor("eventListId",75));
				_dataItemList.list.Add(new Common.DataItemDiscriptor("eventListName",150));
			}
		}
		#endregion

		#region Valid-Data
		public Common.ValidString titel;
		public Common.ValidByte port;
		public Common.ValidByte shortAddress;
		public Common.ValidByte channel;
		public Common.ValidByte version;
		public Common.ValidUInt16 configurationId;
		public Common.ValidBool signalEnable;
		public Common.ValidUInt16 eventListId;
		public Common.ValidString eventListName;
	
		#endregion
	
		#region Constructor
		public InputDeviceChannelConfig()
		{
			if (_dataItemList==null)
			{
				Init();
			}
			
			xmlName = "InputDeviceChannelConfig";
			name = "ChannelConfig";

			titel=new Common.ValidString(_dataItemList.GetDataItemByName("titel"),this);
			this.dataItems.Add(titel);

			port=new Common.ValidByte(_dataItemList.GetDataItemByName("port"),this);
			this.dataItems.Add(port);

			shortAddress=new Common.ValidByte(_dataItemList.GetDataItemByName("shortAddress"),this);
			// 255 is the "no address" default, shown as MASK and refused by AddSendSequence.
			shortAddress.Wert=255;
			this.dataItems.Add(shortAddress);

			channel=new Common.ValidByte(_dataItemList.GetDataItemByName("channel"),this);
			this.dataItems.Add(channel);

			version = new Common.ValidByte(_dataItemList.GetDataItemByName("version"),this);
			this.dataItems.Add(version);

			configurationId=new Common.ValidUInt16(_dataItemList.GetDataItemByName("configurationId"),this);
			this.dataItems.Add(configurationId);
	
			signalEnable=new Common.ValidBool(_dataItemList.GetDataItemByName("signalEnable"),this);
			this.dataItems.Add(signalEnable);

			eventListId=new Common.ValidUInt16(_dataItemList.GetDataItemByName("eventListId"),this);
			// 0xFFFF marks no event list; ResetInputDeviceChannel restores this default.
			eventListId.Wert=0xffff;
			this.dataItems.Add(eventListId);
			
			eventListName=new Common.ValidString(_dataItemList.GetDataItemByName("eventListName"),this);
			this.dataItems.Add(eventListName);
		}
		#endregion
		
		#region FillDataItemDiscriptorList
		public override void FillDataItemDiscriptorList(Common.DataItemDiscriptorList list, bool onlyDefault ,int deep ,int deepMax)
		{
			// Descriptors are added only at depths 1 to deepMax; the base class is still called at
			// every depth.
			if (deep<=deepMax && deep>0)
			{
				if (onlyDefault)
				{
					list.AddItem(_dataItemList.GetDataItemByName("toString"));
					list.AddItem(_dataItemList.GetDataItemByName("port"));
					list.AddItem(_dataItemList.GetDataItemByName("shortAddress"));
				}
				else
				{
					list.AddList(_dataItemList);
				}
			}
			base.FillDataItemDiscriptorList(list, onlyDefault,deep ,deepMax);
		}
		#endregion

		#region GetDataItemStringObject
		public override Common.StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
		{
			switch (discriptor.Name)
			{
				#region Busnr.
				case "port":
				{
					if (port.Wert==0xFF)
					{
						return new Common.StringObject("UDP" ,true);
					}
					else
					{
						return new Common.StringObject(Common.DaliHelper.PortToString(port.Wert) ,true);
					}
				}				
				#endregion Busnr.

				#region shortAddress
				case "shortAddress":
				{
					// The stored address is 0-based. With the startWithOne option, stored 0 is
					// shown as 1.
					if (shortAddress.Wert==0xFF)
					{
						return new Common.StringObject("MASK" ,true);
					}
					else
					{
						byte adressValue;
						if (Common.Options.GetOptionBool("startWithOne"))
						{
							adressValue=(byte)(shortAddress.Wert+1);
						}
						else
						{
							adressValue=shortAddress.Wert;
						}
						return new Common.StringObject(adressValue.ToString());
					}				
				}
				#endregion shortAddress
			}
			return base.GetDataItemStringObject(discriptor);
		}
		#endregion GetDataItemStringObject

		#region ToString
		public override string ToString()
		{
			StringBuilder sb=new StringBuilder();

			sb.Append("Port ");
			if (port.Wert==0xFF)
			{
				sb.Append("UDP");
			}
			else
			{
				sb.Append(Common.DaliHelper.PortToString(port.Wert));
			}
			
			sb.Append(", Address ");
			
			if (shortAddress.Wert==0xFF)
			{
				sb.Append("MASK");
			}
			else
			{
				// Unlike the data-item display, ToString shows the raw stored address without the
				// startWithOne offset.
				sb.Append(shortAddress.ToString());
			}

			sb.Append(", Channel ");
			sb.Append(channel.ToString());

			return sb.ToString();
		}
		#endregion ToString

		#region Hilfsmethoden
		/// <summary>
		/// Matches on port and short address only, so two channels of the same device compare
		/// equal. Both sides need valid values.
		/// </summary>
		public bool IsInputDeviceEqual(InputDeviceChannelConfig channelConfig)
		{
			if ((channelConfig != null) && (shortAddress.Valid) && (port.Valid) && (channelConfig.shortAddress.Valid) && (channelConfig.port.Valid) && (shortAddress.Wert == channelConfig.shortAddress.Wert) && (port.Wert == channelConfig.port.Wert))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// The configuration id and signal enable become valid defaults that can be sent; version
		/// and event list get default values but are marked invalid.
		/// </summary>
		public void ResetInputDeviceChannel()
		{
			configurationId.ValidWert=0;
			signalEnable.ValidWert=false;
			version.Wert=1;
			version.Valid=false;
			eventListId.Wert=0xffff;
			eventListId.Valid=false;
		}
		/// <summary>
		/// With flagReset, only values that differ from the reset defaults count. For example,
		/// configurationId valid 0 and signalEnable valid true give 1 step; without flagReset they
		/// give 2.
		/// </summary>
		public int GetStepSize(bool flagReset)
		{
			int stepSize=0;
			if (configurationId.Valid)
			{
				if (!flagReset || configurationId.Wert!=0)
				{
					stepSize+=1;
				}
			}
			if (signalEnable.Valid)
			{
				if (!flagReset || signalEnable.Wert==true)
				{
					stepSize+=1;
				}
			}
			return stepSize;
		}
		/// <summary>
		/// Must select exactly the same items as GetStepSize, or progress totals and queued
		/// sequences drift apart.
		/// </summary>
		public override Common.DataItemDiscriptorList GetSendDiscriptorList(Common.DataItemDiscriptorList list,bool flagReset)
		{
			if (list==null)
			{
				list=new DataItemDiscriptorList();
			}

			if (configurationId.Valid)
			{
				if (!flagReset || configurationId.Wert!=0)
				{
					list.AddItem(_dataItemList.GetDataItemByName("configurationId"));
				}
			}
			if (signalEnable.Valid)
			{
				if (!flagReset || signalEnable.Wert==true)
				{
					list.AddItem(_dataItemList.GetDataItemByName("signalEnable"));
				}
			}
			return list;
		}
		#endregion

		#region AddSendSequence
		public override bool AddSendSequence(DaliCommunication.DaliSequenceContainer daliSequenceContainer)
		{
			// The sequence is built only for a valid, real address on the container's own port.
			if (	(!port.Valid) ||
				(!shortAddress.Valid) ||
				(shortAddress.Wert==0xFF) ||
				(daliSequenceContainer.Port!=port.Wert)
			   )
			{
				return false;
			}

			// For example, short address 5 becomes 11.
			byte shortAdressValueForSend=(byte)((shortAddress.Wert<<1)|1);

			
			DaliCommunication.DaliSequence daliSequence=new DaliCommunication.DaliSequence(DaliCommunication.TypePriority.Service);
			switch(daliSequenceContainer.GetItemName())
			{
				case "configurationId":
				{ 
					// The 16-bit id is split: 0x1234 puts 0x12 in DTR0 and 0x34 in DTR1 before the
					// channel command.
					daliSequence.AddThreeByteCommand(0xC3,0xFF,(byte)(configurationId.Wert>>8), null);			//DTR0
					daliSequence.AddThreeByteCommand(0xA3,0xFF,(byte)(configurationId.Wert&0xFF), null);		//DTR1
					// Every configuration command in this method is queued twice in a row, the
					// repeated form the bus expects for configuration commands.
					daliSequence.AddThreeByteCommand(shortAdressValueForSend,0xC5,channel.Wert,null);	
					daliSequence.AddThreeByteCommand(shortAdressValueForSend,0xC5,channel.Wert,null);	
					break;
				}
				case "signalEnable":
				{
					if (signalEnable.Wert==true)
					{
						// Version 2 devices take per-channel commands that carry the channel
						// number; other versions get the device-wide command.
						if (version.Valid && version.Wert==2)
						{
							daliSequence.AddThreeByteCommand(shortAdressValueForSend,0xD0,channel.Wert,null);		
							daliSequence.AddThreeByteCommand(shortAdressValueForSend,0xD0,channel.Wert,null);		
						}
						else
						{
							daliSequence.AddThreeByteCommand(shortAdressValueForSend,0xC0,39,null);		//enable logical channel	
							daliSequence.AddThreeByteCommand(shortAdressValueForSend,0xC0,39,null);		//enable logical channel			
						}
					}
					else
					{
						if (version.Valid && version.Wert==2)
						{
							daliSequence.AddThreeByteCommand(shortAdressValueForSend,0xD1,channel.Wert,null);		
							daliSequence.AddThreeByteCommand(shortAdressValueForSend,0xD1,channel.Wert,null);		
						}
						else
						{
							daliSequence.AddThreeByteCommand(shortAdressValueForSend,0xC0,40,null);		//disable logical channel	
							daliSequence.AddThreeByteCommand(shortAdressValueForSend,0xC0,40,null);		//disable logical channel
						}
				}
					break;
				}
				default:
				{
					// An item this class does not handle produces no sequence.
					return false;
				}
			}
			return daliSequenceContainer.Add(daliSequence);
		}
		#endregion


	}
}
