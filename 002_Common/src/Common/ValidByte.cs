/*
 * Wraps one byte read from the bus with a validity flag and a state, and turns bus replies into
 * state changes. Replies arrive through SetReplay or the ClearSetReplay variants, which move the
 * state among Clear, Valid, Invalid and Port and raise SendChangeMessage. The WithChangeLog
 * variants also classify each update as Set, Change, Unchange, Invalid or Simulated. They pass
 * that class to the DataChangeLog given at construction, together with the element and data item.
 * Clear is expected at the start of each exchange so that SetReplay can tell a first reply from a
 * second one.
 */
namespace Common
{
	using System;
	using System.Text;
	using System.Xml;

	/// <summary>
	/// ValidByte.
	/// </summary>
	public class ValidByte : ValidBase
	{
		/// <summary>
		/// The raw byte. Any reply that makes the state Invalid or Port forces it to 0, so it is
		/// meaningful only while the state is Valid.
		/// </summary>
		private byte									wert;
		/// <summary>
		/// Plain access that changes neither the valid flag nor the state and raises no change
		/// message.
		/// </summary>
		public byte Wert
		{
			get { return this.wert; }
			set	{ this.wert = value; }
		}
		/// <summary>
		/// Write-only setter that marks the value valid in both the flag and the state, then raises
		/// the change message. XML loading and the change-log setters go through it.
		/// </summary>
		public byte ValidWert
		{
			set { this.wert = value; this.valid = true; validState = TypeValidState.Valid; SendChangeMessage(); }
		}

