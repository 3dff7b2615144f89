/*
 * Links a function to a relay unit and writes that link as a Coupler element whose IdRef is the
 * relay's Id, or an empty string when no relay is set.
 */
using System;

namespace Professional
{
    public class functionRelay
    {
        public unit_Relay relay;

        public functionRelay()
        {
        }
        public void WriteXml(Common.XmlTextWriterEx writer, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            writer.WriteStartElement("Coupler");
            writer.WriteAttributeString("IdRef", (relay != null ? relay.Id : ""));
            writer.WriteEndElement();
        }

        public void ReadXml(Common.XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            String helper = "";
            reader.ReadAttrString("IdRef", ref helper, helper);
        }

    }

}
