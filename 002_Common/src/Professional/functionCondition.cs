/*
 * Gives a condition value a unique id and writes or reads it as a FunctionCondition XML element.
 */
namespace Professional
{
    public class functionCondition
    {
        public condition cond = new condition();
        public int condValue = 0;
        string id = "";
        public string Id
        {
            get { return id; }
        }

        public functionCondition()
        {
            // The generated id with prefix FC is replaced by ReadXml when the file carries one.
            Global.data.CreateUniqueId(ref id, "FC");
        }
        public void WriteXml(Common.XmlTextWriterEx writer, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            // Only the Syrovio configuration type writes anything, and only condValue is stored,
            // not cond.
            if (parConfigType == Configuration.ConfigType.Syrovio)
            {
                writer.WriteStartElement("FunctionCondition");
                writer.WriteAttributeString("Id", id);
                writer.WriteAttributeString("Value", this.condValue.ToString());
                writer.WriteEndElement();
            }
        }

        public void ReadXml(Common.XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            reader.ReadAttrString("Id", ref id, id);
            reader.ReadAttrInt("Value", ref this.condValue, this.condValue);
        }

    }
}
