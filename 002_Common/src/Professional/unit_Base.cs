/*
 * Provides the common id, name and type of every project unit and their XML attributes. Each new
 * instance and each read passes its id through Global.data.CreateUniqueId with the prefix UT, and
 * ReadXmlUnitBase reads the id first, then the name, then the type; subclasses call
 * WriteXmlUnitBase and ReadXmlUnitBase before adding their own attributes.
 */
using System;
using Common;
using System.Globalization;

namespace Professional
{
    public class unit_Base
    {
        public string name = "";
        public string id = "";
        public DataType type= DataType.None;
        public unit_Base()
        {
            Global.data.CreateUniqueId(ref id, "UT");
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string Id
        {
            get
            {
                return id;
            }
        }

        // write operations
        public void WriteXmlUnitBase(XmlTextWriterEx writer, Configuration.ConfigType parConfigType)
        {
            CultureInfo CultureEng = new CultureInfo("en-us");

            // In CommonTool output the Type attribute is left out for ballasts, so reading such a
            // file keeps the type the object already has.
            if (parConfigType != Configuration.ConfigType.CommonTool || type != DataType.Ballast)
            {
                writer.WriteAttributeString("Type", type.ToString());
            }
            writer.WriteAttributeString("Name", name.ToString());
            writer.WriteAttributeString("Id", id.ToString());
        }


        //! read operations 
        public void ReadXmlUnitBase(XmlTextReaderEx reader)
        {
            string tmp = "";
            // Both ID and Id spellings are accepted; ID is tried first and Id only when ID gave an
            // empty string.
            reader.ReadAttrString("ID", ref tmp, tmp);
            if (tmp.Length == 0)
            {
                reader.ReadAttrString("Id", ref tmp, tmp);
            }
            id = tmp;
            Global.data.CreateUniqueId(ref id, "UT");
            reader.ReadAttrString("Name", ref name, name);
            ReadXmlBaseType(reader);
        }

        public void ReadXmlBaseType(XmlTextReaderEx reader)
        {
            try
            {
                string par = type.ToString();
                reader.ReadAttrString("Type", ref par, par);

                // Numeric type codes are mapped to enum names first; other text is parsed by name
                // ignoring case, and any parse failure is swallowed so type keeps its previous
                // value.
                switch (par)
                {
                    case "0": { par = DataType.None.ToString(); } break;
                    case "1": { par = DataType.Ballast.ToString(); } break;
                    case "2": { par = DataType.PirSensor.ToString(); } break;
                    case "4": { par = DataType.BrightnessSensor.ToString(); } break;
                    case "8": { par = DataType.PushButton.ToString(); } break;
                }

                type = (DataType)Enum.Parse(typeof(DataType), par, true);


            }
            catch
            {
            }
        }
    }
}
