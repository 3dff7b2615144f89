/*
 * Describes one unit placed in a room plan: its name, room, display flag, a position rectangle in
 * coordinates from 0 to 1, the groups it belongs to and its actions. Lookups search by group name,
 * action name or coupler event and return the first match or -1. WriteXml and ReadXml handle these
 * as attributes of the current element plus Groups and Actions children, delegating each child to
 * unitInRoomGroup and unitInRoomAction.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;

namespace Professional
{
    public class oldUnitInRoom
    {
        //----------------------------------------------------------------------
        public RectangleF pos = new RectangleF(0, 0, 0.02f, 0.02f);
        public string unit = "";
        public string room = "";
        public Modes flag = Modes.DisplayOpen;
        //----------------------------------------------------------------------
        List<unitInRoomGroup> groups = new List<unitInRoomGroup>();
        public List<unitInRoomGroup> Groups
        {
            get { return groups; }
        }
        //----------------------------------------------------------------------
        List<unitInRoomAction> actions = new List<unitInRoomAction>();
        public List<unitInRoomAction> Actions
        {
            get { return actions; }
        }
        //----------------------------------------------------------------------
        public int GroupIndexGet(string parGroup)
        {
            int ret = -1;
            for (int i = 0; i < groups.Count; i++)
            {
                if (groups[i].name == parGroup)
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }
        //----------------------------------------------------------------------
        public int ActionNameIndexGet(string parAction)
        {
            int ret = -1;
            for (int i = 0; i < actions.Count; i++)
            {
                if (actions[i].actionName == parAction)
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }
        //----------------------------------------------------------------------
        public int ActionEventIndexGet(CouplerEvent parEvent)
        {
            int ret = -1;
            for (int i = 0; i < actions.Count; i++)
            {
                if (actions[i].coupEvent == parEvent)
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }
        //----------------------------------------------------------------------
        public void AddGroup(string parGroup, bool sort)
        {
            // Same rule as Group.AddBallast: an existing name is ignored. Otherwise a new
            // unitInRoomGroup goes before the first name String.Compare ranks after it when sort
            // is set, and at the end otherwise.
            int i;
            bool ok = false;
            unitInRoomGroup gr = null;
            i = GroupIndexGet(parGroup);
            if (i == -1)
            {
                gr = new unitInRoomGroup();
                gr.name = parGroup;
                if (sort)
                {
                    for (i = 0; i < groups.Count; i++)
                    {
                        if (String.Compare(parGroup, groups[i].name) < 0)
                        {
                            groups.Insert(i, gr);
                            ok = true;
                            break;
                        }
                    }
                }
                if (!ok)
                {
                    groups.Add(gr);
                }
            }
        }
        //----------------------------------------------------------------------
        public void WriteXml(Common.XmlTextWriterEx writer)
        {
            // Attributes come first, so the caller must have opened the UnitInRoom element. Floats
            // are written with ToString, which uses the current culture's number format.
            writer.WriteAttributeString("Name", this.unit);
            writer.WriteAttributeString("Room", this.room);
            writer.WriteAttributeString("X", pos.X.ToString());
            writer.WriteAttributeString("Y", pos.Y.ToString());
            writer.WriteAttributeString("Width", pos.Width.ToString());
            writer.WriteAttributeString("Height", pos.Height.ToString());
            writer.WriteAttributeString("Flag", ((int)flag).ToString());
            writer.WriteStartElement("Groups");
            foreach (unitInRoomGroup gr in groups)
            {
                writer.WriteStartElement("Group");
                gr.WriteXml(writer);
                writer.WriteEndElement();

            }
            writer.WriteEndElement();
            writer.WriteStartElement("Actions");
            foreach (unitInRoomAction act in actions)
            {
                writer.WriteStartElement("Action");
                act.WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
        //----------------------------------------------------------------------
        public void ReadXml(Common.XmlTextReaderEx reader)
        {
            int helper = (int)flag;
            bool leave = false;

            reader.ReadAttrString("Name", ref this.unit, this.unit);
            reader.ReadAttrString("Room", ref this.room, this.room);
            // Missing values default to 0 for X and Y and to 0.05 for size, larger than the 0.02 a
            // new instance starts with.
            pos.X = reader.ReadAttrFloat("X", (float)0);
            pos.Y = reader.ReadAttrFloat("Y", (float)0);
            pos.Width = reader.ReadAttrFloat("Width", 0.05f);
            pos.Height = reader.ReadAttrFloat("Height", 0.05f);
            // Out-of-range values are replaced, not rejected. X or Y outside 0 to 1 becomes 0, and
            // a width or height of 0 or less or above 1 becomes 0.05, so X 1.3 reads as 0.
            if (pos.X < 0 || pos.X > 1) pos.X = 0;
            if (pos.Y < 0 || pos.Y > 1) pos.Y = 0;
            if (pos.Width <= 0 || pos.Width > 1) pos.Width = 0.05f;
            if (pos.Height <= 0 || pos.Height > 1) pos.Height = 0.05f;
            try
            {
                // A failing Flag read is swallowed and keeps the previous flag.
                reader.ReadAttrInt("Flag", ref helper, helper);
                flag = (Modes)helper;
            }
            catch { }
            // Existing groups and actions are dropped, so reading replaces rather than merges.
            // Unlike AddGroup, groups read here keep file order and are not deduplicated.
            groups.Clear();
            actions.Clear();
            // Child nodes are read until the UnitInRoom end tag or the end of the stream. Groups
            // and Actions wrappers are only skipped, so Group and Action elements are taken
            // wherever they appear.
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
                                case "Groups": break;
                                case "Actions": break;
                                case "Group":
                                    unitInRoomGroup gr = new unitInRoomGroup();
                                    // The reader is positioned on the Group element when its
                                    // ReadXml takes over.
                                    gr.ReadXml(reader);
                                    groups.Add(gr);
                                    break;
                                case "Action":
                                    unitInRoomAction act = new unitInRoomAction();
                                    act.ReadXml(reader);
                                    actions.Add(act);
                                    break;
                            }
                            break;
                        case System.Xml.XmlNodeType.EndElement:
                            if (reader.Name == "UnitInRoom") leave = true;
                            break;
                    }
                }
            }
        }

    }
}
