/*
 * Models a named group of ballasts, kept as a list of unit names, together with its room, display
 * flag and unique id. AddBallast keeps names unique and, when asked, in sorted order. WriteXmlNew
 * turns each name into a Device reference by unit id through the Configuration, and ReadXmlNew
 * turns ids back into names. Units must therefore be loaded into the Configuration before groups
 * are read. The Syrovio configuration type adds room, flag and per-device names, and other types
 * fall back to the default room on reading.
 */
using System;
using System.Collections.Generic;

namespace Professional
{
    public class Group
    {
        public string room = "";
        public string name = "";
        public string id = "";
        public Modes flag = Modes.DisplayOpen;
        /// <summary>
        /// Holds unit names, not ids, and Ballasts returns this same list.
        /// </summary>
        public List<string> ballasts = new List<string>();

        public List<string> Ballasts 
        { 
            get { return ballasts; }  
        }

        /// <summary>
        /// Empties only the ballast list; name, room, flag and id are kept.
        /// </summary>
        public void Clear()
        {
            ballasts.Clear();
        }

        public Group()
        {
            // Creates an id with prefix GP, which ReadXmlNew overwrites with the one from the
            // file.
            Global.data.CreateUniqueId(ref id, "GP");
        }
        public int BallastIndexGet(string unit)
        {
            int ret = -1;
            for (int i = 0; i < ballasts.Count; i++)
            {
                if (ballasts[i] == unit)
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }
        public bool BallastInGroup(string unit)
        {
            int i;
            bool ret = false;
            i = BallastIndexGet(unit);
            ret = (i != -1);
            return ret;
        }
        /// <summary>
        /// Duplicates are ignored. With sort the name goes before the first entry that
        /// String.Compare ranks after it, so adding B to A, C gives A, B, C; the list stays sorted
        /// only if it already was. Without sort, or when no later entry exists, the name is
        /// appended.
        /// </summary>
        public void AddBallast(string unit, bool sort)
        {
            int i;
            bool ok = false;
            i = BallastIndexGet(unit);
            if (i == -1)
            {
                if (sort)
                {
                    for (i = 0; i < ballasts.Count; i++)
                    {
                        if (String.Compare(unit, ballasts[i]) < 0)
                        {
                            ballasts.Insert(i, unit);
                            ok = true;
                            break;
                        }
                    }
                }
                if (!ok)
                {
                    ballasts.Add(unit);
                }
            }
        }
    
     
        public void WriteXmlNew(Common.XmlTextWriterEx writer, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            int i;
            unit u;
            writer.WriteStartElement("Group");
            writer.WriteAttributeString("Id", id);
            writer.WriteAttributeString("Name", name);
            if (parConfigType == Configuration.ConfigType.Syrovio)
            {	
                writer.WriteAttributeString("Room", this.room);
                writer.WriteAttributeString("Flag", ((int)flag).ToString());
            }

            for (i = 0; i < ballasts.Count; i++)
            {
                writer.WriteStartElement("Device");
                // Looks the name up in the configuration and writes the unit's id when found;
                // otherwise the name itself stands as IdRef.
                u = parConfig.UnitGet(ballasts[i]);
                if (u != null)
                {
                    writer.WriteAttributeString("IdRef", u.id);
                }
                else
                { 
                    writer.WriteAttributeString("IdRef", ballasts[i]);
                }
                if (parConfigType == Configuration.ConfigType.Syrovio)
                { 
                    // Syrovio files also carry the name, so ReadXmlNew can take it from there.
                    writer.WriteAttributeString("Name", ballasts[i]);
                }
                
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// old unused
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(Common.XmlTextWriterEx writer)
        {
            // Attributes are written first, so the caller must already have opened the enclosing
            // element; Unit children carry names only.
            int i;
            writer.WriteAttributeString("Room", this.room);
            writer.WriteAttributeString("Name", name);
            writer.WriteAttributeString("Flag", ((int)flag).ToString());

            writer.WriteStartElement("Units");
            for (i = 0; i < ballasts.Count; i++)
            {
                writer.WriteStartElement("Unit");
                writer.WriteAttributeString("Name", ballasts[i]);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
        /// <summary>
        /// Old unused
        /// </summary>
        /// <param name="reader"></param>
        public void ReadXml(Common.XmlTextReaderEx reader)
        {
            // Reads attributes of the current element, then walks child nodes until the RoomGroup
            // end tag or the end of the stream. A Units element empties the list, and each Unit
            // with a non-empty Name is added sorted. The id is not read here.
            int helper = (int)flag;
            bool leave = false;
            string helper_string = "";

            reader.ReadAttrString("Name", ref name, name);
            reader.ReadAttrString("Room", ref this.room, this.room);
            try
            {
                reader.ReadAttrInt("Flag", ref helper, helper);
                flag = (Modes)helper;
            }
            catch { }
            leave = reader.IsEmptyElement;
            while (!leave)
            {
                leave = !reader.Read();
                if (!leave)
                {
                    switch (reader.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element:
                            switch (reader.Name)
                            {
                                case "Units":
                                    ballasts.Clear();
                                    break;
                                case "Unit":
                                    helper_string = "";
                                    reader.ReadAttrString("Name", ref helper_string, helper_string);
                                    if (helper_string != "")
                                    {
                                        AddBallast(helper_string, true);
                                    }
                                    break;
                            }
                            break;
                        case System.Xml.XmlNodeType.EndElement:
                            if (reader.Name == "RoomGroup") leave = true;
                            break;
                    }
                }
            }
        }
        public void ReadXmlNew(Common.XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            unit u;
            int flagInt = (int)flag;
            string helperId = "";
            string helper_string = "";
            bool leave = false;

            reader.ReadAttrString("Id", ref id, id);
            reader.ReadAttrString("Name", ref name, name);
            if (parConfigType == Configuration.ConfigType.Syrovio)
            {	
                reader.ReadAttrString("Room", ref this.room, this.room);
                // A failing Flag read is swallowed and leaves flag unchanged.
                try
                {
                    reader.ReadAttrInt("Flag", ref flagInt, flagInt);
                    flag = (Modes)flagInt;
                }
                catch { }
            }
            else
            {
                // Non-Syrovio files carry no room, so an empty room gets
                // Common.Const.Obvilin_DefaultRoom_Id.
                if (this.room == null || this.room.Length == 0)
                    this.room = Common.Const.Obvilin_DefaultRoom_Id;
            }
            // An empty Group element has no children to walk. Otherwise nodes are read until the
            // Group end tag or the end of the stream.
            leave = reader.IsEmptyElement;
            while (!leave)
            {
                leave = !reader.Read();
                if (!leave)
                {
                    switch (reader.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element:
                            switch (reader.Name)
                            {
                                case "Units":
                                    ballasts.Clear();
                                    break;
                                case "Device":
                                    helper_string = "";
                                    reader.ReadAttrString("IdRef", ref helperId, helperId);
                                    // The IdRef must name a unit already in the configuration. An
                                    // unknown id aborts the whole read with AlnoRa
                                    // giving line and column.
                                    u = parConfig.UnitGetById(helperId);
                                    if (u != null)
                                    {
                                        helper_string = parConfig.UnitGetById(helperId).name;
                                    }
                                    else
                                    { 
                                        throw new RenteLor.AlnoRa("Invalid configuration file", helperId + " at position line: " + reader.LineNumber + ", column: " + reader.LinePosition + " doesn't exist", "Error");
                                    }
                                    if (parConfigType == Configuration.ConfigType.Syrovio)
                                    {
                                        // In Syrovio files a Name attribute, when present, takes
                                        // the place of the name found by id.
                                        reader.ReadAttrString("Name", ref helper_string, helper_string);
                                    }
                                    if ( helper_string != "" )
                                    {
                                        // Each insert is sorted, so starting from an empty list
                                        // the result is ordered whatever the file order, and
                                        // duplicates are dropped.
                                        AddBallast(helper_string, true);
                                    }
                                    break;
                            }
                            break;
                        case System.Xml.XmlNodeType.EndElement:
                            if (reader.Name == "Group")
                            {
                                leave = true;
                            }
                            break;
                    }
                }
            }
        }
    }
}
