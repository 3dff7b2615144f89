/*
 * Holds an int with the shared validity flag and the Clear/Valid/Invalid/Port state. Bus replies
 * arrive one byte at a time through SetReplay. The first reply after Clear is stored as the value,
 * and any later reply marks the value as conflicting. ValidWert, the ushort
 * constructor and ReadXml set the whole value directly.
 */
namespace Common
{
	using System;
	using System.Xml;

	/// <summary>
	/// ValidInt32.
	/// </summary>
	public class ValidInt32 : ValidBase
	{
		/// <summary>
		/// Zeroed whenever the state becomes Invalid or Port, and by Clear.
		/// </summary>
		private int wert;
		public int Wert
		{
			get { return this.wert; }
			set	{ this.wert = value; }
		}
		/// <summary>
		/// Marks both the flag and the state valid before raising the change message. ReadXml and
		/// the ushort constructor depend on it.
		/// </summary>
		public int ValidWert
		{
			set { this.wert = value; this.valid = true; validState = TypeValidState.Valid; SendChangeMessage(); }
		}
		/// <summary>
		/// Copies the value, flag and state from another instance with a single change message.
		/// </summary>
		public ValidInt32 SetValidInt32 { set { this.wert = value.wert; this.valid = value.valid; validState = value.validState; SendChangeMessage(); } }

		/// <summary>
		/// liefert den Wert als String inklusive 'valid'
		/// </summary>
		public override StringObject ToStringObject()
		{
			return new StringObject(ToString(), Valid);
		}
		/// <summary>
		/// liefert den Wert als String (bei "ungültig" "??")
		/// </summary>
		public override string ToString()
		{
			switch (validState)
			{
				case TypeValidState.Clear:   return "";
				case TypeValidState.Valid:   return wert.ToString();
				case TypeValidState.Invalid: return "??";
				case TypeValidState.Port:	 return "Ports!";
			}
			return "";
		}
		/// <summary>
		/// liefert den Wert als String im gewünschten Format (bei "ungültig" "??")
		/// Format für den Wert
		/// </summary>
		public string ToString(string format)
		{
			switch (validState)
			{
				case TypeValidState.Clear:	 return "";
				case TypeValidState.Valid:	 return wert.ToString(format);
				case TypeValidState.Invalid: return "??";
				case TypeValidState.Port:	 return "Ports!";
			}
			return "";
		}

		/// <summary>
		/// Setzt einen Reply evtl. mit Checks, insbesondere auf Port
		/// </summary>
		/// <param name="replyType">Replyliste.</param>
		public override void SetReplay(TypeReply replyType, byte replyValue)
		{
			// Same reply state machine as the byte type. The first value or invalid reply after
			// Clear decides between Valid and Invalid, and timeouts never change anything. A
			// second non-timeout reply switches to Port with the value zeroed.
			switch (validState)
			{
				case TypeValidState.Clear:
					switch (replyType)
					{
						case TypeReply.Value:
							validState = TypeValidState.Valid;
							// The reply is the whole value, e.g. 0x12 gives 18.
							wert = replyValue;
							SendChangeMessage();
							break;
						case TypeReply.Timeout:
							break;
						case TypeReply.Invalid:
							validState = TypeValidState.Invalid;
							wert = 0;
							SendChangeMessage();
							break;
					}
					break;
				case TypeValidState.Valid:
				case TypeValidState.Invalid:
					switch (replyType)
					{
						case TypeReply.Value:
							validState = TypeValidState.Port;
							wert = 0;
							SendChangeMessage();
							break;
						case TypeReply.Timeout:
							break;
						case TypeReply.Invalid:
							validState = TypeValidState.Port;
							wert = 0;
							SendChangeMessage();
							break;
					}
					break;
			}
		}
		///	<summary>
		///	setzt den Status zu Beginn einer Kommunikation
		///	</summary>
		public override void Clear()
		{
			base.Clear();
			wert = 0;
			SendChangeMessage();
		}

		/// <summary>
		/// WriteXml.
		/// </summary>
		/// <param name="writer">XmlWriter.</param>
		public override bool WriteXml(XmlWriter writer)
		{
			// Writes the decimal value only when the flag is true and returns false otherwise, so
			// a value that was never read produces no attribute.
			if (writer != null && this.dataItem != null && this.valid == true)
			{
				writer.Xml.WriteAttributeString(this.dataItem.Name, this.wert.ToString());
				return true;
			}
			return false;
		}
		/// <summary>
		/// ReadXml.
		/// </summary>
		/// <param name="reader">XmlReader.</param>
		public override bool ReadXml(XmlReader reader)
		{
			if (reader != null && this.dataItem != null)
			{
				int int32Value = 0;
				// Any int the reader delivers is accepted and made valid. On a failed read the
				// value stays unchanged, and true is returned regardless.
				if (reader.Xml.ReadAttrIntX(this.dataItem.Name, ref int32Value))
				{
					ValidWert = int32Value;
				}
			}
			return true;
		}

		/// <summary>
		/// Creates a new DataItemValue instance.
		/// </summary>
		public ValidInt32(DataItemDiscriptor dataItem, Element element)
		{
			this.dataItem = dataItem;
			this.element = element;
		}
		public ValidInt32(DataItemDiscriptor dataItem, Element element, DataChangeLog dataChangeLog)
		{
			this.dataItem = dataItem;
			this.element = element;
			this.dataChangeLog = dataChangeLog;
		}
		/// <summary>
		/// Creates a new DataItemValue instance.
		/// </summary>
		public ValidInt32(ushort parValue)
		{
			// Goes through ValidWert, so an instance built from a ushort starts Valid, e.g. 500
			// reads back as "500".
			ValidWert = parValue;
		}
		/// <summary>
		/// Creates a new DataItemValue instance.
		/// </summary>
		public ValidInt32()
		{
		}
	}
}
