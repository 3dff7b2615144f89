/*
 * Shows the elements of a container element as rows of a details ListView, with one column per
 * descriptor in dataItemList after a leading index column. SetContainer subscribes the listener's
 * handler to the container's change messages, and those messages lead into
 * DoChangeMessageEventHandler, which adds, removes, refreshes or rebuilds rows. Each public
 * drawing method checks InvokeRequired and runs its Dlg counterpart on the UI thread through
 * Invoke, dropping any exception that Invoke raises. Selection changes go both to
 * OnSelectionChange subscribers and, as change messages, to listeners registered on
 * changeMessageListener. A context menu clears the container or exports the rows as CSV, and
 * clicking a header sorts the rows by that column's text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Common.Controls {
	/// <summary>
	/// Dieser Baustein wird als Basis für alle weiteren Listenbox-Bausteine verwendet.
	/// </summary>
	public class BaseListControl : UserControl {
		/// <summary>
		/// Liste mit den Elementen, welches in der Liste angezeigt werden.
		/// </summary>
		public DataItemDiscriptorList dataItemList = new DataItemDiscriptorList();
		/// <summary>
		/// Ein Container für die Meldungen welche anzeigt werden sollen.
		/// </summary>
		private Element container;
		/// <summary>
		/// Eine Referenz auf eine Funktion,  welche
		/// true zurückgibt wenn das angezeigtes Element in der Liste angezeigt werden soll.
		/// </summary>
		private FilterAction filter;
		/// <summary>
		/// Receives container changes and passes the events to object <c>messageListener</c> and maybe others.
		/// </summary>
		public ChangeMessageEventHandler on_ChangeMessage;

		/// <summary>
		/// Wird dieser String gesetzt, so zeigt nur Object mit diesem XmlName in der Liste an.
		/// </summary>
		protected List<String> userXmlNames;
		/// <summary>
		/// Der <c>MessageListener</c> dient zum listenen von Änderungen des Object <c>container</c>.
		/// </summary>
		public MessageListener messageListener;
		/// <summary>
		/// Im ContainerMessage empfangen Listeners kann man sich einmelden.
		/// </summary>
		public ChangeMessageListener changeMessageListener = new ChangeMessageListener();
		/// <summary>
		/// Gibt an ob der Index in der Liste angezeigt werden soll.
		/// </summary>
		private bool indexVisible;
		/// <summary>
		/// Gibt die erste Spalte der Anzeige an, in der man Ziffern sieht.
		/// </summary>
		public bool IndexVisible {
			get {
				return indexVisible;
			}
			set {
				// Only stored here; the columns change the next time DlgUpdateColumnsHeader runs,
				// through DataItemList or through CheckHeader on an empty header.
				indexVisible = value;
			}
		}

		/// <summary>
		/// Gibt die Anzeigeliste an.
		/// </summary>
		/// <value>
		/// Die Liste wird gesetzt sobald sie einen oder mehrere <see cref="DataItemDiscriptor"/> enthält.
		/// </value>
		public DataItemDiscriptorList DataItemList {
			get {
				return dataItemList;
			}
			set {
				// A null or empty list is ignored and the current columns stay. Otherwise the
				// columns are rebuilt before the rows, because DlgUpdateListeItem fills one
				// sub-item per descriptor.
				if (value != null && value.Count != 0) {
					dataItemList = value;
					UpdateColumnsHeader();
					UpdateList();
				}
			}
		}
		/// <summary>
		/// Gibt das ausgewählte <see cref="Element"/> zurück.
		/// </summary>
		public Element SelectElement {
			get {
				// MultiSelect is off, so at most one index is selected; the row's Tag holds the
				// Element that DlgAddListItem stored there.
				if (listView.Items.Count != 0 && listView.SelectedIndices.Count != 0) {
						int index = listView.SelectedIndices[0];
						return (Element)listView.Items[index].Tag;
				}
				return null;
			}
			set {
				for (int n = 0; n < listView.Items.Count; n++) {
					Element element = listView.Items[n].Tag as Element;
					// Elements are compared by reference, so an equal but distinct object is not
					// found; when no row matches, the old selection stays unchanged.
					if ((object)element == (object)value) {
						listView.Items[n].Selected = true;
						return;
					}
				}
			}
		}
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		/// 
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Die ListView wird für die Listenanzeige verwendet.
		/// </summary>
		private ListViewControl listView;
		/// <summary>
		/// Das ContextMenue.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		/// <summary>
		/// Das ContextMenuItem mit der Beschriftung 'Clear'.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuItem_Clear;
		/// <summary>
		/// Das ContextMenuItem mit der Beschriftung 'Column'.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuItem_Column;
		/// <summary>
		/// Das ContextMenuItem mit der Beschriftung 'Export'.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuItem_Export;

		public BaseListControl() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// SetContainer subscribes messageListener.ChangeMessageEventHandler to the container,
			// not DoChangeMessageEventHandler itself.
			messageListener = new MessageListener(this, new ChangeMessageEventHandler(DoChangeMessageEventHandler), false);
		}

		/// <summary>
		/// Sets de kontainer welcher die Elemente enthält.
		/// </summary>
		/// <param name="container">
		/// Der Kotainer welcher die Elemente enthält.
		/// </param>
		public void SetContainer(Element container) {
			// The previous container is unsubscribed first, so the control gets messages from only
			// one container; this also runs when the new container is null.
			if (this.container != null) {
				this.container.changeMessageListener.OnChangeMessage -= on_ChangeMessage;
			}
			if (container != null) {
				this.container = container;
				// The delegate is created once, so the same instance is added and removed again on
				// each container switch.
				if (on_ChangeMessage == null)
					on_ChangeMessage = new ChangeMessageEventHandler(messageListener.ChangeMessageEventHandler);
				this.container.changeMessageListener.OnChangeMessage += on_ChangeMessage;
				// CheckHeader builds columns only while none exist, so the control keeps the
				// columns it built for the first container.
				CheckHeader();
				UpdateList();
				if (container.IsClearable) {
					menuItem_Clear.Visible = true;
				}
				else {
					menuItem_Clear.Visible = false;
				}
			}
			else {
				// With no container the rows are removed, but the columns and the descriptor list
				// stay.
				this.container = null;
				Clear();
			}
		}


		/// <summary>
		/// The explicit add/remove accessors wrap a private event, which lets
		/// listView_SelectedIndexChanged test it for null and raise it directly.
		/// </summary>
		private event SelectionChangeEventHandler m_OnSelectionChange;
		public event SelectionChangeEventHandler OnSelectionChange {
			add {
				m_OnSelectionChange += value;
			}
			remove {
				m_OnSelectionChange -= value;
			}
		}

		/// <summary>
		/// Each name is kept once, compared case-insensitively. While the list exists,
		/// DoChangeMessageEventHandler skips AddElement messages for elements with other XmlName
		/// values; UpdateList does not apply the list.
		/// </summary>
		public void AddShownXmlName(String xmlName) {
			if (userXmlNames == null)
				userXmlNames = new List<String>();
			if (!StringInXmlNamesList(xmlName))
				userXmlNames.Add(xmlName);
		}

		/// <summary>
		/// userXmlNames must not be null; AddShownXmlName creates it first, and
		/// DoChangeMessageEventHandler checks for null before calling this.
		/// </summary>
		private bool StringInXmlNamesList(String xmlName) {
			foreach (String s in userXmlNames) {
				if (String.Compare(s, xmlName, true) == 0)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Löscht die zu zeigende XmlNames
		/// </summary>
		public void ClearShownXmlName() {
			// The list is set back to null, not only emptied, because an empty but non-null list
			// would reject every added element.
			if (userXmlNames != null) {
				userXmlNames.Clear();
				userXmlNames = null;
			}
		}

		public void SetFilter(FilterAction filter) {
			// Delegates are compared by equality, so passing the same filter again does not
			// rebuild the rows.
			if (this.filter != filter) {
				this.filter = filter;
				UpdateList();
			}
		}

		public void RemoveFilter() {
			if (filter != null) {
				filter = null;
				UpdateList();
			}
		}

		/// <summary> 
		/// Der Delegate für die Methode DlgClear.
		/// </summary>
		private delegate void TypeDlgClear();
		/// <summary>
		/// Pseudo Zeichner
		/// </summary>
		public void Clear() {
			// When called from another thread, the clear runs synchronously on the UI thread; if
			// Invoke throws, the exception is dropped and the rows stay.
			if (listView.InvokeRequired) {
				try {
					TypeDlgClear act = new TypeDlgClear(DlgClear);
					Invoke(act, null);
				}
				catch {
				}
			} else {
				DlgClear();
			}
		}
		/// <summary>
		/// Zeichner
		/// </summary>
		private void DlgClear() {
			listView.Items.Clear();
		}

		/// <summary> 
		/// Der Delegate für die Methode DlgUpdateColumnsHeader.
		/// </summary>
		private delegate void TypeDlgUpdateColumnsHeader();
		/// <summary>
		/// Pseudo Zeichner
		/// </summary>
		public void UpdateColumnsHeader() {
			if (listView.InvokeRequired) {
				try {
					TypeDlgUpdateColumnsHeader act = new TypeDlgUpdateColumnsHeader(DlgUpdateColumnsHeader);
					Invoke(act, null);
				}
				catch {
				}
			} else {
				DlgUpdateColumnsHeader();
			}
		}
		/// <summary>
		/// Zeichner
		/// </summary>
		private void DlgUpdateColumnsHeader() {
			// Column 0 always exists, either as a 50-pixel "Nr" column or as a zero-width blank
			// one, so descriptor i always sits in column i + 1. DlgUpdateListeItem relies on this.
			listView.Columns.Clear();
			if (indexVisible) {
				listView.Columns.Add("Nr", 50, HorizontalAlignment.Left);
			} else {
				listView.Columns.Add("", 0, HorizontalAlignment.Left);
			}
			foreach (DataItemDiscriptor data in dataItemList.list) {
				listView.Columns.Add(data.Text, data.Width, HorizontalAlignment.Left);
			}
		}

		private void CheckHeader() {
			// This acts only while the view has no columns. If the descriptor list is still empty,
			// the container fills it first; columns are built only if that gives at least one
			// descriptor, otherwise a later call tries again.
			if (listView.Columns.Count == 0 && container != null) {
				if (dataItemList.list.Count == 0) {
					container.FillDataItemDiscriptorList(dataItemList, true, 2, 1);
				}
				if (dataItemList.list.Count != 0) {
					UpdateColumnsHeader();
				}
			}
		}

		/// <summary> 
		/// Der Delegate für die Methode DlgUpdateList.
		/// </summary>
		private delegate void TypeDlgUpdateList();
		/// <summary>
		/// Pseudo Zeichner
		/// </summary>
		public void UpdateList() {
			if (listView.InvokeRequired) {
				try {
					TypeDlgUpdateList act = new TypeDlgUpdateList(DlgUpdateList);
					Invoke(act, null);
				}
				catch {
				}
			} else {
				DlgUpdateList();
			}
		}
		/// <summary>
		/// Zeichner
		/// </summary>
		private void DlgUpdateList() {
			// idx keeps the first selected row, so the selection can be restored by position after
			// the rebuild; it starts at 0.
			int idx = 0;

			// container.container is the inner collection indexed below; if either it or the
			// container is missing, the view is only emptied.
			if (container == null || container.container == null) {
				if (listView.Items.Count > 0) {
					listView.Items.Clear();
				}
				return;
			}

			if (listView.SelectedIndices.Count != 0) {
				idx = listView.SelectedIndices[0];
			}

			listView.Items.Clear();
			if (container.container == null) return;
			// shouldGoEnd comes from ListViewControl.IsEndShown; when it is true, the refilled
			// view is scrolled to its last row.
			bool shouldGoEnd = listView.IsEndShown();			
			// BeginUpdate and EndUpdate hold back redrawing while all rows are added.
			listView.BeginUpdate();
			for (int n = 0; n < container.container.Count; n++) {
				Element elem = container.container[n];
				// AddListItem checks the filter again. Rows keep container order, and each index
				// text is the row count at the time it is added, so filtered rows are numbered 0,
				// 1, 2 without gaps.
				if (filter == null || filter(elem)) {
					AddListItem(elem, false);
				}
			}
			listView.EndUpdate();
			if (listView.Items.Count != 0) {
				if (shouldGoEnd) {
					listView.EnsureVisible(listView.Items.Count - 1);
					listView.Invalidate();
				}
			}
			// Example: row 5 was selected and the rebuild yields 3 rows, so row 2, the last one,
			// is selected; with 0 rows nothing is selected.
			if (listView.Items.Count > idx) {
				listView.Items[idx].Selected = true;
			} else if (listView.Items.Count > 0) {
				listView.Items[listView.Items.Count - 1].Selected = true;
			}
		}

		/// <summary> 
		/// Der Delegate für die Methode DlgAddListItem.
		/// </summary>
		private delegate void TypeDlgAddListItem(Element item, bool goToEnd);
		/// <summary>
		/// Pseudo Zeichner
		/// </summary>
		/// <param name="item">
		/// Das <see cref="Element"/> welches an die Liste angehängt werden soll.
		/// </param>
		/// <param name="goToEnd">
		/// Blättert an das Ende der Liste wenn auf true gesetzt ist.
		/// </param>
		public void AddListItem(Element item, bool goToEnd) {
			// Rejected elements return before any marshalling, so the filter runs on the calling
			// thread.
			if (filter != null && !filter(item)) {
				return;
			}

			if (listView.InvokeRequired) {
				try {
					TypeDlgAddListItem act = new TypeDlgAddListItem(DlgAddListItem);
					Invoke(act, new object[] { item, goToEnd });
				}
				catch {
				}
			}
			else {
				DlgAddListItem(item, goToEnd);
			}
		}
		/// <summary>
		/// Zeichner
		/// </summary>
		public void DlgAddListItem(Element item, bool goToEnd) {
			// The first column shows the position the row gets, for example "3" when three rows
			// already exist; it is not renumbered after removals or sorting.
			ListViewItem listViewItem = new ListViewItem(listView.Items.Count.ToString());

			// Turning off the item style lets each sub-item keep the fore color that
			// DlgUpdateListeItem gives it.
			listViewItem.UseItemStyleForSubItems=false;
			listViewItem.Tag = item;
			listViewItem.ForeColor = Color.Black;

			UpdateListeItem(listViewItem, item);

			// The view follows the new row only when goToEnd is set and the end of the list was in
			// view before the row was added.
			bool visible = listView.IsEndShown();
			listView.Items.Add(listViewItem);
			if (goToEnd && listView.Items.Count != 0) {
				if (visible) {
					listView.EnsureVisible(listView.Items.Count - 1);
					listView.Invalidate();
				}
			}
			// The first row added to an empty view is selected, which raises SelectedIndexChanged.
			if (listView.Items.Count == 1)
				listView.Items[0].Selected = true;
		}

		/// <summary> 
		/// Der Delegate für die Methode DlgUpdateListeItem.
		/// </summary>
		private delegate void TypeDlgUpdateListeItem(ListViewItem listViewItem, Element item);
		/// <summary>
		/// Pseudo Zeichner
		/// </summary>
		/// <param name="listViewItem">
		/// Das zu aktualisierendes<see cref="ListViewItem"/>.
		/// </param>
		/// <param name="item">
		/// Das <see cref="Element"/> welches dargestellt wird.
		/// </param>
		public void UpdateListeItem(ListViewItem listViewItem, Element item) {
			if (listView.InvokeRequired) {
				try {
					TypeDlgUpdateListeItem act = new TypeDlgUpdateListeItem(DlgUpdateListeItem);
					Invoke(act, new object[] { listViewItem, item });
				}
				catch {
				}
			}
			else {
				DlgUpdateListeItem(listViewItem, item);
			}
		}
		/// <summary>
		/// Zeichner
		/// </summary>
		public void DlgUpdateListeItem(ListViewItem listViewItem, Element item) {
			// The item is padded to one sub-item per descriptor plus column 0, so 4 descriptors
			// need 5 sub-items. New sub-items start empty and red, and stay that way for
			// descriptors where the element returns no string object.
			if (listViewItem.SubItems.Count < dataItemList.list.Count + 1) {
				for (int i = listViewItem.SubItems.Count; i <= dataItemList.list.Count; i++) {
					listViewItem.SubItems.Add("", Color.Red, listViewItem.BackColor, listViewItem.Font);
				}
			}
			for (int i = 0; i < dataItemList.list.Count; i++) {
				DataItemDiscriptor data = dataItemList.list[i];
				StringObject stringObject = item.GetDataItemStringObject(data);
				if (stringObject != null) {
					// Empty text is shown as "."; for language-sensitive descriptors the text is
					// used as a key for Resource.GetString.
					if (stringObject.text == null || stringObject.text == "")
						listViewItem.SubItems[i + 1].Text = ".";
					else if (data.ContentLanguageSensitive)
						listViewItem.SubItems[i + 1].Text = Resource.GetString(stringObject.text);
					else
						listViewItem.SubItems[i + 1].Text = stringObject.text;
					// Invalid and Color_2 both map to red, and Valid and Color_4 both map to
					// green; a status that is not listed keeps the sub-item's previous color.
					switch (stringObject.status) {
						case TypeStringObjcetState.Nothing:
							listViewItem.SubItems[i + 1].ForeColor = Color.Black;
							break;
						case TypeStringObjcetState.Invalid:
							listViewItem.SubItems[i + 1].ForeColor = Color.Red;
							break;
						case TypeStringObjcetState.Valid:
							listViewItem.SubItems[i+1].ForeColor = Color.Green;
							break;
						case TypeStringObjcetState.Color_1:
							listViewItem.SubItems[i + 1].ForeColor = Color.Blue;
							break;
						case TypeStringObjcetState.Color_2:
							listViewItem.SubItems[i + 1].ForeColor = Color.Red;
							break;
						case TypeStringObjcetState.Color_3:
							listViewItem.SubItems[i + 1].ForeColor = Color.Brown;
							break;
						case TypeStringObjcetState.Color_4:
							listViewItem.SubItems[i + 1].ForeColor = Color.Green;
							break;
						case TypeStringObjcetState.Color_5:
							listViewItem.SubItems[i + 1].ForeColor = Color.Magenta;
							break;
						case TypeStringObjcetState.Color_6:
							listViewItem.SubItems[i + 1].ForeColor = Color.Gray;
							break;
					}
				}
			}
		}

		private void listView_ColumnClick(object sender, ColumnClickEventArgs e) {
			// Assigning a new comparer makes the ListView sort at once by that column's text,
			// always ascending, so clicking the same column again gives the same order.
			listView.ListViewItemSorter = new ListViewItemComparerUtil(e.Column);
		}

		public void DoChangeMessageEventHandler(ChangeMessage message) {
			switch (message.type) {
				// A value change refreshes every row whose element is the changed element or
				// contains it. If listeners are registered and the selected row is affected, a
				// copy of the message is sent to them through ChangeMessageCenter.
				case TypeMessage.ChangeValue:
					if (message.element != null) {
						foreach (ListViewItem t in listView.Items) {
							Element elem = (Element)t.Tag;
							if (elem != null && elem.IsThisOrChild(message.element)) {
								UpdateListeItem(t, (Element)t.Tag);
							}
						}
						if (changeMessageListener.ExistListener()) {
							Element elem = GetSelectElement();
							if (elem != null && elem.IsThisOrChild(message.element)) {
								ChangeMessage newMsg = new ChangeMessage(message);
								newMsg.changeMessageListener=changeMessageListener;
								ChangeMessageCenter.SendChangeMessage(newMsg);
							}
						}
					}
					break;
				case TypeMessage.AddElement:
					// While a shown-name list exists, only elements with a listed XmlName are
					// added; the header is checked first in case this is the first element of a
					// new container.
					if (userXmlNames==null || StringInXmlNamesList(message.element.XmlName)) {
						CheckHeader();
						AddListItem(message.element, true);
					}
					break;
				case TypeMessage.RemoveElement:
					// Only the first row whose Tag is the removed element (by reference) is
					// removed. The break also stops the foreach from going on over a collection
					// that was just changed; exceptions inside the loop are dropped.
					foreach (ListViewItem t in listView.Items) {
						try {
							Element elem = (Element)t.Tag;
							if (elem == message.element) {
								listView.Items.Remove(t);
								break;
							}
						}
						catch {
						}
					}
					break;
				case TypeMessage.ClearContainer:
					// Only messages about this control's own container clear or rebuild the rows;
					// a clear empties the view directly, without UpdateList.
					if (message.element == container) {
						listView.Items.Clear();
					}
					break;
				case TypeMessage.ChangeOrder:
					if (message.element == container) {
						UpdateList();
					}
					break;
				// These message types arrive here but do not change the rows.
				case TypeMessage.InsertElement:
					break;
				case TypeMessage.ChangeSelectElement:		// Ausgewähltes Element hat sich geändert
					break;
				case TypeMessage.LanguageChange:		// Schriftsprache hat sich geändert
					break;
			}
		}

		private void listView_SelectedIndexChanged(object sender, EventArgs e) {
			Element item=null;
			// Wurden Objekte in der ListViewTabelle ausgewählt ?
			if (m_OnSelectionChange != null) {
				if (listView.Items.Count != 0 && listView.SelectedIndices.Count != 0) {
					int index = listView.SelectedIndices[0];
					item = (Element)listView.Items[index].Tag;
					m_OnSelectionChange(item);
				} else if (listView.Items.Count == 0) {
					m_OnSelectionChange(null);
				}
			}
			// Registered listeners get ChangeSelectElement with the selected element, or a
			// RemoveElement message with no element when the list has become empty.
			if (changeMessageListener.ExistListener()) {
				ChangeMessage message = null;
				if (listView.Items.Count != 0 && listView.SelectedIndices.Count != 0) {
					int index = listView.SelectedIndices[0];
					item = (Element)listView.Items[index].Tag;

					message = new ChangeMessage();
					message.type = TypeMessage.ChangeSelectElement;
					message.element = item;
				} else if (listView.Items.Count == 0) {
					message = new ChangeMessage();
					message.type = TypeMessage.RemoveElement;
				}

				if (message != null) {
					message.changeMessageListener=changeMessageListener;
					ChangeMessageCenter.SendChangeMessage(message);
				}
			}
		}

		/// <summary>
		/// Uses the same lookup as the SelectElement getter.
		/// </summary>
		private Element GetSelectElement() {
			if (listView.Items.Count != 0 && listView.SelectedIndices.Count != 0) {
				int index = listView.SelectedIndices[0];
				return (Element)listView.Items[index].Tag;
			}
			return null;
		}

		private void menuItem_Clear_Click(object sender, EventArgs e) {
			if (container != null) {
				// This only asks the container to clear itself; rows are removed here when a
				// ClearContainer message for this container reaches DoChangeMessageEventHandler.
				container.ClearContainer();
			}
		}

		private void menuItem_Export_Click(object sender, EventArgs e) {
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();
			saveFileDialog1.Filter = "Excel (*.csv)|*.csv";
			saveFileDialog1.FilterIndex = 1 ;
			if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
				System.IO.TextWriter tw = new System.IO.StreamWriter(saveFileDialog1.FileName);
				saveFileDialog1.Dispose();
				// Every column header is written, including the first index or blank column, each
				// followed by ";". Then each row's sub-items are written the same way, one line
				// per row, without quoting.
				foreach (ColumnHeader header in listView.Columns) {
					tw.Write(header.Text + ";");
				}
				tw.WriteLine();
				{
					foreach (ListViewItem item in listView.Items) {
						foreach (ListViewItem.ListViewSubItem subItem in item.SubItems) {
							tw.Write(subItem.Text + ";");
						}
						tw.WriteLine();
					}
					tw.Close();
				}
			}
		}

		/// <summary>
		/// Löscht die ausgewählte Zeile aus der Tabelle,   stellt vorher die Sicherheitsabfrage :'Wollen Sie wirklich Löschen(Ja/Nein) ?'
		/// </summary>
		public bool DeleteSelectItem() {
			// The selected element is deleted through the container. If the returned index is
			// below the container's Count, the element now at that index is selected when it is
			// shown; the result is true whenever the index is not -1.
			if (container != null) {
				Element elem = SelectElement;
				if (elem != null) {
					int ret = container.Delete(elem);
					if (ret != -1 && ret < container.Count) {
						SelectElement = container.container[ret];
					}
					if (ret != -1)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Räumt Arbeitspeicher auf. 
		/// </summary>
		/// <param name="disposing">
		/// true Wenn alle vom Object verwalteten Ressourcen explizit freigegeben werden sollen.
		/// false Wenn nur von nicht verwalteten Ressourcen freigegeben werden soll.
		/// </param>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItem_Clear = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem_Column = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem_Export = new System.Windows.Forms.ToolStripMenuItem();
			this.listView = new Common.ListViewControl();
			this.contextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Clear,
            this.menuItem_Column,
            this.menuItem_Export});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Size = new System.Drawing.Size(121, 70);
			// 
			// menuItem_Clear
			// 
			this.menuItem_Clear.Name = "menuItem_Clear";
			this.menuItem_Clear.Size = new System.Drawing.Size(120, 22);
			this.menuItem_Clear.Text = "&Clear";
			this.menuItem_Clear.Click += new System.EventHandler(this.menuItem_Clear_Click);
			// 
			// menuItem_Column
			// 
			this.menuItem_Column.Name = "menuItem_Column";
			this.menuItem_Column.Size = new System.Drawing.Size(120, 22);
			this.menuItem_Column.Text = "&Column";
			// 
			// menuItem_Export
			// 
			this.menuItem_Export.Name = "menuItem_Export";
			this.menuItem_Export.Size = new System.Drawing.Size(120, 22);
			this.menuItem_Export.Text = "&Export";
			this.menuItem_Export.Click += new System.EventHandler(this.menuItem_Export_Click);
			// 
			// listView
			// 
			this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.listView.ContextMenuStrip = this.contextMenu;
			this.listView.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listView.FullRowSelect = true;
			this.listView.HideSelection = false;
			this.listView.Location = new System.Drawing.Point(0, 0);
			this.listView.MultiSelect = false;
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(550, 410);
			this.listView.TabIndex = 1;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
			this.listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_ColumnClick);
			// 
			// BaseListControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.listView);
			this.Name = "BaseListControl";
			this.Size = new System.Drawing.Size(550, 413);
			this.contextMenu.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
	/// <summary>
	/// Compares two rows by one column's text with the culture-sensitive, case-sensitive
	/// String.Compare, so numbers sort as text: "10" comes before "9".
	/// </summary>
	internal class ListViewItemComparerUtil : System.Collections.IComparer {
		private int col;
		public ListViewItemComparerUtil() {
			col = 0;
		}
		public ListViewItemComparerUtil(int column) {
			col = column;
		}
		public int Compare(object x, object y) {
			return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
		}
	}
}
