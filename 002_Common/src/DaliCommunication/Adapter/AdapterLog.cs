/*
 * Defines log entry types for adapter traffic, one for each kind of message: bus events, text,
 * sequence steps, disk transfers, updater and tester messages, configuration transfers and pings.
 * Each entry stores its payload and a direction, and renders itself as "<-- [...]" for sent
 * traffic or "--> [...]" for received traffic. Each exposes two display columns, item and
 * direction, through the Common.Element base. The column names sit in a static descriptor list per
 * class that InitClass builds once. FillDataItemDiscriptorList adds that list to the caller's
 * list, and GetDataItemStringObject supplies each column's text, handing any other name to the
 * base class.
 */
using System.Text;



namespace DaliCommunication.Adapter
{
	/// <summary>
	/// Logs one bus event object; the item column and ToString both use the event's own text.
	/// </summary>
	public class AdapterLog_DaliEvent: Common.Element
	{
		public DaliEvent item;
		public CommunicationDirection direction;

		/// <summary>
		/// Shared by all instances of the class and null until InitClass runs.
		/// </summary>
		static Common.DataItemDiscriptorList dataItemList;

		/// <summary>
		/// Builds the list only while it is null, so repeated calls keep the first list.
		/// </summary>
		public static void InitClass()
		{
			if (dataItemList == null)
			{
				dataItemList = new Common.DataItemDiscriptorList();
				dataItemList.list.Add(new Common.DataItemDiscriptor(  "item"));
				dataItemList.list.Add(new Common.DataItemDiscriptor(  "direction"));
			}
		}

		public AdapterLog_DaliEvent()
		{
			this.name = "DaliEvent";
			xmlName = "AdapterLog_DaliEvent";
		}
		public AdapterLog_DaliEvent(DaliEvent item, CommunicationDirection direction)
		{
			this.name = "DaliEvent";
			xmlName = "AdapterLog_DaliEvent";

			this.item = item;
			this.direction = direction;
		}

		/// <summary>
		/// Adds this class's columns only while deep is between 1 and deepMax inclusive; at depth 0
		/// or past the limit only the base contributes. This override builds the list on demand
		/// before adding it.
		/// </summary>
		public override void FillDataItemDiscriptorList(Common.DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{		
			if ((deep <= deepMax) && (deep > 0))
			{
				if (dataItemList==null) 
					InitClass();
				list.AddList(dataItemList);
			}
			base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
		}

		public override Common.StringObject GetDataItemStringObject(Common.DataItemDiscriptor discriptor)
		{
			switch( discriptor.Name )
			{
				case "item":
					// A null item yields no column text rather than an exception.
					if( item != null )
					{
						return new Common.StringObject(item.ToString());
					}
					return null;

				case "direction":
					return new Common.StringObject(direction.ToString());

			}
			return base.GetDataItemStringObject(discriptor);
		}

		/// <summary>
		/// Direction Nothing returns "???" at once without the payload. Send and Receive open a
		/// bracket that is closed after the item, so a received event renders as "--&gt; ["
		/// followed by the event text and "]".
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			switch( direction )
			{
				case CommunicationDirection.Nothing:
					s.Append("???");
					return s.ToString();
				case CommunicationDirection.Send:
					s.Append("<-- [");
					break;
				case CommunicationDirection.Receive:
					s.Append("--> [");
					break;
			}
			s.Append(item.ToString());
			s.Append("]");
			return s.ToString();
		}
	}

	/// <summary>
	/// Logs a plain text message with the same layout as AdapterLog_DaliEvent.
	/// </summary>
	public class AdapterLog_TextMesssage: Common.Element
	{
		public string item;
		public CommunicationDirection direction;

		static Common.DataItemDiscriptorList dataItemList;

		public static void InitClass()
		{
			if (dataItemList == null)
			{
				dataItemList = new Common.DataItemDiscriptorList();
				dataItemList.list.Add(new Common.DataItemDiscriptor(  "item"));
				dataItemList.list.Add(new Common.DataItemDiscriptor(  "direction"));
			}
		}

		public AdapterLog_TextMesssage()
		{
			this.name = "TextMesssage";
			xmlName = "AdapterLog_TextMesssage";
		}
		public AdapterLog_TextMesssage(string item, CommunicationDirection direction)
		{
			this.name = "TextMesssage";
			xmlName = "AdapterLog_TextMesssage";

			this.item = item;
			this.direction = direction;
		}

