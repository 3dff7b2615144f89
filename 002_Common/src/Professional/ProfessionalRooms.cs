/*
 * Models a room as a named, identified picture with flags and a list of units placed on it, and
 * reads and writes it as XML. The caller opens and closes the Room element; WriteXml adds the
 * attributes and a Units child with one Unit per roomUnit, and ReadXml reads the attributes and
 * then consumes child nodes up to the closing Room tag. Unit names are matched ignoring case, so
 * UnitAdd never adds a second entry that differs only in case.
 */
using System;
using System.Collections.Generic;
using Common;
using System.Xml;
using System.Drawing;



namespace Professional
{
    public class room
    {
        /// <summary>
        /// Values combine as bits, so AllRooms | SystemEvents is stored as 3 in the Flag attribute.
        /// </summary>
        [Flags]
        public enum roomState
        {
            None = 0x00,
            AllRooms = 0x01,
            SystemEvents = 0x02
        }

        public roomState flag = roomState.None;

        public string name = "";
        public string id = "";
        public string picture = "";
        public bool conditionsActive = false;

        public List<room> condRoomLst = new List<room>();
        public room condParent;

        private List<roomUnit> units = new List<roomUnit>();

        public room()
        {
            Global.data.CreateUniqueId(ref id, "RM");
        }

        public List<roomUnit> Units
        {
            get { return units; }
        }

        //! Adds a unit and marks it as available
        //! \param parName
        public void UnitAdd(string parName)
        {
            // UnitGet serves as the duplicate check, so an existing name is skipped; a new entry
            // keeps roomUnit's default position and flag.
            roomUnit inf = null;
            inf = UnitGet(parName);
            if (inf == null)
            {
                inf = new roomUnit();
                inf.unit = parName;
                units.Add(inf);
            }
        }

        //! Returns a unit and marks it as available if a specific action is available
        //! \param parName name of main scene
        public roomUnit UnitGet(string parName)
        {
            // Linear search returning the first entry whose name equals parName ignoring case, or
            // null when none does.
            roomUnit res = null;
            foreach (roomUnit unit in Units)
            {
                if (String.Compare(unit.unit, parName, true) == 0)
                {
                    res = unit;
                    break;
                }
            }
            return res;
        }

        // write operations
        public void WriteXml(XmlTextWriterEx writer)
        {
            writer.WriteAttributeString("Name", name);
            writer.WriteAttributeString("Id", id);
            writer.WriteAttributeString("Picture", picture);
            writer.WriteAttributeString("Flag", ((int)flag).ToString());
            writer.WriteAttributeString("ConditionActive", conditionsActive.ToString());

            writer.WriteStartElement("Units");
            foreach (roomUnit unit in this.units)
            {
                writer.WriteStartElement("Unit");
                unit.WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        //! read operations 
        public void ReadXml(XmlTextReaderEx reader)
        {
            // reader has already read start for device (Room)
            int iVal = (int)flag;


            bool found = false;


            // The stored id is passed through CreateUniqueId with prefix RM, the same call a new
            // room makes.
            reader.ReadAttrString("Id", ref id, id);
            Global.data.CreateUniqueId(ref id, "RM");

            reader.ReadAttrString("Picture", ref picture, picture);
            reader.ReadAttrString("Name", ref name, name);

            conditionsActive = reader.ReadAttrBool("ConditionActive", conditionsActive);

            // Flag is read as an integer and cast to roomState; any exception from the read is
            // swallowed and flag keeps its previous value.
            try
            {
                reader.ReadAttrInt("Flag", ref iVal, iVal);
                flag = (roomState)iVal;
            }
            catch
            {
            }
            
            // read units
            units.Clear();
            // An empty Room element has no children, so the loop is skipped; otherwise reading
            // stops at the Room end tag, and the Units element is only a wrapper that needs no
            // action.
            found = reader.IsEmptyElement;
            while (!found && reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            string st = reader.Name;
                            switch (st)
                            {
                                case "Units":
                                    break;
                                case "Unit":
                                    roomUnit usc = new roomUnit();
                                    usc.ReadXml(reader);
                                    units.Add(usc);
                                    break;
                            }
                        }
                        break;
                    case XmlNodeType.EndElement:
                        {
                            if (reader.Name == "Room")
                                found = true;
                        }
                        break;
                }
            }


        }
    }
    // unit settings in a room
    public class roomUnit
    {
        /// <summary>
        /// Position and size are fractions of the room picture; ReadXml forces them into 0..1, with
        /// width and height also required to be above 0.
        /// </summary>
        public RectangleF pos = new RectangleF(0.0f, 0.0f, 0.02f, 0.02f);
        public string unit = "";
        public Modes flag = Modes.DisplayOpen;

        public void WriteXml(XmlTextWriterEx writer)
        {
            writer.WriteAttributeString("Name", this.unit);
            writer.WriteAttributeString("X", pos.X.ToString());
            writer.WriteAttributeString("Y", pos.Y.ToString());
            writer.WriteAttributeString("Width", pos.Width.ToString());
            writer.WriteAttributeString("Height", pos.Height.ToString());
            writer.WriteAttributeString("Flag", ((int)flag).ToString());
        }

        public void ReadXml(XmlTextReaderEx reader)
        {
            int iVal = (int)flag;
            reader.ReadAttrString("Name", ref this.unit, this.unit);
            pos.X = reader.ReadAttrFloat("X", 0.0f);
            pos.Y = reader.ReadAttrFloat("Y", 0.0f);
            pos.Width = reader.ReadAttrFloat("Width", 0.05f);
            pos.Height = reader.ReadAttrFloat("Height", 0.05f);

            // Out-of-range values are reset rather than clamped: an X of 1.3 becomes 0, and a
            // width of 0 or 1.5 becomes 0.05. pos is a field of struct type, so its members can be
            // assigned in place; if it were a property these assignments would not compile.
            if (pos.X < 0.0f || pos.X > 1.0f)
            {
                pos.X = 0.0f;
            }

            if (pos.Y < 0.0f || pos.Y > 1.0f)
            {
                pos.Y = 0.0f;
            }

            if (pos.Width <= 0.0f || pos.Width > 1.0f)
            {
                pos.Width = 0.05f;
            }

            if (pos.Height <= 0.0f || pos.Height > 1.0f)
            {
                pos.Height = 0.05f;
            }
            try
            {
                // A Flag that cannot be read keeps the value the object had before the call,
                // DisplayOpen for a new entry.
                reader.ReadAttrInt("Flag", ref iVal, iVal);
                flag = (Modes)iVal;
            }
            catch
            {
            }

        }


    }
}
