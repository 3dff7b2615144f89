/*
 * References one coupler unit from a room. The newer form stores the unit's id as IdRef and
 * resolves it with UnitGetById; the older form stores its name and resolves it with UnitGet. A
 * null coupler is written as an empty string in both forms, and lookup results are stored without
 * any check.
 */
using System.Xml.Serialization;
using Professional;
using Common;

namespace Professional
{
	public class unitInRoomCoupler
	{
		public unit coupler;

		public void WriteXmlNew(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, Configuration parConfig)
		{
			writer.WriteStartElement("Coupler");
			writer.WriteAttributeString("IdRef", this.coupler != null ? this.coupler.id : "");
			writer.WriteEndElement();	// Coupler
		}

		public void WriteXml(XmlTextWriterEx writer)
		{
            writer.WriteAttributeString("Name", this.coupler != null ? this.coupler.name : "");
		}

        public void ReadXml(XmlTextReaderEx reader, Configuration parConfig)
        {
            string name = "";
            reader.ReadAttrString("Name", ref name, name);
            coupler = parConfig.UnitGet(name);
        }

        public void ReadXmlNew(XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            string id = "";
            reader.ReadAttrString("IdRef", ref id, id);
            coupler = parConfig.UnitGetById(id);
        }
	}
}