		/// <summary>
		/// This override does not call InitClass, so InitClass must run before the list is
		/// requested; otherwise the static field is passed as it stands. The same order applies to
		/// every class below.
		/// </summary>
		public override void FillDataItemDiscriptorList(Common.DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{		
			if ((deep <= deepMax) && (deep > 0))
			{
				list.AddList(dataItemList);
			}
			base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
		}

		public override Common.StringObject GetDataItemStringObject(Common.DataItemDiscriptor discriptor)
		{
			switch( discriptor.Name )
			{
				case "item":
					if( item != null )
					{
						return new Common.StringObject(item);
					}
					return null;

				case "direction":
					return new Common.StringObject(direction.ToString());

			}
			return base.GetDataItemStringObject(discriptor);
		}

		public override string ToString()
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			switch( direction )
			{
				case CommunicationDirection.Nothing:
					s.Append("???");
					return s.ToString();
				case CommunicationDirection.Send:
					s.Append("<-- [");
					break;
				case CommunicationDirection.Receive:
					s.Append("--> [");
					break;
			}
			// StringBuilder.Append ignores a null string, so a null item renders as "<-- []" or
			// "--> []".
			s.Append(item);
			s.Append("]");
			return s.ToString();
		}
	}

	/// <summary>
	/// Has only the two-argument constructor, so every instance is created with a step and a
	/// direction.
	/// </summary>
	public class AdapterLog_DaliSequenceStep: Common.Element
	{
		public DaliSequenceStep item;
		public CommunicationDirection direction;

		static Common.DataItemDiscriptorList dataItemList;

		public static void InitClass()
		{
			if (dataItemList == null)
			{
				dataItemList = new Common.DataItemDiscriptorList();
				dataItemList.list.Add(new Common.DataItemDiscriptor(  "item"));
				dataItemList.list.Add(new Common.DataItemDiscriptor(  "direction"));
			}
		}

		public AdapterLog_DaliSequenceStep(DaliSequenceStep item, CommunicationDirection direction)
		{
			this.name = "SequenceStep";
			xmlName = "AdapterLog_DaliSequenceStep";

			this.item = item;
			this.direction = direction;
		}

		public override void FillDataItemDiscriptorList(Common.DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{		
			if ((deep <= deepMax) && (deep > 0))
			{
				list.AddList(dataItemList);
			}
			base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
		}

		public override Common.StringObject GetDataItemStringObject(Common.DataItemDiscriptor discriptor)
		{
			switch( discriptor.Name )
			{
				case "item":
					if( item != null )
					{
						return new Common.StringObject(item.ToString());
					}
					return null;

				case "direction":
					return new Common.StringObject(direction.ToString());

			}
			return base.GetDataItemStringObject(discriptor);
		}

		public override string ToString()
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			switch( direction )
			{
				case CommunicationDirection.Nothing:
					s.Append("???");
					return s.ToString();
				case CommunicationDirection.Send:
					s.Append("<-- [");
					break;
				case CommunicationDirection.Receive:
					s.Append("--> [");
					break;
			}
			s.Append(item.ToString());
			s.Append("]");
			return s.ToString();
		}
	}

	/// <summary>
	/// Logs a disk transfer as a command, an address and a size.
	/// </summary>
	public class AdapterLog_Disk: Common.Element
	{
		public uint address;
		public ushort size;
		public TypeDiskCommand command;
		public CommunicationDirection direction;

		static Common.DataItemDiscriptorList dataItemList;

		public static void InitClass()
		{
			if (dataItemList == null)
			{
				dataItemList = new Common.DataItemDiscriptorList();
				dataItemList.list.Add(new Common.DataItemDiscriptor(  "item"));
				dataItemList.list.Add(new Common.DataItemDiscriptor(  "direction"));
			}
		}


		public AdapterLog_Disk(TypeDiskCommand command, uint address, ushort size, CommunicationDirection direction)
		{
			this.name = "Disk";
			xmlName = "AdapterLog_Disk";

			this.command = command;
			this.address = address;
			this.size = size;
			this.direction = direction;
		}
		
