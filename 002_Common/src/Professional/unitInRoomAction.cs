/*
 * Links a room to a named action that a coupler event triggers, with a display flag and an "AC" id
 * created on construction. WriteXmlNew looks the action up by name in the configuration and has
 * the action write its own items inside an Action element. ReadXmlNew reads that form back: it
 * creates the action in the configuration if it is missing and appends the items it reads.
 * WriteXml and ReadXml handle the older form, three attributes holding event, action name and
 * flag, with event and flag as integers.
 */
using System;
using System.Xml.Serialization;
using Professional;

namespace Professional
{
	public class unitInRoomAction
	{
		/// <summary>
		/// The action is found by this name through parConfig.ActionGet on both write and read.
		/// </summary>
		public string actionName;

		public CouplerEvent coupEvent;

		public string id;

		public Modes flag;

		public unitInRoomAction()
		{
			this.actionName = "";
			this.id = "";
			this.flag = Modes.DisplayOpen;
			// The constructor always creates a new id; ReadXmlNew reads the Id attribute into this
			// field.
			Professional.Global.data.CreateUniqueId(ref this.id, "AC");
		}

		public void WriteXmlNew(Common.XmlTextWriterEx writer, Configuration.ConfigType parConfigType, Configuration parConfig, actionMapping parActionMapping)
        {
            // If no action has this name, nothing at all is written, not even an empty Action
            // element.
            action act = parConfig.ActionGet(this.actionName);
            if (act != null)
            {
                writer.WriteStartElement("Action");
                writer.WriteAttributeString("Id", this.id);
                writer.WriteAttributeString("Name", this.actionName);
                // Type holds the event's enum name here, while WriteXml writes its integer value.
                writer.WriteAttributeString("Type", this.coupEvent.ToString());
                // hier in das ActionItem wechseln
                act.WriteXmlNew(writer, parConfigType, parConfig, parActionMapping);
                writer.WriteEndElement();
            }
        }

		public void WriteXml(Common.XmlTextWriterEx writer)
		{
            writer.WriteAttributeString("CouplerEvent", ((int)this.coupEvent).ToString());
            writer.WriteAttributeString("Action", this.actionName);
            writer.WriteAttributeString("Flag", ((int)this.flag).ToString());
		}

        public void ReadXmlNew(Common.XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig, actionMapping parActionMapping)
        {
            bool readFinished = false;
            // Id is read into the id made by the constructor, Type falls back to
            // CouplerEvent.None, and Name is given the id as its fallback argument.
            reader.ReadAttrString("Id", ref id, id);
            coupEvent = (CouplerEvent)reader.ReadAttrEnum("Type", typeof(CouplerEvent), (int)CouplerEvent.None);
            reader.ReadAttrString("Name", ref actionName, id);
            readFinished = reader.IsEmptyElement;
            while (!readFinished)
            {
                readFinished = !reader.Read();
                if (!readFinished)
                {
                    switch (reader.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element:
                            switch (reader.Name)
                            {
                                // Every ActionItem is read into a new item and appended to the
                                // action with this name. If the configuration has no such action,
                                // one is created first, with event None, emptied items and this
                                // name. Items whose ItemAction is None are not kept.
                                case "ActionItem":
                                    action act = parConfig.ActionGet(this.actionName);
                                    if (act == null)
                                    {
                                        // Aktion noch nicht vorhanden => neu anlegen
                                        act = new action(CouplerEvent.None);
                                        act.items.Clear();
                                        act.Name = this.actionName;
                                        parConfig.ActionList.Add(act);
                                    }
                                    if (act != null)
                                    {
                                        actionItem itm = new actionItem();
                                        // hier aufgerufen bei <ActionItem>
                                        itm.ReadXmlNew(reader, parConfigType, parConfig, parActionMapping);
                                        // Test auf leeres Item
                                        // wenn itm.ItemAction == action.ActionId.None
                                        if (itm.ItemAction != action.ActionId.None)
                                        {
                                            // der leere Eintrag ist dann nicht nötig, weil der eigentliche Eintrag da ist
                                            act.items.Add(itm);
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case System.Xml.XmlNodeType.EndElement:
                            // At the Action end tag one blank item, with action and type None, is
                            // appended. Blank items read from the file are skipped above, so each
                            // read adds exactly one here instead of letting them pile up. If no
                            // ActionItem was read and the configuration has no such action,
                            // nothing is added.
                            if (reader.Name == "Action")
                            {
                                // Eintrag um ein Leerfeld erweitern
                                action itemAction = parConfig.ActionGet(this.actionName);
                                if (itemAction != null)
                                {
                                    actionItem itm1 = new actionItem();
                                    itm1.ItemAction = action.ActionId.None;
                                    itm1.ItemActionType = action.ActionId.None;
                                    itemAction.items.Add(itm1);
                                }
                                readFinished = true;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

		/// <summary>
		/// act starts from the current flag and is reused for both attributes; CouplerEvent falls
		/// back to None.
		/// </summary>
		public void ReadXml(Common.XmlTextReaderEx reader)
		{
            int act = (int)flag;
            reader.ReadAttrInt("CouplerEvent", ref act, (int)CouplerEvent.None);
            coupEvent = (CouplerEvent)act;
            reader.ReadAttrString("Action", ref this.actionName, actionName);
            // Any exception while reading Flag is caught, and flag then keeps its previous value.
            try
            {
                reader.ReadAttrInt("Flag", ref act, (int)flag);
                flag = (Modes)act;
            }
            catch { }
		}
	}
}
