/*
 * References a group from a room by its name. WriteXmlNew writes the group's id as IdRef when the
 * name resolves and the name itself when it does not; for Syrovio configurations it also writes
 * the name. ReadXmlNew turns IdRef back into the group's name and throws AlnoRa, giving line and
 * column, when no group has that id. The older WriteXml and ReadXml use only the name.
 */
using System.Xml.Serialization;
using Professional;

using Common;
using RenteLor;

namespace Professional
{
	public class unitInRoomGroup
	{
		public string name;

		public unitInRoomGroup()
		{
			this.name = "";
		}

		public void WriteXmlNew(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, Configuration parConfig)
		{
			writer.WriteStartElement("Group");
            Group group = parConfig.GroupGet(name);
            if (group != null)
            {
                writer.WriteAttributeString("IdRef", group.id);
            }
            else
            {
                // A name that does not resolve is written as IdRef. Reading it back through
                // ReadXmlNew throws unless some group's id equals that name.
                writer.WriteAttributeString("IdRef", this.name);
            }
            if (parConfigType == Configuration.ConfigType.Syrovio)
            {
                writer.WriteAttributeString("Name", this.name);
            }
            writer.WriteEndElement();	// Group
		}

		public void WriteXml(XmlTextWriterEx writer)
		{
            writer.WriteAttributeString("Name", this.name);
		}

        public void ReadXml(XmlTextReaderEx reader)
        {
            reader.ReadAttrString("Name", ref name, this.name);
        }

        public void ReadXmlNew(XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            string id = "";
            reader.ReadAttrString("IdRef", ref id, id);
            Group group = parConfig.GroupGetById(id);
            if (group != null)
            {
                this.name = group.name;
            }
            else
            {
                throw new AlnoRa("Invalid configuration file",
                    string.Format("{0} at position line: {1}, column: {2} doesn't exist", id, reader.LineNumber, reader.LinePosition),
                    "Error");
            }
            // For Syrovio configurations a Name attribute, when present, replaces the name taken
            // from the group lookup.
            if (parConfigType == Configuration.ConfigType.Syrovio)
            {
                reader.ReadAttrString("Name", ref name, this.name);
            }
        }
	}
}