		/// <summary>
		/// Decodes a raw package: byte 0 is the command, bytes 1 to 4 are the address and bytes 5
		/// and 6 are the size, so seven bytes are read. The try guards only byte 0. The enum cast
		/// itself never throws, so an unknown command byte becomes an unnamed TypeDiskCommand value
		/// that ToString prints as Error.
		/// </summary>
		public AdapterLog_Disk(byte[] package, CommunicationDirection direction)
		{
			this.name = "Disk";
			xmlName = "AdapterLog_Disk";

			// Stays Error when the package has no first byte to read.
			this.command = TypeDiskCommand.Error;
			try{this.command = (TypeDiskCommand) package[0];}catch{}
			this.address = Common.Binary.GetUInt32(package, 1);
			this.size = Common.Binary.GetUInt16(package, 5);
			this.direction = direction;
		}

		public override void FillDataItemDiscriptorList(Common.DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{		
			if ((deep <= deepMax) && (deep > 0))
			{
				list.AddList(dataItemList);
			}
			base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
		}

		public override Common.StringObject GetDataItemStringObject(Common.DataItemDiscriptor discriptor)
		{
			switch( discriptor.Name )
			{
				case "item":
					// The item column shows the whole rendered line, direction arrow included.
					return new Common.StringObject(this.ToString());

				case "direction":
					return new  Common.StringObject(direction.ToString());

			}
			return base.GetDataItemStringObject(discriptor);
		}

		public override string ToString()
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			switch( direction )
			{
				case CommunicationDirection.Nothing:
					s.Append("???");
					return s.ToString();
				case CommunicationDirection.Send:
					s.Append("<-- [");
					break;
				case CommunicationDirection.Receive:
					s.Append("--> [");
					break;
			}
			// Data and Query fall through to print both address and size, e.g. "<-- [Read -
			// Address: 256, Size: 32]". Size carries the byte count in address, so address 1024 on
			// a received entry prints "--> [Size: 1024 byte]".
			switch( command )
			{
				case TypeDiskCommand.Data:
					s.Append("Data - ");
					break;
				case TypeDiskCommand.Query:
					s.Append("Read - ");
					break;
				case TypeDiskCommand.Size:
					s.Append("Size: ");
					s.Append(address);
					s.Append(" byte]");
					return s.ToString();
				case TypeDiskCommand.QuerySize:
					s.Append("Query Size]");
					return s.ToString();
				default:
					s.Append("Error]");
					return s.ToString();
			}
			s.Append("Address: ");
			s.Append(address);
			s.Append(", Size: ");
			s.Append(size);
			s.Append("]");
			return s.ToString();
		}
	}
	
	/// <summary>
	/// Logs an updater message by its one-byte code.
	/// </summary>
	public class AdapterLog_Updater: Common.Element
	{
		public byte item;
		public CommunicationDirection direction;

		static Common.DataItemDiscriptorList dataItemList;

		public static void InitClass()
		{
			if (dataItemList == null)
			{
				dataItemList = new Common.DataItemDiscriptorList();
				dataItemList.list.Add(new Common.DataItemDiscriptor(  "item"));
				dataItemList.list.Add(new Common.DataItemDiscriptor(  "direction"));
			}
		}

		public AdapterLog_Updater()
		{
			this.name = "Updater";
			xmlName = "AdapterLog_Updater";
		}

		public AdapterLog_Updater(byte item, CommunicationDirection direction)
		{
			this.name = "Updater";
			xmlName = "AdapterLog_Updater";

			this.item = item;
			this.direction = direction;
		}

		public override void FillDataItemDiscriptorList(Common.DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{		
			if ((deep <= deepMax) && (deep > 0))
			{
				list.AddList(dataItemList);
			}
			base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
		}

		#region IListContaining Members

		/// <summary>
		/// The item column shows the name of the code, not its number, unlike AdapterLog_Tester and
		/// AdapterLog_Ping.
		/// </summary>
		public override Common.StringObject GetDataItemStringObject(Common.DataItemDiscriptor discriptor)
		{
			switch( discriptor.Name )
			{
				case "item":
					return new Common.StringObject(GetItemText());

				case "direction":
					return new Common.StringObject(direction.ToString());
			}
			return base.GetDataItemStringObject(discriptor);
		}

		#endregion

		public override string ToString()
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			switch( direction )
			{
				case CommunicationDirection.Nothing:
					s.Append("???");
					return s.ToString();
				case CommunicationDirection.Send:
					s.Append("<-- [");
					break;
				case CommunicationDirection.Receive:
					s.Append("--> [");
					break;
			}
			s.Append(GetItemText());
			s.Append("]");
			return s.ToString();
		}

