/*
 * Holds a text value with the shared validity flag and state. It does no reply handling and
 * returns the text as stored, whatever the state.
 */
namespace Common
{
	using System;
	using System.Xml;

	/// <summary>
	/// ValidString.
	/// </summary>
	public class ValidString : ValidBase
	{
		/// <summary>
		/// Null until set, in which case ToString and ToStringObject return null.
		/// </summary>
		private string text;
		public string Text
		{
			get { return this.text; }
			set	{ this.text = value; }
		}

		/// <summary>
		/// Marks the flag and the state valid and raises the change message; ReadXml stores loaded
		/// text through it.
		/// </summary>
		public string ValidText
		{
			set { this.text = value; this.valid = true; validState = TypeValidState.Valid; SendChangeMessage(); }
		}

		/// <summary>
		/// liefert den Wert als String inklusive 'valid'
		/// </summary>
		public override StringObject ToStringObject()
		{
			// Takes validity from the valid field rather than from the state.
			return new StringObject(this.text, this.valid);
		}
		/// <summary>
		/// liefert den Wert als String (bei "ungültig" "??")
		/// </summary>
		public override string ToString()
		{
			return this.text;
		}
		/// <summary>
		/// liefert den Wert als String im gewünschten Format (bei "ungültig" "??")
		/// Format für den Wert. Hier wird format nicht benutzt.
		/// </summary>
		public string ToString(string format)
		{
			return this.text;
		}

		/// <summary>
		/// WriteXml.
		/// </summary>
		/// <param name="writer">XmlWriter.</param>
		public override bool WriteXml(XmlWriter writer)
		{
			if (writer != null && this.dataItem != null && this.valid == true)
			{
				writer.Xml.WriteAttributeString(this.dataItem.Name, this.text);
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
				String stringValue = string.Empty;
				// Any text found, even an empty one, becomes valid. A missing attribute leaves the
				// value as it was, and true is returned regardless.
				if (reader.Xml.ReadAttrString(this.dataItem.Name, ref stringValue))
				{
					ValidText = stringValue;
				}
			}
			return true;
		}

		/// <summary>
		/// Creates a new DataItemValue instance.
		/// </summary>
		public ValidString(DataItemDiscriptor dataItem, Element element)
		{
			this.dataItem = dataItem;
			this.element = element;
		}
		/// <summary>
		/// Creates a new DataItemValue instance.
		/// </summary>
		public ValidString()
		{
		}
	}
}
