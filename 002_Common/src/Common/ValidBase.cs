/*
 * Data holders for values read from a bus device. Each one tracks a state (clear, valid, invalid
 * or port) beside the value. SendChangeMessage tells the owning Element the data item's name, but
 * only when both element and descriptor are set. ValidBool adds handling of bus replies, where 255
 * means yes, optional logging of each change as Set, Change, Unchange or Invalid, and storage as a
 * "1" or "0" XML attribute.
 */
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

namespace Common
{
	///	base class of all Data types
	public class ValidBase
	{
		/// <summary>
		/// Hilfsvariable für Change Projekt funktion
		/// setzt Flag das beim ändern das Changeprojekt Flag gesetzt wird
		/// </summary>
		private bool changeProjectFlag = false;
		public bool ChangeProjectFlag
		{
			set {changeProjectFlag = value;}
			get { return changeProjectFlag;}
		}

		public DataItemDiscriptor DataItem
		{
			get {return dataItem;}
		}
		public string Name
		{
			get {return dataItem.Name;}
		}

		public bool Valid
		{
			get
			{
				// Only Valid counts; Invalid and Port read as false.
				if (validState == TypeValidState.Valid) return true;
				return false;
			}
			set 
			{ 
				// Writing false gives Clear, not Invalid. A message is sent even when nothing
				// changed, unlike ValidState.
				if (value) validState = TypeValidState.Valid;
				else validState = TypeValidState.Clear;
				SendChangeMessage();
			}
		}

		public TypeValidState ValidState
		{
			get { return validState;}
			set
			{
				if (validState != value)
				{
					validState = value;
					SendChangeMessage();
				}
			}
		}
		public Element Element
		{
			set { element = value;}
		}

		protected DataItemDiscriptor dataItem;
		/// <summary>
		/// Kept apart from validState. ValidWert, Reply and SetValidBool set it, and WriteXml
		/// checks it, while Clear resets only validState.
		/// </summary>
		protected bool valid;
		protected TypeValidState validState;
		protected Element element;
		protected DataChangeLog dataChangeLog;
		#region EventHandle für jeden Datenhalter
		protected event ValidBaseChangeEventHandler onValidBaseChange;
		public event ValidBaseChangeEventHandler OnValidBaseChange
		{
			add { onValidBaseChange += value; }
			remove { onValidBaseChange -= value; }
		}
		#endregion
		#region constructors
		public ValidBase(DataItemDiscriptor dataItem, Element element)
		{
			this.dataItem = dataItem;
			this.element = element;
		}

		public ValidBase(string name, Element element)
		{
			// The name isn't stored and dataItem stays null, so holders made this way send no
			// change messages.
			this.element = element;
		}

		public ValidBase(string name)
		{
		}

		public ValidBase()
		{
		}
		#endregion

		public virtual StringObject ToStringObject()
		{
			// Base holders have no text; derived types override this.
			return null;
		}

		// liefert Anzeige Parameter auf Grunldlage des Data-Diskriptors
		public virtual StringObject ToStringObject(DataItemDiscriptor discriptor)
		{
			return ToStringObject();
		}
		/// <summary>
		/// Datenhalter mit Inhalt füllen
		/// durch Typ und durch den gelesenen Wert
		/// wird die Funktion für Element TAB Reply
		/// </summary>
		public virtual void SetReplay(TypeReply replyType, byte replyValue)
		{
		}
		/// <summary>
		/// Datenhalter löschen
		/// </summary>
		public virtual void Clear()
		{
			validState=TypeValidState.Clear;
		}
		/// <summary>
		/// Message Event zum Neuaufbauen der Dialoge
		/// </summary>
		protected void SendChangeMessage()
		{
			if (element != null && dataItem != null)
			{
				element.SendChangeMessage(dataItem.Name);
			}
		}