		/// <summary>
		/// Maps codes 0x00 to 0x06 to names and any other code to "???"; for example, 0x02 gives
		/// "Checksum". ToString and the item column both call it, so they always show the same
		/// name.
		/// </summary>
		private string GetItemText()
		{
			switch( item )
			{
				case 0x00:
					return "Info";
				case 0x01:
					return "Data";
				case 0x02:
					return "Checksum";
				case 0x03:
					return "Error";
				case 0x04:
					return "QueryInfo";
				case 0x05:
					return "QueryData";
				case 0x06:
					return "Update";
				default:
					return "???";
			}
		}


	}

	/// <summary>
	/// Logs a tester message as its raw byte.
	/// </summary>
	public class AdapterLog_Tester: Common.Element
	{
		public byte item;
		public CommunicationDirection direction;

		static Common.DataItemDiscriptorList dataItemList;

		public static void InitClass()
		{
			if (dataItemList == null)
			{
				dataItemList = new Common.DataItemDiscriptorList();
				dataItemList.list.Add(new Common.DataItemDiscriptor(  "item"));
				dataItemList.list.Add(new Common.DataItemDiscriptor(  "direction"));
			}
		}

		public AdapterLog_Tester(byte item, CommunicationDirection direction)
		{
			this.name = "Tester";
			xmlName = "AdapterLog_Tester";

			this.item = item;
			this.direction = direction;
		}

		public override void FillDataItemDiscriptorList(Common.DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{		
			if ((deep <= deepMax) && (deep > 0))
			{
				list.AddList(dataItemList);
			}
			base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
		}

		public override Common.StringObject GetDataItemStringObject(Common.DataItemDiscriptor discriptor)
		{
			switch( discriptor.Name )
			{
				case "item":
					return new Common.StringObject(item.ToString());

				case "direction":
					return new Common.StringObject(direction.ToString());

			}
			return base.GetDataItemStringObject(discriptor);
		}

		public override string ToString()
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			switch( direction )
			{
				case CommunicationDirection.Nothing:
					s.Append("???");
					return s.ToString();
				case CommunicationDirection.Send:
					s.Append("<-- [");
					break;
				case CommunicationDirection.Receive:
					s.Append("--> [");
					break;
			}
			// Appending a byte writes its decimal value, so a sent item of 10 renders as "<--
			// [10]".
			s.Append(item);
			s.Append("]");
			return s.ToString();
		}
	}

	/// <summary>
	/// Logs a configuration transfer. It uses AdapterLog_Disk's package layout and rendering, plus
	/// extra commands.
	/// </summary>
	public class AdapterLog_Configuration: Common.Element
	{
		public uint address;
		public ushort size;
		public TypeConfigurationCommand command;
		public CommunicationDirection direction;

		static Common.DataItemDiscriptorList dataItemList;

		public static void InitClass()
		{
			if (dataItemList == null)
			{
				dataItemList = new Common.DataItemDiscriptorList();
				dataItemList.list.Add(new Common.DataItemDiscriptor(  "item"));
				dataItemList.list.Add(new Common.DataItemDiscriptor(  "direction"));
			}
		}


		public AdapterLog_Configuration(TypeConfigurationCommand command, uint address, ushort size, CommunicationDirection direction)
		{
			this.name = "Configuration";
			xmlName = "AdapterLog_Configuration";

			this.command = command;
			this.address = address;
			this.size = size;
			this.direction = direction;
		}
		
		/// <summary>
		/// Uses the same seven-byte layout as AdapterLog_Disk: command at byte 0, address at bytes
		/// 1 to 4 and size at bytes 5 and 6.
		/// </summary>
		public AdapterLog_Configuration(byte[] package, CommunicationDirection direction)
		{
			this.name = "Configuration";
			xmlName = "AdapterLog_Configuration";

			this.command = TypeConfigurationCommand.Error;
			try{this.command = (TypeConfigurationCommand) package[0];}catch{}
			this.address = Common.Binary.GetUInt32(package, 1);
			this.size = Common.Binary.GetUInt16(package, 5);
			this.direction = direction;
		}