		/// <summary>
		/// Replaces the byte but keeps the current flag and state, so a Clear or Invalid value
		/// keeps that state while its byte changes.
		/// </summary>
		public byte ValidUnchangedWert
		{
			get { return this.wert; }
			set { this.wert = value; SendChangeMessage(); }
		}
		/// <summary>
		/// Copies the byte, flag and state from another instance in one step and raises a single
		/// change message.
		/// </summary>
		public ValidByte SetValidByte { set { this.wert = value.wert; this.valid = value.valid; validState = value.validState; SendChangeMessage(); } }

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
			// Descriptor formatting applies only to a Valid value. Every other state, or a null
			// descriptor, falls through to ToString so that the state's placeholder text appears.
			if (this.validState == TypeValidState.Valid && discriptor != null)
			{
				String str;
				switch (discriptor.TypeDataItemFormat)
				{
					case TypeDataItemFormat.Hex:
						// X2 pads to two hex digits, e.g. 10 becomes 0x0A.
						str = "0x" + this.wert.ToString("X2");
						return new StringObject(str, Valid);
					case TypeDataItemFormat.DaliProcent:
						str = DaliUtil.DimmkurveDaliToPercentString(this.wert);
						return new StringObject(str, Valid);
					case TypeDataItemFormat.DaliFadeRate:
						// Only 1 to 15 are converted. A 0 or anything above 15 shows "??" while
						// still carrying the valid flag.
						if (this.wert > 0 && this.wert < 16)
						{
							double sekunden = DaliUtil.FadeRateToSteps(this.wert);
							str = sekunden.ToString() + " " + Resource.GetString("Steps") + "/s";
							return new StringObject(str, Valid);
						}
						return new StringObject ("??", Valid);
					case TypeDataItemFormat.DaliFadeTime:
						// Accepts 0 to 15, so unlike the fade rate a 0 is converted here.
						if (this.wert < 16)
						{
							double sekunden = DaliUtil.FadeTimeToSeconds(this.wert);
							str = sekunden.ToString() + " s";
							return new StringObject(str, Valid);
						}
						return new StringObject ("??", Valid);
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
			// Port is the state SetReplay enters when a second reply arrives in one exchange. It
			// is shown as a marker text instead of a number.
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
		public void ClearSetReplay(TypeReply replyType, byte replyValue)
		{
			// Resets first so the result does not depend on earlier replies. Here a timeout counts
			// as invalid, and any other reply type leaves the state Clear without a change
			// message.
			validState = TypeValidState.Clear;
			switch (replyType)
			{
				case TypeReply.Value:
					validState = TypeValidState.Valid;
					wert = replyValue;
					SendChangeMessage();
					break;
				case TypeReply.Timeout:
				case TypeReply.Invalid:
					validState = TypeValidState.Invalid;
					wert = 0;
					SendChangeMessage();
					break;
			}
		}
		/// <summary>
		/// Setzt einen Reply evtl. mit Checks, insbesondere auf Port
		/// </summary>
		/// <param name="replyType">Replyliste.</param>
		public override void SetReplay(TypeReply replyType, byte replyValue)
		{
			// Reply state machine for one exchange. From Clear, the first value or invalid reply
			// sets Valid or Invalid, and timeouts are ignored in every state. Any further
			// non-timeout reply while Valid or Invalid switches to Port with the byte zeroed. Port
			// then stays until Clear is called.
			switch (validState)
			{
				case TypeValidState.Clear:
					switch (replyType)
					{
						case TypeReply.Value:
							validState = TypeValidState.Valid;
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
			// base.Clear resets the state, then the byte is zeroed so that no old data remains
			// when a new exchange starts.
			base.Clear();
			wert = 0;
			SendChangeMessage();
		}

		/// <summary>
		/// Value 'state'.
		/// setzt.
		/// </summary>
		/// <param name="replyType">Replyliste.</param>
		public void ClearSetReplayWithChangeLog(uint time, TypeReply replyType, byte replyValue)
		{
			// A value that was not Valid before logs Set. A Valid value logs Change or Unchange by
			// comparing the old byte with the new one, e.g. 5 then 7 gives Change and 5 then 5
			// gives Unchange. A timeout or invalid reply logs Invalid.
			TypeDataChange dataChange = TypeDataChange.Nothing;
			if (validState != TypeValidState.Valid)
			{
				dataChange = TypeDataChange.Set;
			}
			validState = TypeValidState.Clear;
			switch (replyType)
			{
				case TypeReply.Value:
					if (dataChange == TypeDataChange.Nothing)
					{
						if (wert != replyValue)
						{
							dataChange = TypeDataChange.Change;
						}
						else
						{
							dataChange = TypeDataChange.Unchange;
						}
					}
					validState = TypeValidState.Valid;
					wert = replyValue;
					SendChangeMessage();
					break;
				case TypeReply.Timeout:
				case TypeReply.Invalid:
					dataChange = TypeDataChange.Invalid;
					validState = TypeValidState.Invalid;
					wert = 0;
					SendChangeMessage();
					break;
			}
			// The entry records the byte after the update, which is 0 for an invalid reply.
			// Without a change log the value and state still change.
			if (this.dataChangeLog != null)
			{
				this.dataChangeLog.AddChange(time, this.element, this.dataItem, dataChange, this.wert);
			}
		}
		public void SetWertWithChangeLog(uint time, byte wert)
		{
			TypeDataChange dataChange = TypeDataChange.Nothing;
			// The flag and the state must both be valid for a Change or Unchange comparison;
			// otherwise the write counts as Set.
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
			// Assigning through ValidWert marks the value valid and raises the change message
			// before the log entry is written.
			ValidWert = wert;
			if (this.dataChangeLog != null)
			{
				this.dataChangeLog.AddChange(time, this.element, this.dataItem, dataChange, wert);
			}
		}
		public void SetValidByteWithChangeLog(uint time, ValidByte validByte)
		{
			TypeDataChange dataChange = TypeDataChange.Nothing;
			// The source's flag decides the class: an invalid source always logs Invalid, whatever
			// this instance held before.
			if (validByte.valid)
			{
				if (this.valid == false || validState != TypeValidState.Valid)
				{
					dataChange = TypeDataChange.Set;
				}
				else if (this.wert != validByte.wert)
				{
					dataChange = TypeDataChange.Change;
				}
				else
				{
					dataChange = TypeDataChange.Unchange;
				}
			}
			else
			{
				dataChange = TypeDataChange.Invalid;
			}
			// The copy includes the state, so a source in the Port or Clear state passes that
			// state on.
			wert = validByte.wert;
			valid = validByte.valid;
			validState = validByte.validState;
			SendChangeMessage();
			if (this.dataChangeLog != null)
			{
				this.dataChangeLog.AddChange(time, this.element, this.dataItem, dataChange, wert);
			}
		}
		/// <summary>
		/// Setzt den Wert im DataChangeLog auf "simuliert"
		/// </summary>
		public void ValidUnchangedWertWithChangeLog(uint time, byte wert)
		{
			// The old byte is kept so that a Simulated entry is logged only when the byte really
			// changes. The change message is raised either way.
			byte saveWert = this.wert;
			ValidUnchangedWert = wert;
			if (saveWert != wert)
			{
				if (this.dataChangeLog != null)
				{
					this.dataChangeLog.AddChange(time, this.element, this.dataItem, TypeDataChange.Simulated, wert);
				}
			}
		}

		/// <summary>
		/// WriteXml.
		/// </summary>
		/// <param name="writer">XmlWriter.</param>
		public override bool WriteXml(XmlWriter writer)
		{
			// Only a value whose flag is true is written, as a decimal attribute named after the
			// data item. A false return means nothing was written.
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
				byte byteValue = 0;
				// On a successful read the byte goes through ValidWert and becomes valid. A
				// missing or unreadable attribute leaves the instance as it was, and true is
				// returned in every case.
				if (reader.Xml.ReadAttrByteX(this.dataItem.Name, ref byteValue))
				{
					ValidWert = byteValue;
				}
			}
			return true;
		}

		/// <summary>
		/// Creates a new DataItemValue instance.
		/// </summary>
		public ValidByte(DataItemDiscriptor dataItem, Element element)
		{
			this.dataItem = dataItem;
			this.element = element;
		}
		/// <summary>
		/// Only instances built with a change log write entries. The other constructors leave it
		/// null, and the WithChangeLog methods then only update the value.
		/// </summary>
		public ValidByte(DataItemDiscriptor dataItem, Element element, DataChangeLog dataChangeLog)
		{
			this.dataItem = dataItem;
			this.element = element;
			this.dataChangeLog = dataChangeLog;
		}

		/// <summary>
		/// Creates a new DataItemValue instance.
		/// </summary>
		public ValidByte()
		{
		}
	}
}