        public virtual bool WriteXml(XmlWriter writer)
        {
            return false;
        }
        public virtual bool ReadXml(XmlReader reader)
        {
            return false;
        }
	}
	/// <summary>
	/// Daten Halter für Bool Datatypen
	/// </summary>
	public class ValidBool : ValidBase
	{
		#region Durch Transparenten Bool unterstützte Daten	

		private bool wert;
		public bool Wert
		{
			set {wert = value;}
			get { return wert;}
		}
		/// <summary>
		/// Auslesen und schreiben des Wertes (Valid und Wert) 
		/// Valid wird mit Setzen immer als Wahr gesetzt
		/// </summary>
		public bool ValidWert
		{
			// Value first, then both validity flags, then the message, so listeners see the new
			// value.
			set { wert = value; valid = true; validState = TypeValidState.Valid; SendChangeMessage();}
		}
		/// <summary>
		/// Auslesen und schreiben des Wertes (Valid und Wert) 
		/// Valid wird beim setzen nicht verändert
		/// </summary>
		public bool ValidUnchangedWert
		{
			set { wert = value; SendChangeMessage();}
			get { return wert; }
		}

		/// <summary>
		/// Ausleseen und schreiben der Wertes durch einen DataHolder 
		/// </summary>
		public ValidBool SetValidBool
		{
			// Copies the value and both validity flags from another holder.
			set { wert = value.wert; valid = value.valid; validState = value.validState; SendChangeMessage();}
		}
		#endregion

		#region Daten die nicht ausgelesen werden können
		public byte Reply
		{
			set
			{
				// 255 reads as true and anything else as false. This sets the valid flag but
				// leaves validState unchanged.
				if (value == 255) wert = true;
				else wert = false;
				valid = true;
				SendChangeMessage();
			}
		}
		#endregion
		public override StringObject ToStringObject()
		{
			return new StringObject(ToString(), Valid);
		}

		#region ToString
		public override string ToString()
		{
			// Clear shows as "", Valid as Yes or No, Invalid as "??" and Port as "Ports!".
			switch (validState)
			{
				case TypeValidState.Clear:
					break;
				case TypeValidState.Valid:
					if (wert) return "Yes";	// Ja,Nein
					else return "No";
				case TypeValidState.Invalid:
					return "??";
				case TypeValidState.Port:
					return "Ports!";
			}
			return "";
		}
		#endregion

