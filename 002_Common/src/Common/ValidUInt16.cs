/*
 * Builds a 16-bit value from two bus replies, high byte first, and tracks its validity and the
 * Clear/Valid/Invalid/Port state. ClearSetReplayHigh resets the value to the shifted high byte,
 * and SetReplayLow ORs the low byte in, so within one exchange the two must be called in that
 * order. The WithChangeLog pair spreads one log entry over both calls. The high-byte call writes a
 * ReplyHighByte entry and keeps the time, the old value and a pending class in the stored fields.
 * The low-byte call then completes the class and logs it.
 */
namespace Common
{
	using System;
	using System.Xml;

	/// <summary>
	/// ValidUInt16.
	/// </summary>
	public class ValidUInt16 : ValidBase
	{
		/// <summary>
		/// Nonzero while a high-byte log entry is waiting for its low byte; it holds the number
		/// AddChange returned.
		/// </summary>
		private uint											storedNr;
		/// <summary>
		/// Time of the high-byte reply. The final entry reuses it, so both halves log under one
		/// time.
		/// </summary>
		private uint											storedTime;
		/// <summary>
		/// The value before the high byte replaced it. It is compared with the completed value to
		/// choose between Change and Unchange.
		/// </summary>
		private ushort											storedWert;
		/// <summary>
		/// Set when the value was not Valid before the high byte, and Nothing otherwise; the
		/// low-byte call refines Nothing.
		/// </summary>
		private TypeDataChange									storedChange;

		private ushort											wert;
		public ushort Wert
		{
			get { return this.wert; }
			set	{ this.wert = value; }
		}
		public ushort ValidWert
		{
			set { this.wert = value; this.valid = true; validState = TypeValidState.Valid; SendChangeMessage(); }
		}
		public ValidUInt16 SetValidUInt16 { set { this.wert = value.wert; this.valid = value.valid; validState = value.validState; SendChangeMessage(); } }

