/*
 * Stores a relay unit's number and usage mode as extra attributes after the common unit
 * attributes. The constructor sets the type to Relay, but ReadXml reads the base attributes first,
 * so a Type attribute in the file replaces it; Usage is written by enum name and read back with
 * the current value as default.
 */
using Common;

namespace Professional
{
    public class unit_Relay : unit_Base
    {
        public enum UsageMode
        {
            None,
            Blocked,
            Actions,
            GlobalEvent
        }

        private UsageMode usage = UsageMode.None;
        public UsageMode Usage
        {
            get { return usage; }
            set { usage = value; }
        }

        private int number = 0;
        public int Number
        {
            get { return number; }
            set { number = value; }
        }

        public unit_Relay()
        {
            type = DataType.Relay;
        }

        // write operations
        public void WriteXml(XmlTextWriterEx writer, Configuration.ConfigType parConfigType)
        {
            // base data
            WriteXmlUnitBase(writer, parConfigType);

            // relay data
            writer.WriteAttributeString("Number", number.ToString());
            writer.WriteAttributeString("Usage", usage.ToString());
        }


        //! read operations 
        public void ReadXml(XmlTextReaderEx reader)
        {
            ReadXmlUnitBase(reader);
            // A missing Number attribute keeps the current value.
            reader.ReadAttrInt("Number", ref number, number);
            usage = (UsageMode)reader.ReadAttrEnum("Usage", typeof(UsageMode), (int)usage);
        }
    }
}