		/// <summary>
		/// "Formen für Set-Replay
		/// TypeReply 
		///		- Timeout
		///			Daten auf Zustand "Clear" setzen
		///		- Value	
		///			Daten aus Wert auslesen 	
		///				Value == 255
		///					validState="clear";
		///					Wert=true;
		///				Value != 255
		///					Daten ungültig
		///					validState="Invalid";
		///					Wert=true;
		///		- Invalid
		///			Daten auf Invalid setzen
		///				validState="Invalid";
		///				Wert=true;
		///	
		/// </summary>
		public void ClearSetReplay(TypeReply replyType, byte replyValue)
		{
			// Standard Reply
			validState = TypeValidState.Clear;

			// A timeout is a valid "no", a reply of 255 is a valid "yes", and any other reply
			// value is Invalid. An unlisted reply type leaves the state Clear and sends no
			// message.
			switch (replyType)
			{
				case TypeReply.Timeout:
					// Clear -> Ende
					validState = TypeValidState.Valid;
					wert = false;
					SendChangeMessage();
					break;
				case TypeReply.Value:
					if (replyValue == 255)
					{
						// OK alles ok
						// Clear -> Ende
						validState = TypeValidState.Valid;
						wert = true;

					}
					else
					{
						validState = TypeValidState.Invalid;
						wert = true;
					}
					SendChangeMessage();
					break;
				case TypeReply.Invalid:
					validState = TypeValidState.Invalid;
					wert = true;
					SendChangeMessage();
					break;
			}// end switch
		}
		/// <summary>
		/// "Formen für Set-Replay
		/// TypeReply 
		///		- Timeout
		///			Daten auf Zustand "Clear" setzen
		///		- Value	
		///			Daten aus Wert auslesen 	
		///				Value == 255
		///					validState="clear";
		///					Wert=true;
		///				Value != 255
		///					Daten ungültig
		///					validState="Invalid";
		///					Wert=true;
		///		- Invalid
		///			Daten auf Invalid setzen
		///				validState="Invalid";
		///				Wert=true;
		///	
		/// </summary>
		public void ClearSetReplayWithChangeLog(uint time, TypeReply replyType, byte replyValue)
		{
			TypeDataChange chg = TypeDataChange.Nothing;
			// A holder that wasn't Valid before is logged as Set if it ends Valid.
			if (validState != TypeValidState.Valid) chg = TypeDataChange.Set;
			bool save = wert;
			// Standard Reply
			validState = TypeValidState.Clear;

			switch (replyType)
			{
				case TypeReply.Timeout:
					// Clear -> Ende
					validState = TypeValidState.Valid;
					wert = false;
					break;
				case TypeReply.Value:
					if (replyValue == 255)
					{
						// OK alles ok
						// Clear -> Ende
						validState = TypeValidState.Valid;
						wert = true;

					}
					else
					{
						validState = TypeValidState.Invalid;
						wert = true;
					}
					break;
				case TypeReply.Invalid:
					validState = TypeValidState.Invalid;
					wert = true;
					break;
			}// end switch
			SendChangeMessage();

			// Going from Valid to Valid logs Change or Unchange against the saved value; any other
			// end state logs Invalid. Example: Valid false, then reply 255, logs Change.
			if (validState == TypeValidState.Valid)
			{
				if (chg == TypeDataChange.Nothing)
				{
					 if (wert != save ) chg = TypeDataChange.Change;
					 else chg = TypeDataChange.Unchange;
				}
			}
			else
			{
				chg = TypeDataChange.Invalid;
			}

			if (dataChangeLog != null) dataChangeLog.AddChange(time, element, dataItem, chg, wert);
		}

		public void SetWertWithChangeLog(uint time, bool wert)
		{
			TypeDataChange chg = TypeDataChange.Nothing;
			// Worked out before ValidWert overwrites wert: Set if either flag says not valid,
			// otherwise Change or Unchange.
			if (valid == false || validState != TypeValidState.Valid) chg = TypeDataChange.Set;
			else if (this.wert != wert) chg = TypeDataChange.Change;
			else chg = TypeDataChange.Unchange;
			ValidWert = wert;
			if (dataChangeLog != null) dataChangeLog.AddChange(time, element, dataItem, chg, wert);
		}

		public override bool WriteXml(XmlWriter writer)
		{
			// Nothing is written unless the valid flag is set.
			if (writer != null && dataItem != null && valid == true)
			{
				if (wert) writer.Xml.WriteAttributeString(dataItem.Name, "1");
				else writer.Xml.WriteAttributeString(dataItem.Name, "0");
				return true;
			}
			return false;
		}
		public override bool ReadXml(XmlReader reader)
		{
			if (reader != null && dataItem != null)
			{
				bool val = false;
				// A missing attribute leaves value and state untouched, and the method returns
				// true either way.
				if (reader.Xml.ReadAttrBoolX(dataItem.Name, ref val))
				{
					ValidWert = val;
				}
			}
			return true;
		}
		#region constructors
		public ValidBool(DataItemDiscriptor dataItem, Element element)
		{
			this.dataItem = dataItem;
			this.element = element;
		}

		/// <summary>
		/// Only this constructor supplies a change log; holders made with the others log nothing.
		/// </summary>
		public ValidBool(DataItemDiscriptor dataItem, Element element, DataChangeLog dataChangeLog)
		{
			this.dataItem = dataItem;
			this.element = element;
			this.dataChangeLog = dataChangeLog;
		}

		public ValidBool()
		{
		}
		#endregion
	}

}