		/// <summary>
		/// liefert den Wert als String inklusive 'valid'
		/// </summary>
		public override StringObject ToStringObject()
		{
			return new StringObject(ToString(), Valid);
		}
		/// <summary>
		/// liefert den Wert entsprechend dem DataItemDisciptor als String inklusive 'valid'
		/// </summary>
		public override StringObject ToStringObject(DataItemDiscriptor discriptor)
		{
			if (this.validState == TypeValidState.Valid && discriptor != null)
			{
				String str;
				switch (discriptor.TypeDataItemFormat)
				{
					case TypeDataItemFormat.Hex:
						// X4 pads to four hex digits, e.g. 4660 shows as 0x1234.
						str = "0x" + this.wert.ToString("X4");
						return new StringObject(str, Valid);
					default:
						return new StringObject(ToString(), Valid);
				}
			}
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
		/// Value 'state'.
		/// setzt.
		/// </summary>
		/// <param name="replyType">Replyliste.</param>
		public void ClearSetReplayHigh(TypeReply replyType, byte replyValue, bool changeMessage)
		{
			// Starts a new value: the high byte goes to bits 8 to 15 and the low bits are zeroed
			// so that SetReplayLow can OR into them. A timeout leaves the state Clear.
			// changeMessage lets the caller hold back the notification until the low byte is in.
			validState = TypeValidState.Clear;
			switch (replyType)
			{
				case TypeReply.Value:
					validState = TypeValidState.Valid;
					wert = (ushort)(replyValue << 8);
					if (changeMessage)
					{
						SendChangeMessage();
					}
					break;
				case TypeReply.Timeout:
					wert = 0;
					break;
				case TypeReply.Invalid:
					validState = TypeValidState.Invalid;
					wert = 0;
					if (changeMessage)
					{
						SendChangeMessage();
					}
					break;
			}
		}
		/// <summary>
		/// Setzt nur den Lowteil. Der Rest bleibt unverändert.
		/// </summary>
		public void SetReplayLow(TypeReply replyType, byte replyValue)
		{
			// Only adds bits, so it relies on ClearSetReplayHigh having zeroed the low byte, e.g.
			// 0x1200 with 0x34 gives 0x1234. From Clear, a value reply alone yields just the low
			// byte. An Invalid value ignores the reply, and Port is left as it is.
			switch (validState)
			{
				case TypeValidState.Clear:
				case TypeValidState.Valid:
					switch (replyType)
					{
						case TypeReply.Value:
							validState = TypeValidState.Valid;
							wert |= replyValue;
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
				case TypeValidState.Invalid:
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

		public void ClearSetReplayHighWithChangeLog(uint time, TypeReply replyType, byte replyValue)
		{
			// A pending entry means the previous high byte never got its low byte. A
			// LostReplyLowByte entry is therefore written at that earlier time, with the value as
			// it stands before this reply.
			if (storedNr != 0)
			{
				if (this.dataChangeLog != null)
				{
					this.dataChangeLog.AddChange(storedTime, this.element, this.dataItem, TypeDataChange.LostReplyLowByte, wert);
				}
				storedNr = 0;
			}
			storedTime = time;
			storedWert = wert;
			if (validState != TypeValidState.Valid)
			{
				storedChange = TypeDataChange.Set;
			}
			else
			{
				storedChange = TypeDataChange.Nothing;
			}
			validState = TypeValidState.Clear;
			switch (replyType)
			{
				case TypeReply.Value:
					validState = TypeValidState.Valid;
					wert = (ushort)(replyValue << 8);
					break;
				case TypeReply.Invalid:
				case TypeReply.Nothing:
					validState = TypeValidState.Invalid;
					wert = 0;
					break;
			}
			// A program option decides whether the half-built value is announced. Without the
			// option, observers first see the value after the low byte arrives.
			if (Options.GetOptionBool("HighByteSensitive16Bit"))
			{
				SendChangeMessage();
			}
			if (this.dataChangeLog != null)
			{
				// The entry number marks the low byte as pending. With no change log it stays 0,
				// so no lost-byte entry can appear.
				storedNr = this.dataChangeLog.AddChange(time, this.element, this.dataItem, TypeDataChange.ReplyHighByte, wert);
			}
		}
		public void SetReplayLowWithChangeLog(TypeReply replyType, byte replyValue)
		{
			// A low byte with no high byte before it in this exchange turns the value Invalid. A
			// value reply is ORed in only while the state is Valid.
			if (validState == TypeValidState.Clear)
			{
				validState = TypeValidState.Invalid;
			}
			switch (replyType)
			{
				case TypeReply.Value:
					if (validState == TypeValidState.Valid)
					{
						wert |= replyValue;
					}
					break;
				case TypeReply.Timeout:
				case TypeReply.Invalid:
					validState = TypeValidState.Invalid;
					wert = 0;
					break;
			}
			SendChangeMessage();
			// Completes the class begun by the high byte. A pending Nothing becomes Change or
			// Unchange by comparing with the value before the exchange, e.g. 0x1234 before and
			// 0x1234 now gives Unchange. Any end state other than Valid logs Invalid, and the
			// entry uses the stored high-byte time.
			if (validState == TypeValidState.Valid)
			{
				if (storedChange == TypeDataChange.Nothing)
				{
					if (wert != storedWert)
					{
						storedChange = TypeDataChange.Change;
					}
					else
					{
						storedChange = TypeDataChange.Unchange;
					}
				}
			}
			else
			{
				storedChange = TypeDataChange.Invalid;
			}
			if (this.dataChangeLog != null)
			{
				this.dataChangeLog.AddChange(storedTime, this.element, this.dataItem, storedChange, this.wert);
			}
			// Clears the pending marker so that the next high byte does not log a lost low byte.
			storedNr = 0;
		}
		/// <summary>
		/// Logs the whole value in one entry, classified as in the byte type, and leaves the stored
		/// high-byte fields untouched.
		/// </summary>
		public void SetWertWithChangeLog(uint time, ushort wert)
		{
			TypeDataChange dataChange = TypeDataChange.Nothing;
			if (valid == false  ||  validState != TypeValidState.Valid)
			{
				dataChange = TypeDataChange.Set;
			}
			else if (this.wert != wert)
			{
				dataChange = TypeDataChange.Change;
			}
			else
			{
				dataChange = TypeDataChange.Unchange;
			}
			ValidWert = wert;
			if (this.dataChangeLog != null)
			{
				this.dataChangeLog.AddChange(time, this.element, this.dataItem, dataChange, wert);
			}
		}

		/// <summary>
		/// WriteXml.
		/// </summary>
		/// <param name="writer">XmlWriter.</param>
		public override bool WriteXml(XmlWriter writer)
		{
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
				int intValue = 0;
				// Values outside 0 to 65535 are ignored rather than truncated, e.g. 70000 leaves
				// the instance unchanged.
				if (reader.Xml.ReadAttrIntX(this.dataItem.Name, ref intValue)  &&  intValue >= 0  &&  intValue <= 0xFFFF)
				{
					ValidWert = (ushort)intValue;
				}
			}
			return true;
		}

		/// <summary>
		/// Creates a new DataItemValue instance.
		/// </summary>
		public ValidUInt16(DataItemDiscriptor dataItem, Element element)
		{
			this.dataItem = dataItem;
			this.element = element;
		}
		public ValidUInt16(DataItemDiscriptor dataItem, Element element, DataChangeLog dataChangeLog)
		{
			this.dataItem = dataItem;
			this.element = element;
			this.dataChangeLog = dataChangeLog;
		}
		/// <summary>
		/// Creates a new DataItemValue instance.
		/// </summary>
		public ValidUInt16(ushort parValue)
		{
			ValidWert = parValue;
		}
		/// <summary>
		/// Creates a new DataItemValue instance.
		/// </summary>
		public ValidUInt16()
		{
		}
	}
}
