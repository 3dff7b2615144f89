/*
 * Holds a DateTime with the same flag and Clear/Valid/Invalid/Port state handling as the byte
 * values, using DateTime.MinValue where those zero the value. Its setters raise SendChangeMessage.
 * The classifying methods hand the Set, Change, Unchange or Invalid result back to the caller
 * instead of writing to a change log.
 */
namespace Common
{
	using System;

	/// <summary>
	/// ValidDateTime.
	/// </summary>
	public class ValidDateTime : ValidBase
	{
		/// <summary>
		/// DateTime.MinValue stands for an empty or invalid value; Clear and invalid replies set
		/// it.
		/// </summary>
		private DateTime								wert;
		public DateTime Wert
		{
			get { return this.wert; }
			set	{ this.wert = value; }
		}
		/// <summary>
		/// Marks the flag and the state valid and raises the change message. SetWertWithChangeLog
		/// stores through it.
		/// </summary>
		public DateTime ValidWert
		{
			set { this.wert = value; this.valid = true; validState = TypeValidState.Valid; SendChangeMessage(); }
		}

		public DateTime ValidUnchangedWert
		{
			get { return this.wert; }
			set { this.wert = value; SendChangeMessage(); }
		}
		public ValidDateTime SetValidDateTime { set { this.wert = value.wert; this.valid = value.valid; validState = value.validState; SendChangeMessage(); } }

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
				// Uses the current culture's default date format, so the text differs between
				// machines with different regional settings.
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
		public void ClearSetReplay(TypeReply replyType, DateTime replyValue)
		{
			// Resets first. A value reply then makes the state Valid, and a timeout or invalid
			// reply makes it Invalid with MinValue. Other reply types leave it Clear without a
			// change message.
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
					wert = DateTime.MinValue;
					SendChangeMessage();
					break;
			}
		}
		///	<summary>
		///	setzt den Status zu Beginn einer Kommunikation
		///	</summary>
		public override void Clear()
		{
			// base.Clear resets the state, then MinValue replaces the old date so that no old date
			// is shown.
			base.Clear();
			wert = DateTime.MinValue;
			SendChangeMessage();
		}

		/// <summary>
		/// Value 'state'.
		/// setzt.
		/// </summary>
		/// <param name="replyType">Replyliste.</param>
		public void ClearSetReplayWithChangeLog(uint time, TypeReply replyType, DateTime replyValue)
		{
			// Records whether the value was Valid before the reset in the next step, because after
			// the reset that information is gone.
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
						// Exact comparison: a difference of a single tick counts as a change.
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
					wert = DateTime.MinValue;
					SendChangeMessage();
					break;
			}
		}
		/// <summary>
		/// Classifies the write against the current flag and state, stores the value through
		/// ValidWert and returns the class. For example, a Valid 10:00 replaced by 10:05 gives
		/// Change, and any write to a value that is not Valid gives Set.
		/// </summary>
		public TypeDataChange SetWertWithChangeLog(uint time, DateTime wert)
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
			return dataChange;
		}
		/// <summary>
		/// Copies the value, flag and state from another ValidDateTime. Returns Invalid when the
		/// source's flag is false, and otherwise Set, Change or Unchange as in
		/// SetWertWithChangeLog.
		/// </summary>
		public TypeDataChange SetValidByteWithChangeLog(uint time, ValidDateTime validByte)
		{
			TypeDataChange dataChange = TypeDataChange.Nothing;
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
			wert = validByte.wert;
			valid = validByte.valid;
			validState = validByte.validState;
			SendChangeMessage();
			return dataChange;
		}
		/// <summary>
		/// Replaces the date but keeps the flag and state; ValidUnchangedWert raises the change
		/// message.
		/// </summary>
		public void ValidUnchangedWertWithChangeLog(uint time, DateTime wert)
		{
			ValidUnchangedWert = wert;
		}
		/// <summary>
		/// Creates a new DataItemValue instance.
		/// </summary>
		public ValidDateTime(DataItemDiscriptor dataItem, Element element)
		{
			this.dataItem = dataItem;
			this.element = element;
		}

		/// <summary>
		/// Creates a new DataItemValue instance.
		/// </summary>
		public ValidDateTime()
		{
		}
	}
}
