/*
 * Keeps configuration settings as a tree of elements. Each parent lists its children in container,
 * and each child lists its parents in user, so a change raised on a child is passed upward to
 * every parent and then to the element's changeMessageListener. Add and the Delete methods keep
 * both lists in step and announce AddElement, RemoveElement and optional toString changes; a child
 * that loses its last parent clears its own children in turn. Lookups by descriptor name or
 * XmlName search the element first and then its children, and WriteXml writes the tree as nested
 * XML elements. ElementDataItems adds a list of ValidBase values that answer lookups and are
 * written and read as XML in list order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DaliCommunication;

namespace Common
{
	/// <summary>
	/// Base node of the settings tree; the virtual DALI, XML and control methods here do nothing or
	/// report no result until a derived class overrides them.
	/// </summary>
	public class Element
	{
		#region Eigenschaften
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
		public string XmlName { get { return xmlName; } }
		public int ElementId { get { return elementId; } }
		public bool IsClearable { get { return isClearable; } }
		public bool IsOnlyContainer { get { return isOnlyContainer; } }
		public bool ClearWithoutMessage { get { return clearWithoutMessage; } }

		#endregion
		#region public

		/// <summary>
		/// Parents of this element, each with the filter it asked for; AddToContainer fills it when
		/// a parent adds this element, and DeleteFromContainer empties it.
		/// </summary>
		protected List<UserItem> user;

		/* Für Container-Elemente wichtige Liste.
		 * Alle enthaltenen Elemente stehen in dieser Liste und werden in festgelegter Reihenfolge geordnet
		 * Die Liste ist leer bzw. null, wenn kein Element gefunden wurde.
		 * Achtung es darf beim Wechseln von Listenelementen, in der Reihenfolge kein Event ausgelöst werden,
		 * da sonst das Element verlorengehen könnte.
		 */
		public List<Element> container;
		/// <summary>
		/// When true, every add, delete or clear also raises a ChangeValue message named toString
		/// on this element, so anything showing ToString can refresh after the count changes.
		/// </summary>
		protected bool generateToStringMessageWithCountChange;
		protected bool isClearable;
		protected bool isOnlyContainer;  // Container ist für Profi nur ein Container, aber im Browser darf er nicht gelöscht werden
		protected bool clearWithoutMessage;   // Clear darf keine Aktionen im DaliDevice auslösen

		#endregion

		/* Wichtige Methode für alle Elemente, die eine ChangeMessage bekommen
		 * Bei falscher Verwendung kann hier eine Dauerschleife auftreten!!!
		 */
		public virtual void SendMessage(ChangeMessage message)
		{
			// source is set only while it is still null, so a message that arrives with a source
			// keeps it.
			if (message.source == null)
				message.source = this;

			if (user != null)
			{
				// user darf innerhalb der Message nicht verändert werden --> foreach
				foreach (UserItem ui in user)
				{
					// All forwards every message to the parent; OnlyChangeElement forwards only
					// messages whose element is this element, so changes coming up from deeper
					// descendants stop here.
					switch (ui.messageFilter)
					{
						case TypeMessageFilter.All:
							ui.user.SendMessage(new ChangeMessage(message));
							break;
						case TypeMessageFilter.OnlyChangeElement:
							if (message.element == this)
								ui.user.SendMessage(new ChangeMessage(message));
							break;
					}
				}
			}

			// Local listeners are told only after every parent has been handed the message.
			message.Send(changeMessageListener);
		}

		/// <summary>
		/// Sends a ChangeValue for the named value up to the parents and also hands the same
		/// message down to all children.
		/// </summary>
		public void SendChangeMessage(string name)
		{
			ChangeMessage m = new ChangeMessage(this, TypeMessage.ChangeValue, name);
			SendMessage(m);
			ChangeMessageInformContainerItems(m);
		}

		/// <summary>
		/// Walks the whole subtree depth first; the base version only recurses, so an override
		/// decides what an element does with a parent's change.
		/// </summary>
		public virtual void ChangeMessageInformContainerItems(ChangeMessage message)
		{
			if (container != null)
			{
				foreach (Element c in container)
					c.ChangeMessageInformContainerItems(message);
			}
		}

		#region virtuelle Methoden

		public virtual void Destructor()
		{
		}

		public virtual void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			// deep counts down by one per level. Own names are added only while 0 < deep <=
			// deepMax and onlyDefault is false, and children are visited only while deep > 1. With
			// deep 2 and deepMax 2, this element and its direct children add names but
			// grandchildren do not.
			if ((deep <= deepMax) && (deep > 0) && (onlyDefault == false))
			{
				list.AddItem("elementId");
				list.AddItem("name");
				list.AddItem("xmlName");
				list.AddItem("toString");
			}

			if ((deep > 1) && (container != null))
			{
				foreach (Element mo in container)
				{
					mo.FillDataItemDiscriptorList(list, onlyDefault, deep - 1, deepMax);
				}
			}
		}

		public virtual StringObject GetDataItemStringObject(string s)
		{
			DataItemDiscriptor dataItemDiscriptor = new DataItemDiscriptor(s);
			return GetDataItemStringObject(dataItemDiscriptor);
		}

		public virtual StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
		{
			StringObject find = null;

			if (discriptor == null)
			{
				return null;
			}

			// This element answers the four generic names itself before any child is asked.
			switch (discriptor.Name)
			{
				case "elementId":
					return new StringObject(elementId.ToString());
				case "name":
					return new StringObject(Name);
				case "xmlName":
					return new StringObject(xmlName);
				case "toString":
					return new StringObject(ToString());
			}

			// Otherwise children are asked depth first in list order and the first non-null answer
			// wins; null means no element in the subtree knows the name.
			if (container != null)
			{
				foreach (Element mo in container)
				{
					find = mo.GetDataItemStringObject(discriptor);
					if (find != null)
					{
						break;
					}
				}
			}
			return find;
		}

		public int Add(Element item)
		{
			return Add(item, TypeMessageFilter.All);
		}

		/* virtual um eine Methode sicher in einer abgeleiteten Klasse zu ueberschreiben
		 */
		public virtual int Add(Element item, TypeMessageFilter messageFilter)
		{
			// A null item is refused with -1 and no message is sent.
			if (item == null)
				return -1;
			if (container == null)
				container = new List<Element>();

			// An item already in the list is not added twice; its existing index is returned and
			// no message is sent.
			int index = container.IndexOf(item);
			if (index < 0)
			{
				// item nicht in der Liste, also einfuegen
				container.Add(item);

				// Registers this element as a parent of item, so item's own messages are forwarded
				// here according to messageFilter.
				item.AddToContainer(this, messageFilter);
				// item in Liste hinzugefuegt und an der Stelle zurueckliefern
				index = container.Count - 1;

				// The AddElement message names the child but is raised by this element, so it
				// travels to this element's parents and listeners.
				ChangeMessage m = new ChangeMessage(item, TypeMessage.AddElement);
				SendMessage(m);
				if (generateToStringMessageWithCountChange == true)
				{
					m = new ChangeMessage(this, TypeMessage.ChangeValue, "toString");
					SendMessage(m);
				}
			}
			return index;
		}

		public int AddAt(int pos, Element item)
		{
			bool isNew = (container == null) || (container.Contains(item) == false);
			int index = Add(item, TypeMessageFilter.All);
			if (isNew && (index >= 0) && (pos >= 0) && (pos < index) && (container[index] == item))
			{
				container.RemoveAt(index);
				container.Insert(pos, item);
				index = pos;
			}
			return index;
		}


		public UserItem GetUserItemByUser(Element item)
		{
			// Needs user to be non-null; AddToContainer and DeleteFromContainer create or check it
			// before calling.
			foreach (UserItem ui in user)
			{
				if (ui.user == item)
				{
					return ui;
				}
			}
			return null;
		}

		public void AddToContainer(Element item, TypeMessageFilter messageFilter)
		{
			if (user == null)
				user = new List<UserItem>();
			// A parent that is already registered keeps its first filter; adding it again with
			// another filter changes nothing.
			if (GetUserItemByUser(item) == null)
				user.Add(new UserItem(item, messageFilter));
		}

		public virtual int Delete(Element item)
		{
			if (container == null)
				return -1;
			int pos = container.IndexOf(item);
			if (pos != -1)
			{
				// The child is unlinked from this parent before it leaves the list, so a child
				// left without parents clears its own subtree first.
				item.DeleteFromContainer(this);
				container.Remove(item);
			}
			// RemoveElement is sent even when item was not in the list, in which case -1 is
			// returned.
			SendMessage(new ChangeMessage(item, TypeMessage.RemoveElement));
			if (generateToStringMessageWithCountChange == true)
			{
				SendMessage(new ChangeMessage(this, TypeMessage.ChangeValue, "toString"));
			}
			Destructor();
			return pos;
		}

		/// <summary>
		/// Same steps as Delete, but flagSendMessage false suppresses both the RemoveElement and
		/// the toString message; ClearContainer uses that form when clearWithoutMessage is set.
		/// </summary>
		public virtual int Delete(Element item, bool flagSendMessage)
		{
			if (container == null)
				return -1;
			int pos = container.IndexOf(item);
			if (pos != -1)
			{
				item.DeleteFromContainer(this);
				container.Remove(item);
			}
			if (flagSendMessage == true)
			{
				SendMessage(new ChangeMessage(item, TypeMessage.RemoveElement));
				if (generateToStringMessageWithCountChange == true)
				{
					SendMessage(new ChangeMessage(this, TypeMessage.ChangeValue, "toString"));
				}
			}
			Destructor();
			return pos;
		}

		/// <summary>
		/// Same as Delete but never sends the toString change, so ClearContainer can send a single
		/// toString after the whole list instead of one per child.
		/// </summary>
		public int DeleteSendNotChangeToString(Element item)
		{
			if (container == null)
				return -1;
			int pos = container.IndexOf(item);
			if (pos != -1)
			{
				item.DeleteFromContainer(this);
				container.Remove(item);
			}
			SendMessage(new ChangeMessage(item, TypeMessage.RemoveElement));
			Destructor();
			return pos;
		}

		public void DeleteFromContainer(Element item)
		{
			if (user == null)
				return;
			UserItem userItem = GetUserItemByUser(item);
			if (item != null)
				user.Remove(userItem);
			// Once no parent holds this element, it tears itself down: its children are removed,
			// RemoveElement is raised for itself and Destructor runs. The children get the same
			// call, so this can cascade through a whole subtree.
			if (user.Count == 0)
			{
				ClearContainer();
				SendMessage(new ChangeMessage(this, TypeMessage.RemoveElement));
				Destructor();
			}
		}

		public virtual void ClearContainer()
		{
			if ((container == null) || (container.Count == 0))
			{
				return;
			}
			SendMessage(new ChangeMessage(this, TypeMessage.ClearContainer));

			// Walks from the end, so removing index i never shifts an index still to be visited;
			// with three children it deletes 2, then 1, then 0.
			for (int i = container.Count - 1; i >= 0; i--)
			{
				try
				{
					Element child = container[i];

					if (clearWithoutMessage == true)
					{
						Delete(child, false);
					}
					else
					{
						DeleteSendNotChangeToString(child);
					}
				}
				catch
				{
					// On an exception, clearing stops, the remaining children stay in the list and
					// no toString message is sent.
					return;
				}
			}
			if(generateToStringMessageWithCountChange == true)
			{
				SendMessage(new ChangeMessage(this, TypeMessage.ChangeValue, "toString"));
			}
		}


		public int Count
		{
			get
			{
				if (container != null)
				{
					return container.Count;
				}
				else
				{
					return 0;
				}
			}
		}

		public int GetIndexOfElement(Element element)
		{
			if (container != null)
				return container.IndexOf(element);
			else
				return -1;
		}

		public Element GetElement(int index)
		{
			if ((container != null) && index < container.Count)
			{
				return container[index];
			}
			else
			{
				return null;
			}
		}


		public Element GetElementByXmlName(string searchXmlName)
		{
			if (container == null )
			{
				return null;
			}
			foreach(Element e in container)
			{
				// Matches XmlName ignoring case and returns the first child found.
				if(String.Compare(searchXmlName, e.xmlName, true) == 0)
				{
					return e;
				}
			}
			return null;
		}
		/// <summary>
		/// Resumable search: searchIndex is where to start, and on a hit it is set just past the
		/// match. With children A, B, a and search name A from 0, the first call returns index 0
		/// and sets 1, the next returns index 2 and sets 3, and a third returns null because 3 is
		/// out of range.
		/// </summary>
		public Element GetElementByXmlName(string searchXmlName, ref int searchIndex)
		{
			if (container == null )
			{
				return null;
			}
			if (searchIndex < 0 || searchIndex >= container.Count)
			{
				return null;
			}

			for (int i = searchIndex; i < container.Count; i++)
			{
				if (String.Compare(searchXmlName, container[i].XmlName, true) == 0)
				{
					searchIndex = i + 1;
					return container[i];
				}
			}
			// On a miss, searchIndex is set to Count, so a further call returns null at once.
			searchIndex = container.Count;
			return null;
		}


		/* Prüfung, ob das Element dieses selbst oder ein direkt enthaltenes Element ist
		 */

		public bool IsThisOrChild(Element element)
		{
			// Only direct children count, not deeper descendants.
			if (element == this)
			{
				return true;
			}
			if (container == null)
			{
				return false;
			}
			return container.Contains(element);
		}

		#region Handle-Methoden
		public int UserCount
		{
			get
			{
				if (user != null)
				{
					return user.Count;
				}
				else
				{
					return 0;
				}
			}
		}

		public Element UserGetElement(int index)
		{
			if ((user != null) && index < user.Count)
			{
				return user[index].user;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Searches the parents, not the children, by XmlName ignoring case; returns null when
		/// there are no parents or none match.
		/// </summary>
		public Element UserGetElementByXmlName(string searchXmlName)
		{
			if (user != null )
			{
				foreach(UserItem ui in user)
				{
					if(String.Compare(searchXmlName, ui.user.xmlName, true) == 0)
					{
						return ui.user;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Same search as UserGetElementByXmlName, but user must be non-null.
		/// </summary>
		public Element GetUserByXmlName(string searchXmlName)
		{
			foreach (UserItem ui in user)
			{
				if (String.Compare(searchXmlName, ui.user.xmlName, true) == 0)
				{
					return ui.user;
				}
			}
			return null;
		}

		public virtual Control GetUserControl()
		{
			return null;
		}

		#endregion //Handle-Methoden
		#endregion //virtuelle Methoden

		/// <summary>
		/// Writes an element named by xmlName with the children nested inside it. The returned
		/// count is the sum of what the children report; the base class adds nothing for itself.
		/// </summary>
		public virtual int WriteXml(XmlWriter writer)
		{
			int countChildWrittenToXml = 0;

			//Hier ist die Wrapper-Klasse XmlWriter aktiv
			writer.Xml.WriteStartElement(xmlName);

			if (container != null)
			{
				if(container.Count !=0)
				{
					foreach (Element element in container)
					{
						if (element != null)
						{
							countChildWrittenToXml += element.WriteXml(writer);
						}
					}
				}
			}
			
			writer.Xml.WriteEndElement();

			return countChildWrittenToXml;
		}

		/*
		 * Die Methode ermöglicht das Lesen der XML-Dateien, die mittels WriteXml(..) erzeugt wurden.
		 * false --> Fehler sofort aufgetreten, keine Folgeaktionen möglich (XmlFile-Stream wird im Aufruf geschlossen)
		 * true --> kein Fehler beim Aufruf oder Häufung von Parserfehlern mit Rückgabe false (im Aufruf gesondert behandeln)
		 */
		public virtual bool ReadXml(XmlReader reader)
		{
			// The base element reads nothing and reports an immediate failure.
			return false;
		}

		public virtual void GetDaliItem(DaliItem daliItem)
		{
		}

		#region DaliMessage-Methoden

		public virtual TypeQueryDataItemResult QueryDataItem(string s, DaliSequenceResultEventHandler result)
		{
			return TypeQueryDataItemResult.Ok;
		}

		public virtual TypeQueryDataItemResult ScanStep(ScanManager_Base scanManager)
		{
			return TypeQueryDataItemResult.Ok;
		}

		public virtual bool SetScanStepResult(ScanManager_Base scanManager, DaliSequence sequence)
		{
			return false;
		}

		public virtual DataItemDiscriptorList GetSendDiscriptorList(DataItemDiscriptorList list, bool flagReset)
		{
			return null;
		}

		public virtual bool AddSendSequence(DaliSequenceContainer daliSequenceContainer)
		{
			return false;
		}
		#endregion

		//!< Messages
		public ChangeMessageListener changeMessageListener = new ChangeMessageListener();
		protected string name = "Element";
		protected string xmlName = "Element";			//!< Befehlsname in <>
		protected int elementId = CommonFunction.GenerateId();									//!< Jedes Element bekommt eine eigene Identifikationsnummer, über die Einstellungen gespeichert werden können
	}

	/// <summary>
	/// Element whose values live in dataItems; derived classes add their ValidBase values there in
	/// the constructor, and that order is the XML order.
	/// </summary>
	public class ElementDataItems : Element
	{
		protected List<ValidBase> dataItems = new List<ValidBase>();

		public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
		{
			StringObject find;

			foreach (ValidBase vb in dataItems)
			{
				// Data items are matched with string.CompareTo, which is case-sensitive, unlike
				// the XmlName lookups; if no item matches, the generic names and the children are
				// tried.
				if (vb.Name.CompareTo(discriptor.Name) == 0)
				{
					find = vb.ToStringObject(discriptor);
					return find;
				}
			}
			return base.GetDataItemStringObject(discriptor);
		}

		public override int WriteXml(XmlWriter writer)
		{
			int countChildWrittenToXml = 0;

			//Hier ist die Wrapper-Klasse XmlWriter aktiv
			writer.Xml.WriteStartElement(xmlName);

			// Unlike Element.WriteXml, the container children are not written. The count is what
			// WriteUserXml reports plus one for each data item whose WriteXml returns true.
			countChildWrittenToXml = WriteUserXml(writer);

			foreach (ValidBase dataItem in dataItems)
			{
				if (dataItem.WriteXml(writer) == true)
				{
					countChildWrittenToXml++;
				}
			}

			writer.Xml.WriteEndElement();
			return countChildWrittenToXml;
		}

		public virtual int WriteUserXml(XmlWriter writer)
		{
			return 0;
		}

		/*
		 * Die Methode ermöglicht das Lesen der XML-Dateien, die mittels WriteXml(..) erzeugt wurden.
		 * false --> Fehler sofort aufgetreten, keine Folgeaktionen möglich (XmlFile-Stream wird im Aufruf geschlossen)
		 * true --> kein Fehler beim Aufruf oder Häufung von Parserfehlern mit Rückgabe false (im Aufruf gesondert behandeln)
		 */
		public override bool ReadXml(XmlReader reader)
		{
			// Each data item reads from the same reader in the list order WriteXml used; the
			// result is always true.
			foreach (ValidBase dataItem in dataItems)
			{
				dataItem.ReadXml(reader);
			}
			return true;
		}
	}
}
