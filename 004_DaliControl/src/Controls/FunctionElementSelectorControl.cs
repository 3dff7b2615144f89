/*
 * Shows the bound selection as three columns. Each selected item is placed in every column whose
 * match rule accepts it. The items then become a tree of layout elements that is measured,
 * arranged and painted onto an inner panel. Any change to the columns, the bound selection, the
 * project or the command markers discards the tree and rebuilds it through RecreateElements, so
 * flags set on elements last only until the next rebuild. Mouse handlers hit-test the current tree
 * to decide what is hovered, focused or dragged. Hovering fills the named selection
 * "FunctionSelectedElements", a click fills "FunctionConnectionElements", and a drag past the
 * system drag size starts a move drag carrying an IFunctionConnectable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using XmlLibraryMappingFunctions;
using DaliControl.Core.Functions;
using DaliControl.Core.Groups;
using DaliControl.Core.Project;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.VirtualDevices;
using DaliControl.Controls;
using DaliControl.Controls.FunctionElementSelector;
using DaliControl.Resources.Controls;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DaliControl.Core.CommandInfrastructure;
using System.Linq;
using FunctionElementSelectorControl_Base = DaliControl.Resources.Controls.FunctionElementSelectorControl;
using StructureTreeBaseControl_Base = DaliControl.Resources.Controls.StructureTreeBaseControl;

namespace DaliControl.Controls
	{
	public class FunctionElementSelectorControl : XtraUserControl, ISelectionBindable
		{
		private const int padding = 4;
		private const int itemHeight = 22;
		private const int headerHeight = 18;
		/// <summary>
		/// Enumeration order is the left-to-right display order, and every change event of this
		/// collection causes a full rebuild.
		/// </summary>
		private readonly FunctionElementSelectorColumns _columns = new FunctionElementSelectorColumns();
		#region ctors

		public FunctionElementSelectorControl()
			{
			this.InitializeComponent();

			// The handlers are attached before the columns below are added, so each Add already
			// runs RecreateElements and Refresh.
			this._columns.Added += this.columns_Added;
			this._columns.Cleared += this.columns_Cleared;
			this._columns.ItemSet += this.columns_ItemSet;
			this._columns.Removed += this.columns_Removed;
			this._columns.ItemChanged += this.columns_ItemChanged;

			// Each column decides membership through its PerformMatch handler.
			// GetColumnsAndSelectables asks every column about every item, so an item accepted by
			// two handlers is listed in both columns.
			var column = new FunctionElementSelectorColumn
				                  {
					                  Name = FunctionElementSelectorControl_Base.Groups_Header,
					                  NoItemText = FunctionElementSelectorControl_Base.NoItemsTextGroups
				                  };
			column.PerformMatch += groupsColumn_PerformMatch;
			this._columns.Add(column);
			column = new FunctionElementSelectorColumn
				                  {
					                  Name = FunctionElementSelectorControl_Base.Switches_Header,
					                  NoItemText = FunctionElementSelectorControl_Base.NoItemsTextSwitches
				                  };
			column.PerformMatch += switchesColumn_PerformMatch;
			this._columns.Add(column);
			column = new FunctionElementSelectorColumn
				                  {
					                  Name = FunctionElementSelectorControl_Base.Sensors_Header,
					                  NoItemText = FunctionElementSelectorControl_Base.NoItemsTextSensors
				                  };
			column.PerformMatch += sensorsColumn_PerformMatch;
			this._columns.Add(column);

			// A marker change from the command manager rebuilds the tree and repaints the control.
			CommandManager.Instance.MarkerSet += this.CommandManager_MarkerSet;

			Project.Instance.LoadedOrCleared += this.Project_LoadedOrCleared;

			// With no selection bound yet, every column shows its no-items placeholder.
			this.RecreateElements();
			}


		private void Project_LoadedOrCleared(object sender, EventArgs e)
			{
			// This handler does no Refresh of its own, but RecreateElements still refreshes the
			// inner panel.
			this.RecreateElements();
			}

		private void columns_Added(object sender, EventArgs e)
			{
			// The column set or its items changed, so the cached element tree no longer fits and
			// is rebuilt before the whole control is repainted.
			this.RecreateElements();
			this.Refresh();
			}

		private void columns_Cleared(object sender, EventArgs e)
			{
			this.RecreateElements();
			this.Refresh();
			}

		private void columns_ItemSet(object sender, EventArgs e)
			{
			this.RecreateElements();
			this.Refresh();
			}

		private void columns_Removed(object sender, EventArgs e)
			{
			this.RecreateElements();
			this.Refresh();
			}

		private void columns_ItemChanged(object sender, EventArgs e)
			{
			this.RecreateElements();
			this.Refresh();
			}

		/// <summary>
		/// Text of the header above the three columns.
		/// </summary>
		internal static string TotalHeaderText
			{
			get { return FunctionElementSelectorControl_Base.TotalHeader; }
			}

		private static void groupsColumn_PerformMatch(object sender, PerformMatchEventArgs e)
			{
			// Groups column: it accepts exactly the connectables that implement IGroup.
			e.Result = e.Connectable is IGroup;
			}

		private static void switchesColumn_PerformMatch(object sender, PerformMatchEventArgs e)
			{
			// Switches column: a light device qualifies only if AreStubConnectionsPossible is
			// true. Any other device qualifies if at least one direct sub-device is a light.
			// Example: a device whose own type is not Light, with one light sub-device among two,
			// matches.
			var dev = e.Connectable as IVirtualDevice;
			if (dev == null)
				{
				e.Result = false;
				return;
				}
			if (dev.VirtualDeviceTemplate.FunctionElementType == FunctionElementType.Light)
				{
				if (dev.AreStubConnectionsPossible())
					{
					e.Result = true;
					}
				else
					{
					e.Result = false;
					}
				}
			else
				{
				// Only direct SubDevices are examined; deeper levels are not searched.
				foreach (var subDev in dev.SubDevices)
					{
					if (subDev.VirtualDeviceTemplate.FunctionElementType == FunctionElementType.Light)
						{
						e.Result = true;
						return;
						}
					}
				e.Result = false;
				return;
				}
			}

		private static void sensorsColumn_PerformMatch(object sender, PerformMatchEventArgs e)
			{
			// Sensors column: it accepts virtual devices whose template type is Sensor and rejects
			// everything else.
			var dev = e.Connectable as IVirtualDevice;
			if (dev == null)
				{
				e.Result = false;
				return;
				}

			if (dev.VirtualDeviceTemplate.FunctionElementType != FunctionElementType.Sensor)
				{
				e.Result = false;
				return;
				}

			e.Result = true;
			}

		#endregion

		#region event 

		private void boundSelection_Changed(object sender, EventArgs e)
			{
			// The fields are reset directly, bypassing the property setters. The rebuild that
			// follows discards the old elements and creates new ones with nothing expanded.
			this._focusedSelectable = null;
			this._hoveredSelectable = null;
			this._hoveredVirtualDevice = null;

			this.RecreateElements();
			this.Refresh();
			}

		private void panelControl_Paint(object sender, PaintEventArgs e)
			{
			// Drawing is delegated to the element tree together with the invalidated clip
			// rectangle. Before the first rebuild there is no tree, so nothing is drawn.
			if (this.columnsElement != null)
				{
				this.columnsElement.Draw(e.ClipRectangle, e.Graphics);
				}
			}

		private void panelControl_MouseDown(object sender, MouseEventArgs e)
			{
			if (e.Button == MouseButtons.Left)
				{
				// The press point is kept for drag detection in MouseMove.
				this.mouseIsDown = true;
				this.startMouseLocation = e.Location;

				var hitTestInfo = this.CalcHitTestInfo(e.Location);

				// Background clears the focus and the channel. A whole item focuses that item. A
				// channel row focuses its parent item and sets the sub-device as the hovered
				// channel. Setting FocusedSelectable rebuilds the tree, which expands the newly
				// focused device.
				switch (hitTestInfo.HitTestType)
					{
					case FunctionElementSelectorHitTestType.Background:
						this.FocusedSelectable = null;
						this.HoveredDevice = null;
						break;

					case FunctionElementSelectorHitTestType.Selectable:
						this.FocusedSelectable = hitTestInfo.Selectable;
						this.HoveredDevice = null;
						// For a group the cast yields null, so CalcConnectionLines only clears the
						// previous lines.
						this.CalcConnectionLines(hitTestInfo.Selectable as IVirtualDevice);
						break;

					case FunctionElementSelectorHitTestType.SelectableChannel:
						this.FocusedSelectable = hitTestInfo.Selectable;
						this.HoveredDevice = hitTestInfo.Device;
						this.CalcConnectionLines(hitTestInfo.Device);
						break;
					}
				}
			}

		private void panelControl_MouseMove(object sender, MouseEventArgs e)
			{
			if (this.dragDropRunning)
				{
				return;
				}

			if (this.mouseIsDown)
				{
				// The offset from the press point is measured on each axis. Example: with a 4x4
				// drag size, a 5 px horizontal move starts the drag, while 3 px on both axes does
				// not.
				var dif = new Point(e.X - this.startMouseLocation.X, e.Y - this.startMouseLocation.Y);
				if (Math.Abs(dif.X) > SystemInformation.DragSize.Width
				    || Math.Abs(dif.Y) > SystemInformation.DragSize.Height)
					{
					// Without a focused item nothing is dragged, and mouseIsDown stays set until
					// MouseUp.
					if (this._focusedSelectable != null)
						{
						var dragDropData = new DataObject();
						// A hovered channel takes precedence over the focused item, so the
						// sub-device itself becomes the drag data. It must have a Parent and allow
						// stub connections.
						if (this._hoveredVirtualDevice != null)
							{
							if (this._hoveredVirtualDevice.Parent == null)
								{
								Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "DaliControl\\Controls\\FunctionElementSelectorControl.cs", 255, "FunctionElementSelectorControl", "internal error");
								throw new Exception("internal error");
								}
							if (!this._hoveredVirtualDevice.AreStubConnectionsPossible())
								{
								// Returning here leaves mouseIsDown set, so every further move
								// repeats these checks until the button is released.
								return;
								}
							dragDropData.SetData(typeof(IFunctionConnectable), this._hoveredVirtualDevice);
							}
						else if (this._focusedSelectable is IGroup)
							{
							// Groups go under the same IFunctionConnectable data key as devices,
							// so a drop target reads a single format.
							var grp = (IGroupCommon)this._focusedSelectable;
							dragDropData.SetData(typeof(IFunctionConnectable), grp);
							}
						else if (this._focusedSelectable is IVirtualDevice)
							{
							// A top-level device without a Parent is treated as an internal error,
							// the same as for channels above.
							var dev = (IVirtualDevice)this._focusedSelectable;
							if (dev.Parent == null)
								{
								Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "DaliControl\\Controls\\FunctionElementSelectorControl.cs", 280, "FunctionElementSelectorControl", "internal error");
								throw new Exception("internal error");
								}
							// I want only a function with possible stub connections and stubs as possible function connectable
							if (!dev.AreStubConnectionsPossible() || dev.Stubs.Length > 0)
								{
								return;
								}
							dragDropData.SetData(typeof(IFunctionConnectable), dev);
							}

						// DoDragDrop blocks until the drop completes or is cancelled, so the
						// cleanup below runs after the drag. The panel may never see the MouseUp,
						// which is why mouseIsDown is reset here.
						this.dragDropRunning = true;
						try
							{
							this.DoDragDrop(dragDropData, DragDropEffects.Move);
							}
						finally
							{
							this.dragDropRunning = false;
							}
						this.mouseIsDown = false;

						// Clears the connection highlight requested on press and drops the hover
						// state, which also empties the hovered selection.
						SelectionManager.Instance.Get("FunctionConnectionElements").Clear();
						this.SetHoveredSelectableAndChannel(null, null);
						}
					}
				}
			else
				{
				// Without a pressed button, a move only updates the hover state.
				// SetHoveredSelectableAndChannel returns early when nothing changed, so moving
				// within the same item causes no repaint.
				var hitTestInfo = this.CalcHitTestInfo(e.Location);

				switch (hitTestInfo.HitTestType)
					{
					case FunctionElementSelectorHitTestType.Background:
						this.SetHoveredSelectableAndChannel(null, null);
						break;

					case FunctionElementSelectorHitTestType.Selectable:
						this.SetHoveredSelectableAndChannel(hitTestInfo.Selectable, null);
						break;

					case FunctionElementSelectorHitTestType.SelectableChannel:
						this.SetHoveredSelectableAndChannel(hitTestInfo.Selectable, hitTestInfo.Device);
						break;
					}
				}
			}

		private void panelControl_MouseUp(object sender, MouseEventArgs e)
			{
			// A press and release without enough movement ends as a plain click.
			this.mouseIsDown = false;
			}

		private void panelControl_MouseLeave(object sender, EventArgs e)
			{
			this.SetHoveredSelectableAndChannel(null, null);
			}

		private void xtraScrollableControl_MouseDown(object sender, MouseEventArgs e)
			{
			// A press on the scroll area outside the panel acts like a background click.
			this.FocusedSelectable = null;
			this.HoveredDevice = null;
			}

		private void xtraScrollableControl_MouseMove(object sender, MouseEventArgs e)
			{
			// Moving over the scroll area outside the panel counts as leaving all items.
			this.SetHoveredSelectableAndChannel(null, null);
			}

		private void xtraScrollableControl_MouseLeave(object sender, EventArgs e)
			{
			this.SetHoveredSelectableAndChannel(null, null);
			}

		private void CommandManager_MarkerSet(object sender, EventArgs e)
			{
			this.RecreateElements();
			this.Refresh();
			}

		private void FunctionElementSelectorControl_MouseLeave(object sender, EventArgs e)
			{
			this.SetHoveredSelectableAndChannel(null, null);
			}

		#endregion

		#region private methods

		/// <summary>
		/// Builds a new tree on every call. The root holds a total header and an inner element with
		/// one child per column, and each column holds a header followed by its items or a no-items
		/// placeholder. Flags such as IsHovered and IsFocused are not carried over from the old
		/// tree; only expansion follows _focusedSelectable.
		/// </summary>
		public void RecreateElements()
			{
			var selectablesByColumn = this.GetColumnsAndSelectables();

			this.columnsElement = new ColumnsElement
				                      {
					                      Font = this.Font
				                      };

			var totalHeaderElement = new TotalHeaderElement();
			this.columnsElement.Children.Add(totalHeaderElement);

			var columnsInnerElement = new ColumnsInnerElement();
			this.columnsElement.Children.Add(columnsInnerElement);

			foreach (FunctionElementSelectorColumn column in this._columns)
				{
				var columnElement = new ColumnElement(column);
				columnsInnerElement.Children.Add(columnElement);

				var columnHeaderElement = new ColumnHeaderElement(column);
				columnElement.Children.Add(columnHeaderElement);

				if (selectablesByColumn[column].Count > 0)
					{
					foreach (ISelectable item in selectablesByColumn[column])
						{
						var itemElement = this.CreateItemElement(column, item, null, true);
						columnElement.Children.Add(itemElement);
						}
					}
				else
					{
					// An empty column gets a placeholder with the stop image docked left and the
					// column's NoItemText filling the rest.
					var noItemsElement = new NoItemsElement();
					columnElement.Children.Add(noItemsElement);

					var noImageElement = new NoItemsImageElement(StructureTreeBaseControl_Base.StopImage);
					noItemsElement.Children.Add(noImageElement);
					((DockPanelLayouter)noItemsElement.Layouter).SetDockStyle(noImageElement, DockPanelLayouter.DockStyle.Left);

					var noTextElement = new NoItemsTextElement(column.NoItemText);
					noItemsElement.Children.Add(noTextElement);
					((DockPanelLayouter)noItemsElement.Layouter).SetDockStyle(noTextElement, DockPanelLayouter.DockStyle.Fill);
					}
				}

			// The measured desired size becomes the root's bounds at the origin. Arrange comes
			// after that assignment so children are laid out within the measured size.
			this.columnsElement.Measure();
			this.columnsElement.OuterBounds = new Rectangle(Point.Empty, this.columnsElement.DesiredSize);
			this.columnsElement.Arrange();

			// The inner panel takes the full content size, and the surrounding scrollable control
			// holds it.
			this.panelControl.Width = this.columnsElement.OuterBounds.Width;
			this.panelControl.Height = this.columnsElement.OuterBounds.Height;
			this.panelControl.Refresh();
			}

		private ItemElement CreateItemElement(FunctionElementSelectorColumn column, ISelectable selectable, ISelectable parentSelectable, bool drawBorder)
			{
			// The header docks the symbol left, the name in the remaining space and the expand
			// toggle right. Only the focused virtual device gets sub-items. Each sub-item is built
			// recursively without a border and with the device as parentSelectable. Clicks never
			// focus a sub-device, so in practice the recursion stops after one level.
			var itemElement =
				new ItemElement(column, selectable, parentSelectable)
					{
						DrawBorder = drawBorder
					};

			var itemHeaderElement = new ItemHeaderElement(selectable, parentSelectable);
			itemElement.Children.Add(itemHeaderElement);

			var itemHeaderSymbolElement = new ItemHeaderSymbolElement(selectable, parentSelectable);
			itemHeaderElement.Children.Add(itemHeaderSymbolElement);
			((DockPanelLayouter)itemHeaderElement.Layouter).SetDockStyle(itemHeaderSymbolElement, DockPanelLayouter.DockStyle.Left);

			var itemHeaderNameElement = new ItemHeaderNameElement(selectable, parentSelectable);
			itemHeaderElement.Children.Add(itemHeaderNameElement);
			((DockPanelLayouter)itemHeaderElement.Layouter).SetDockStyle(itemHeaderNameElement, DockPanelLayouter.DockStyle.Fill);

			var itemHeaderExpandElement =
				new ItemHeaderExpandElement(selectable, parentSelectable)
					{
						IsExpanded = selectable == this._focusedSelectable
					};
			itemHeaderElement.Children.Add(itemHeaderExpandElement);
			((DockPanelLayouter)itemHeaderElement.Layouter).SetDockStyle(itemHeaderExpandElement, DockPanelLayouter.DockStyle.Right);

			if (selectable is IVirtualDevice
			    && selectable == this._focusedSelectable)
				{
				var virtualDevice = (IVirtualDevice)selectable;

				var subDevices = virtualDevice.SubDevices;
				virtualDevice.GetDeviceState();
				if (subDevices.Count > 0)
					{
					var subItemsElement = new SubItemsElement(selectable, parentSelectable);
					itemElement.Children.Add(subItemsElement);

					foreach (IVirtualDevice subDevice in subDevices)
						{
						var subItemElement = this.CreateItemElement(column, subDevice, selectable, false);
						subItemsElement.Children.Add(subItemElement);
						}
					}
				}

			return itemElement;
			}

		private Dictionary<FunctionElementSelectorColumn, List<ISelectable>> GetColumnsAndSelectables()
			{
			// Every column gets a list, even when nothing is bound, so RecreateElements can index
			// the result without checks.
			var res = new Dictionary<FunctionElementSelectorColumn, List<ISelectable>>();

			foreach (FunctionElementSelectorColumn column in this._columns)
				{
				res[column] = new List<ISelectable>();
				}

			if (this._boundSelection != null)
				{
				foreach (var selectable in this._boundSelection)
					{
					foreach (FunctionElementSelectorColumn column in this._columns)
						{
						if (column.Matches(selectable))
							{
							// A device is skipped if a device already in the column has it in its
							// upward group. When a device is added, items inside its own upward
							// group are removed. Example: if A's upward group contains B and A is
							// listed, a later B is skipped; if B is listed first, adding A removes
							// B. The outcome depends on selection order only in which member is
							// seen first.
							var dev = selectable as IVirtualDevice;
							if (dev ==null)
								{
								res[column].Add(selectable);
								}
							else
								{
								// if the device is a group member there is a subset of items in the column that match
								// the device is then added to the list and the other items that are group members removed

								// look for the device in the items in the column
								if (!res[column].OfType<IVirtualDevice>().Any(a => a.GetVirtualDeviceGroup(TraverseGroupTreeDirection.Up).Contains(dev)))
									{
									// add device
									res[column].RemoveAll(a => dev.GetVirtualDeviceGroup(TraverseGroupTreeDirection.Up).Contains(a as IVirtualDevice));
									res[column].Add(selectable);
									}
								}
							}
						}
					}

				// sort the columns
				foreach (KeyValuePair<FunctionElementSelectorColumn, List<ISelectable>> keyValue in res)
					{
					// Sorted by SortText with culture-sensitive string comparison, so the display
					// order does not depend on selection order.
					keyValue.Value.Sort((a, b) => a.SortText.CompareTo(b.SortText));
					}
				}

			return res;
			}

		private FunctionElementSelectorHitTestInfo CalcHitTestInfo(Point position)
			{
			// Column elements, headers and the root count as background, and so does any element
			// not listed below, such as the placeholders. An item part yields its Selectable and
			// ParentSelectable.
			ISelectable selectable = null;
			ISelectable parentSelectable = null;
			IVirtualDevice device = null;
			FunctionElementSelectorHitTestType hitTestType = FunctionElementSelectorHitTestType.Background;
			var element = this.GetElementByPosition(this.columnsElement, position);

			if (!(element is ColumnElement) && !(element is ColumnHeaderElement) && !(element is ColumnsElement))
				{
				if (element is ItemElement)
					{
					selectable = ((ItemElement)element).Selectable;
					parentSelectable = ((ItemElement)element).ParentSelectable;
					hitTestType = FunctionElementSelectorHitTestType.Selectable;
					}
				else if (element is ItemHeaderElement)
					{
					selectable = ((ItemHeaderElement)element).Selectable;
					parentSelectable = ((ItemHeaderElement)element).ParentSelectable;
					hitTestType = FunctionElementSelectorHitTestType.Selectable;
					}
				else if (element is ItemHeaderExpandElement)
					{
					selectable = ((ItemHeaderExpandElement)element).Selectable;
					parentSelectable = ((ItemHeaderExpandElement)element).ParentSelectable;
					hitTestType = FunctionElementSelectorHitTestType.Selectable;
					}
				else if (element is ItemHeaderNameElement)
					{
					selectable = ((ItemHeaderNameElement)element).Selectable;
					parentSelectable = ((ItemHeaderNameElement)element).ParentSelectable;
					hitTestType = FunctionElementSelectorHitTestType.Selectable;
					}
				else if (element is ItemHeaderSymbolElement)
					{
					selectable = ((ItemHeaderSymbolElement)element).Selectable;
					parentSelectable = ((ItemHeaderSymbolElement)element).ParentSelectable;
					hitTestType = FunctionElementSelectorHitTestType.Selectable;
					}
				else if (element is SubItemsElement)
					{
					selectable = ((SubItemsElement)element).Selectable;
					parentSelectable = ((SubItemsElement)element).ParentSelectable;
					hitTestType = FunctionElementSelectorHitTestType.Selectable;
					}
				}

			// An item with a parent is a sub-device shown under an expanded device, so it is
			// reported as a channel hit: Selectable becomes the parent and Device the sub-device.
			// Example: pointing at a channel's name under device D returns Selectable D, Device
			// channel, type SelectableChannel.
			device = selectable as IVirtualDevice;
			if (device != null && parentSelectable != null)
				{
				hitTestType = FunctionElementSelectorHitTestType.SelectableChannel;
				selectable = parentSelectable;
				}

			return new FunctionElementSelectorHitTestInfo(position, selectable, device, hitTestType);
			}

		private IElement GetElementByPosition(IElement element, Point position)
			{
			// Depth-first search that returns the deepest element containing the point, with
			// earlier children winning on overlap. It returns null when the point lies outside the
			// given element.
			if (element.Bounds.Contains(position))
				{
				foreach (var childElement in element.Children)
					{
					var res = this.GetElementByPosition(childElement, position);
					if (res != null)
						{
						return res;
						}
					}
				return element;
				}

			return null;
			}

		private void SetHoveredSelectableAndChannel(ISelectable selectable, IVirtualDevice virtualDevice)
			{
			// Nothing happens unless the item or the channel changed by reference. Otherwise the
			// old elements are unflagged, the new ones flagged, and the control repainted. A fresh
			// selection is then copied into the named selection.
			if (!ReferenceEquals(this._hoveredSelectable, selectable) || !ReferenceEquals(this._hoveredVirtualDevice, virtualDevice))
				{
				// The second argument is the channel here. With a channel, the predicate matches
				// elements whose ParentSelectable is the item and whose Selectable is the channel,
				// so only that sub-item's parts are flagged.
				foreach (var itemElement in this.FindElementsBySelectable(this._hoveredSelectable, this._hoveredVirtualDevice))
					{
					itemElement.IsHovered = false;
					}

				this._hoveredSelectable = selectable;
				this._hoveredVirtualDevice = virtualDevice;

				foreach (var itemElement in this.FindElementsBySelectable(this._hoveredSelectable, this._hoveredVirtualDevice))
					{
					itemElement.IsHovered = true;
					}

				this.Refresh();

				// A new Selection is built each time and copied, so an unhover with both values
				// null empties the shared selection.
				var selection = new Selection();
				if (this._hoveredSelectable is IGroup)
					{
					var grp = (IGroup)this._hoveredSelectable;

					// For a group, the selection gets the visible-in-plan devices of each child's
					// upward group, plus the direct children of each direct subgroup. The group
					// itself is not added.
					foreach (var child in grp.Children)
						{
						var subDevices = child.GetVirtualDeviceGroup(TraverseGroupTreeDirection.Up);
						selection.AddRange(subDevices.Where(a => a.VisibleInPlan).Cast<ISelectable>());
						}
						
					// add subgroup members
					if (grp.HasSubGroups)
						{
						foreach (var sg in grp.SubGroups)
							{
							var g = (IGroup)sg;
							foreach (var child in g.Children)
								{
								selection.Add(child);
								}
							}
						}
					}
				else
					{
					if (this._hoveredSelectable != null)
						{
						selection.Add(this._hoveredSelectable);
						}
					}

				// The channel is added in every case, whether the item is a group or not.
				if (this._hoveredVirtualDevice != null)
					{
					selection.Add(this._hoveredVirtualDevice);
					}

				SelectionManager.Instance.Get("FunctionSelectedElements").CopyFrom(selection);
				}
			}

		private IEnumerable<IElement> FindElementsBySelectable(ISelectable selectable, ISelectable parentSelectable)
			{
			// Collects every matching element in the tree, not only ItemElement, so header, name,
			// symbol, expand and sub-items parts are flagged together.
			var res = new List<IElement>();

			this.FindElementsBySelectableCore(this.columnsElement, selectable, parentSelectable, res);

			return res;
			}

		private void FindElementsBySelectableCore(IElement element, ISelectable selectable, ISelectable parentSelectable, List<IElement> result)
			{
			if (FindElementyBySelectableCorePred(element, selectable, parentSelectable))
				{
				result.Add(element);
				}

			foreach (var childElement in element.Children)
				{
				this.FindElementsBySelectableCore(childElement, selectable, parentSelectable, result);
				}
			}

		private bool FindElementyBySelectableCorePred(IElement element, ISelectable selectable, ISelectable parentSelectable)
			{
			// Only the six item part types provide values; every other element keeps both values
			// null. All comparisons are by reference.
			ISelectable elementSelectable = null;
			ISelectable elementParentSelectable = null;

			if (!(element is ColumnElement) && !(element is ColumnHeaderElement) && !(element is ColumnsElement))
				{
				if (element is ItemElement)
					{
					elementSelectable = ((ItemElement)element).Selectable;
					elementParentSelectable = ((ItemElement)element).ParentSelectable;
					}
				else if (element is ItemHeaderElement)
					{
					elementSelectable = ((ItemHeaderElement)element).Selectable;
					elementParentSelectable = ((ItemHeaderElement)element).ParentSelectable;
					}
				else if (element is ItemHeaderExpandElement)
					{
					elementSelectable = ((ItemHeaderExpandElement)element).Selectable;
					elementParentSelectable = ((ItemHeaderExpandElement)element).ParentSelectable;
					}
				else if (element is ItemHeaderNameElement)
					{
					elementSelectable = ((ItemHeaderNameElement)element).Selectable;
					elementParentSelectable = ((ItemHeaderNameElement)element).ParentSelectable;
					}
				else if (element is ItemHeaderSymbolElement)
					{
					elementSelectable = ((ItemHeaderSymbolElement)element).Selectable;
					elementParentSelectable = ((ItemHeaderSymbolElement)element).ParentSelectable;
					}
				else if (element is SubItemsElement)
					{
					elementSelectable = ((SubItemsElement)element).Selectable;
					elementParentSelectable = ((SubItemsElement)element).ParentSelectable;
					}
				}

			// When the second argument is a channel, the roles are crossed: the element's parent
			// must be the item and its own selectable the channel. Without a channel, any element
			// showing the item itself matches.
			if (parentSelectable != null)
				{
				if (ReferenceEquals(elementParentSelectable, selectable) && ReferenceEquals(elementSelectable, parentSelectable))
					{
					return true;
					}
				}
			else if (ReferenceEquals(elementSelectable, selectable))
				{
				return true;
				}
			return false;
			}

		private void CalcConnectionLines(IVirtualDevice planDevice)
			{
			// Clears the previous lines first, so a null device only removes them.
			var hoverDevice = planDevice;

			ConnectedDevices.ClearConnectionLines();

			if (planDevice != null)
				{
				var eqDevPlanDevice = planDevice;

				// The first visible-in-plan device of the downward group becomes the plan device.
				// If none is visible, null is passed on.
				planDevice = planDevice.GetVirtualDeviceGroup(TraverseGroupTreeDirection.Down).FirstOrDefault(a => a.VisibleInPlan);

				ConnectedDevices.FillConnectedDevices(hoverDevice, planDevice);

				// The clicked device is put into "FunctionConnectionElements" through a command
				// sent to CommandManager, not by changing the selection directly.
				var con = new SetSelectionCommand();
				con.Selection = SelectionManager.Instance.Get("FunctionConnectionElements");
				con.Selectables = new Dictionary<ISelectable, bool>();
				con.Selectables.Add(eqDevPlanDevice, true);

				CommandManager.Instance.Add(con);
				}
			}

		#endregion

		#region public properties

		public FunctionElementSelectorColumns Columns
			{
			get
				{
				return this._columns;
				}
			}

		public PlanningViewControl PlanningView
			{
			get
				{
				return _planningView;
				}
			set
				{
				_planningView = value;
				}
			}

		public bool Active
			{
			get
				{
				return active;
				}
			set
				{
				// Deactivating clears the focus and the hover, which also empties the hovered
				// selection used by the plan. Activating only sets the flag.
				if (this.active != value)
					{
					this.active = value;

					if (!this.active)
						{
						this.FocusedSelectable = null;
						this.SetHoveredSelectableAndChannel(null, null);
						this.Refresh();
						}
					}
				}
			}

		private ISelectable FocusedSelectable
			{
			get
				{
				return _focusedSelectable;
				}
			set
				{
				// Setting a different object moves the IsFocused flags and rebuilds, so the new
				// focus expands and the old one collapses. Setting the same reference does
				// nothing, so clicking a focused item again keeps it expanded.
				if (!ReferenceEquals(this._focusedSelectable, value))
					{
					foreach (var itemElement in this.FindElementsBySelectable(_focusedSelectable, null))
						{
						itemElement.IsFocused = false;
						}

					this._focusedSelectable = value;

					foreach (var itemElement in this.FindElementsBySelectable(_focusedSelectable, null))
						{
						itemElement.IsFocused = true;
						}

					this.RecreateElements();
					this.Refresh();
					}
				}
			}

		// this not always a IVirtualDevice! grr not inheritable ISelectable
		private IVirtualDevice HoveredDevice
			{
			get
				{
				return this._hoveredSelectable as IVirtualDevice;
				}
			set
				{
				// The setter keeps the hovered item and replaces only the channel.
				this.SetHoveredSelectableAndChannel(this._hoveredSelectable, value);
				}
			}

		#endregion

		#region ISelectionBindable Member

		public void BindSelection(object bindingPoint, Selection selection)
			{
			// Only the null binding point is supported. Binding does not rebuild by itself; the
			// new selection appears on its next Changed event or on another rebuild trigger.
			if (bindingPoint != null)
				{
				throw new ArgumentException("FunctionElementSelectorControl can only bind to binding point 'null'", "bindingPoint");
				}
			this._boundSelection = selection;
			this._boundSelection.Changed += this.boundSelection_Changed;
			}

		public void UnbindSelection(object bindingPoint)
			{
			// Requires a prior BindSelection for the null point, because the unsubscribe reads the
			// bound selection.
			if (bindingPoint != null)
				{
				throw new ArgumentException("FunctionElementSelectorControl can only bind to binding point 'null'", "bindingPoint");
				}
			this._boundSelection.Changed -= this.boundSelection_Changed;
			this._boundSelection = null;
			}

		/// <summary>
		/// Nothing is needed here, since the Changed handler already rebuilds the view.
		/// </summary>
		public void Update(object bindingPoint)
			{
			}

		#endregion

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
			{
			if (disposing)
				{
				CommandManager.Instance.MarkerSet -= this.CommandManager_MarkerSet;
				Project.Instance.LoadedOrCleared -= this.Project_LoadedOrCleared;
				}
			if (disposing && this.components != null)
				{
				this.components.Dispose();
				}
			base.Dispose(disposing);
			}

		/// <summary>
		/// The panel holding the drawn elements sits inside the scrollable control. Mouse handlers
		/// on both controls let moves outside the panel clear the hover.
		/// </summary>
		private void InitializeComponent()
			{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(FunctionElementSelectorControl));
			this.xtraScrollableControl = new XtraScrollableControl();
			this.panelControl = new PanelControl();
			this.xtraScrollableControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.panelControl).BeginInit();
			this.SuspendLayout();
			// 
			// xtraScrollableControl
			// 
			this.xtraScrollableControl.Controls.Add(this.panelControl);
			resources.ApplyResources(this.xtraScrollableControl, "xtraScrollableControl");
			this.xtraScrollableControl.Name = "xtraScrollableControl";
			this.xtraScrollableControl.MouseLeave += this.xtraScrollableControl_MouseLeave;
			this.xtraScrollableControl.MouseMove += this.xtraScrollableControl_MouseMove;
			this.xtraScrollableControl.MouseDown += this.xtraScrollableControl_MouseDown;
			// 
			// panelControl
			// 
			this.panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			resources.ApplyResources(this.panelControl, "panelControl");
			this.panelControl.Name = "panelControl";
			this.panelControl.MouseLeave += this.panelControl_MouseLeave;
			this.panelControl.Paint += this.panelControl_Paint;
			this.panelControl.MouseMove += this.panelControl_MouseMove;
			this.panelControl.MouseDown += this.panelControl_MouseDown;
			this.panelControl.MouseUp += this.panelControl_MouseUp;
			// 
			// FunctionElementSelectorControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.xtraScrollableControl);
			this.Name = "FunctionElementSelectorControl";
			this.MouseLeave += this.FunctionElementSelectorControl_MouseLeave;
			this.xtraScrollableControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.panelControl).EndInit();
			this.ResumeLayout(false);
			}

		#endregion

		private Selection _boundSelection;
		/// <summary>
		/// The top-level item under the mouse; for a channel hit it holds the parent item.
		/// </summary>
		private ISelectable _hoveredSelectable;
		/// <summary>
		/// The clicked item shown expanded; clicks never set it to a sub-device.
		/// </summary>
		private ISelectable _focusedSelectable;
		/// <summary>
		/// The channel under the mouse within _hoveredSelectable, or null.
		/// </summary>
		private IVirtualDevice _hoveredVirtualDevice;
		/// <summary>
		/// Drag detection state shared by MouseDown, MouseMove and MouseUp.
		/// </summary>
		private bool mouseIsDown;

		// True while this control's DoDragDrop runs. Mono still hands the panel a mouse move
		// during the drag (when the drag lets go of the mouse); it must not start a second drag.
		private bool dragDropRunning;
		private Point startMouseLocation;
		private bool active;
		private PlanningViewControl _planningView;
		/// <summary>
		/// Root of the current element tree, replaced on every rebuild; painting, hit-testing and
		/// flag updates all read it.
		/// </summary>
		private ColumnsElement columnsElement;
		private System.ComponentModel.IContainer components;
		private XtraScrollableControl xtraScrollableControl;
		private PanelControl panelControl;
		}
	}