		public override void FillDataItemDiscriptorList(Common.DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{		
			if ((deep <= deepMax) && (deep > 0))
			{
				list.AddList(dataItemList);
			}
			base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
		}

		public override Common.StringObject GetDataItemStringObject(Common.DataItemDiscriptor discriptor)
		{
			switch( discriptor.Name )
			{
				case "item":
					return new Common.StringObject(this.ToString());

				case "direction":
					return new  Common.StringObject(direction.ToString());

			}
			return base.GetDataItemStringObject(discriptor);
		}

		public override string ToString()
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			switch( direction )
			{
				case CommunicationDirection.Nothing:
					s.Append("???");
					return s.ToString();
				case CommunicationDirection.Send:
					s.Append("<-- [");
					break;
				case CommunicationDirection.Receive:
					s.Append("--> [");
					break;
			}
			// Stop, ReadAndStart and QuerySize carry no address or size and close the bracket at
			// once. Data and Query print both values the way AdapterLog_Disk does.
			switch( command )
			{
				case TypeConfigurationCommand.Data:
					s.Append("Data - ");
					break;
				case TypeConfigurationCommand.Query:
					s.Append("Read - ");
					break;
				case TypeConfigurationCommand.Size:
					s.Append("Size: ");
					s.Append(address);
					s.Append(" byte]");
					return s.ToString();
				case TypeConfigurationCommand.QuerySize:
					s.Append("Query Size]");
					return s.ToString();
				case TypeConfigurationCommand.Stop:
					s.Append("Stop]");
					return s.ToString();
				case TypeConfigurationCommand.ReadAndStart:
					s.Append("Read & Start]");
					return s.ToString();
				// For a persistent variable, the address field packs two values: the low 16 bits
				// are the variable number and the high 16 bits are a signed value. Address
				// 0xFFFE0005 gives "Variable: 5, Value: -2", because 0xFFFE read as a short is -2.
				case TypeConfigurationCommand.PersistentVariable:
					s.Append("Variable: ");
					s.Append( (ushort)((address & 0x0000ffff) ));
					
					s.Append(", Value: ");
					s.Append((short)((address & 0xffff0000) >> 16));
					s.Append("]");
					
					return s.ToString();
				default:
					s.Append("Error]");
					return s.ToString();
			}
			s.Append("Address: ");
			s.Append(address);
			s.Append(", Size: ");
			s.Append(size);
			s.Append("]");
			return s.ToString();
		}
	}

	/// <summary>
	/// Logs a ping that carries one byte, shown in decimal like AdapterLog_Tester.
	/// </summary>
	public class AdapterLog_Ping: Common.Element
	{
		public byte item;
		public CommunicationDirection direction;

		static Common.DataItemDiscriptorList dataItemList;

		public static void InitClass()
		{
			if (dataItemList == null)
			{
				dataItemList = new Common.DataItemDiscriptorList();
				dataItemList.list.Add(new Common.DataItemDiscriptor(  "item"));
				dataItemList.list.Add(new Common.DataItemDiscriptor(  "direction"));
			}
		}

		public AdapterLog_Ping(byte item, CommunicationDirection direction)
		{
			this.name = "Ping";
			xmlName = "AdapterLog_Ping";

			this.item = item;
			this.direction = direction;
		}

		public override void FillDataItemDiscriptorList(Common.DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{		
			if ((deep <= deepMax) && (deep > 0))
			{
				list.AddList(dataItemList);
			}
			base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
		}

		public override Common.StringObject GetDataItemStringObject(Common.DataItemDiscriptor discriptor)
		{
			switch( discriptor.Name )
			{
				case "item":
					return new Common.StringObject(item.ToString());

				case "direction":
					return new Common.StringObject(direction.ToString());

			}
			return base.GetDataItemStringObject(discriptor);
		}

		public override string ToString()
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			switch( direction )
			{
				case CommunicationDirection.Nothing:
					s.Append("???");
					return s.ToString();
				case CommunicationDirection.Send:
					s.Append("<-- [");
					break;
				case CommunicationDirection.Receive:
					s.Append("--> [");
					break;
			}
			s.Append(item);
			s.Append("]");
			return s.ToString();
		}
	}
}
