/*
 * Shows and edits the attributes of one selected object as a DevExpress layout built from its
 * parameter presentation tree: a tab group, then tab pages, then groups, then items.
 * SetSelectedObject rebuilds everything, and each presentation element is recorded in _ppToLayout
 * and PPItemUtils so later passes can place siblings and copy enabled and visible state. Every
 * item gets an editor chosen by editor name or data type, stored by attribute in
 * _attributeToControlsMapping. User edits become CommandManager commands, while model changes,
 * undo/redo and dynamic item updates flow back into the editors. The shared counter
 * _inUpdatingAttributeValueLockCount blocks feedback between the two directions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Controls.Parameters.Editors;
using DaliControl.Controls.Parameters.Presentation;
using DaliControl.Core;
using DaliControl.Core.Attributes;
using DaliControl.Core.Attributes.PP;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.DynamicParameterItems;
using DaliControl.Core.Functions;
using DaliControl.Core.Identify;
using DaliControl.Core.Project;
using DaliControl.Core.VirtualDevices;
using DaliControl.Forms.Debug;
using DaliControl.Symbols;
using DaliControl.Util;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using XmlLibraryMappingFunctions;
using Log;
using Color = System.Drawing.Color;
using Padding = DevExpress.XtraLayout.Utils.Padding;
using ParametersControlResources = DaliControl.Resources.Controls.ParametersControl;

namespace DaliControl.Controls
{
	public class ParametersControl : XtraUserControl
	{
		#region Constants

		/// <summary>
		/// Help keyword used for the whole panel when a help provider is assigned, and whenever a
		/// created editor has no help context of its own.
		/// </summary>
		private const string _genericHelpContext = "parameter.htm";

		#endregion

		#region Fields

		private HelpProvider _helpProvider;

		/// <summary>
		/// Maps every built presentation element (tab group, tab page, group, item) to its layout
		/// element. It is filled during a build pass and cleared in SetSelectedObjectCore.
		/// GetLayoutItemForPP reads it to resolve RelativeTo, so an element can only be placed next
		/// to one built earlier in the same pass.
		/// </summary>
		private readonly Dictionary<PPBase, BaseLayoutItem> _ppToLayout = new Dictionary<PPBase, BaseLayoutItem>();
		/// <summary>
		/// One editor per attribute of the shown object, used to push model changes into editors
		/// and to refresh ranges and enum lists. A second item for the same attribute overwrites
		/// the earlier entry, so only the last editor built for it is updated this way.
		/// </summary>
		private readonly Dictionary<IAttribute, IAttributeEditorControl> _attributeToControlsMapping = new Dictionary<IAttribute, IAttributeEditorControl>();

		/// <summary>
		/// Object whose attributes are shown; its AttributeValueChanged stays subscribed for as
		/// long as it is selected.
		/// </summary>
		private IAttributed _selectedObject;
		/// <summary>
		/// Source of DisplayNameChanged, kept apart from the selected object and swapped without
		/// forcing a rebuild.
		/// </summary>
		private IDisplayName _displayNameChangedProvider;
		/// <summary>
		/// Only compared and stored in SetSelectedObject to decide whether to rebuild; the layout
		/// itself is built from SelectedObject.RootPP.
		/// </summary>
		private IParameterPresentationDef _currentPPD;

		/// <summary>
		/// Reentrancy counter shared by both directions of the binding. While it is above zero,
		/// model change events do not write into editors and editor changes do not create commands.
		/// A counter rather than a flag lets nested scopes, such as UpdateAllMinMax inside
		/// SetSelectedObjectCore, each increment and decrement without releasing an outer hold
		/// early.
		/// </summary>
		private int _inUpdatingAttributeValueLockCount = 0;

		/// <summary>
		/// Debug windows, created on the first click and reused afterwards.
		/// </summary>
		private FormDebugAttributeValues _formDebugAttributeValues;
		private FormDebugPP _formDebugPP;

		#endregion

		#region Construction

		/// <summary>
		/// Subscribes to application-wide singletons for undo/redo, markers, dynamic items and
		/// enabled/visible notifications, then shows the empty state. The debug buttons start
		/// visible only at developer level. Later level changes arrive through
		/// Globals_CurrentUserLevelChanged, which this constructor does not subscribe.
		/// </summary>
		public ParametersControl()
		{
			InitializeComponent();

			// Builds a bold copy of the designer font for the object name.
			labelControlSelectedObjectName.Font = new Font(labelControlSelectedObjectName.Font, FontStyle.Bold);

			layoutControl.AllowCustomizationMenu = false;
			simpleButtonDebugAttributeValues.Visible = UserLevelChecks.RequiredUserLevelSatisfied( Globals.CurrentUserLevel, CommandUserLevel.Developer);
			simpleButtonDebugPP.Visible = UserLevelChecks.RequiredUserLevelSatisfied(Globals.CurrentUserLevel, CommandUserLevel.Developer);

			// The Before and After handlers bracket each undo and redo. Before raises the lock so
			// per-attribute events are skipped; After refreshes everything at once and then
			// releases it.
			CommandManager.Instance.BeforeUndo += CommandManager_BeforeUndo;
			CommandManager.Instance.AfterUndo += CommandManager_AfterUndo;
			CommandManager.Instance.BeforeRedo += CommandManager_BeforeRedo;
			CommandManager.Instance.AfterRedo += CommandManager_AfterRedo;
			CommandManager.Instance.MarkerSet += CommandManager_MarkerSet;

			DynamicParameterItemsUpdater.UpdateFinished += DynamicParameterItemsUpdater_UpdateFinished;

			PPCreator.EnabledVisibleFinalized += PPCreator_EnabledVisibleFinalized;

			Project.Instance.BeforeLoadOrClear += Project_BeforeLoadOrClear;

			// Builds the placeholder label, so the panel already shows its empty-state message
			// before the first selection.
			SetSelectedObjectCore(null);
		}

		#endregion

		#region IAttributeOwner event handlers

		/// <summary>
		/// Pushes a model-side change of one attribute into its editor. It then re-evaluates
		/// enabled/visible state and enum lists, since one value can affect others.
		/// </summary>
		private void selectedObject_AttributeValueChanged(object sender, AttributeValueChangedEventArgs e)
		{
			// Ignored while the panel itself is writing values, for example while an editor's
			// commands are added or an undo runs; otherwise the change would be echoed back.
			if (_inUpdatingAttributeValueLockCount > 0)
			{
				return;
			}
			// Holding the lock while EditValue is set keeps that editor's EditValueChanged handler
			// from turning this update into a new command.
			_inUpdatingAttributeValueLockCount++;

			if (_attributeToControlsMapping.ContainsKey(e.Attribute))
			{
				object attributeValue = e.Subject.GetAttributeValue(e.Attribute);

				// Values are converted for display: in percent mode an Integer attribute reaches
				// the editor as the Dali2Percent result rather than the raw value.
				_attributeToControlsMapping[e.Attribute].EditValue = ToPercentage(attributeValue, e.Attribute);
			}
			// Released before the refresh calls, because those take the lock themselves around
			// each write.
			_inUpdatingAttributeValueLockCount--;

			// Passing true re-reads every editor value, which also covers attributes changed
			// indirectly by the same change.
			TransferUpdatedConditions(true);
			UpdateDynamicEnumEditors();
		}

		/// <summary>
		/// Keeps the header label in step with renames. Functions are shown as template name, a
		/// dash, then the display name.
		/// </summary>
		private void selectedObject_DisplayNameChanged(object sender, EventArgs e)
		{
			if (_selectedObject is IFunction)
			{
				labelControlSelectedObjectName.Text = ((IFunction)_selectedObject).FunctionTemplate.Name + " - " + ((IDisplayName)_selectedObject).DisplayName;
			}
			else
			{
				labelControlSelectedObjectName.Text = (_selectedObject != null ? ((IDisplayName)_selectedObject).DisplayName : string.Empty);
			}
		}

		#endregion

		#region Event handlers (Panel, buttons)

		/// <summary>
		/// Draws the selected object's symbol at 32 by 32 into the header panel. Virtual devices
		/// pass their current device state to the symbol manager. Other objects use a default
		/// ExtendedParameterObject, and with no selection the symbol id is empty.
		/// </summary>
		private void panelControlSelectedObjectSymbol_Paint(object sender, PaintEventArgs e)
		{
			string symbolId = (_selectedObject != null ? _selectedObject.SymbolId : string.Empty);
			ExtendedParameterObject deviceState = null;
			if (_selectedObject != null && _selectedObject is IVirtualDevice)
			{
				deviceState = new ExtendedParameterObject(((IVirtualDevice)_selectedObject).GetDeviceState());
			}
			if (deviceState == null)
				deviceState = new ExtendedParameterObject();

			Bitmap bmp = Manager.Instance.Get(symbolId, deviceState, PageMode.SinglePage, false, new Size(32, 32));
			e.Graphics.DrawImage(bmp, new Rectangle(0, 0, 32, 32));
		}

		/// <summary>
		/// Opens the attribute debug window for the current object. The window is created once,
		/// re-initialized with the current object on every click and brought to the front.
		/// </summary>
		private void simpleButtonDebugAttributeValues_Click(object sender, EventArgs e)
		{
			if (SelectedObject != null)
			{
				if (_formDebugAttributeValues == null)
				{
					_formDebugAttributeValues = new FormDebugAttributeValues();
				}

				_formDebugAttributeValues.Initialize(SelectedObject);
				_formDebugAttributeValues.Show();
				_formDebugAttributeValues.BringToFront();
			}
		}

		/// <summary>
		/// Same pattern for the parameter presentation debug window.
		/// </summary>
		private void simpleButtonDebugPP_Click(object sender, EventArgs e)
		{
			if (SelectedObject != null)
			{
				if (_formDebugPP == null)
				{
					_formDebugPP = new FormDebugPP();
				}

				_formDebugPP.Initialize(SelectedObject);
				_formDebugPP.Show();
				_formDebugPP.BringToFront();
			}
		}

		#endregion

		#region CommandManager event handlers

		/// <summary>
		/// Raises the lock for the whole undo, so every attribute event raised while it runs is
		/// skipped.
		/// </summary>
		private void CommandManager_BeforeUndo(object sender, EventArgs e)
		{
			_inUpdatingAttributeValueLockCount++;
		}

		/// <summary>
		/// After an undo, refreshes enabled/visible state, every editor value and the enum lists in
		/// one pass. The lock is released only afterwards, so none of these writes becomes a
		/// command.
		/// </summary>
		private void CommandManager_AfterUndo(object sender, EventArgs e)
		{
			TransferUpdatedConditions(true);
			UpdateDynamicEnumEditors();
			_inUpdatingAttributeValueLockCount--;
		}

		/// <summary>
		/// Redo is bracketed exactly like undo.
		/// </summary>
		private void CommandManager_BeforeRedo(object sender, EventArgs e)
		{
			_inUpdatingAttributeValueLockCount++;
		}

		private void CommandManager_AfterRedo(object sender, EventArgs e)
		{
			TransferUpdatedConditions(true);
			UpdateDynamicEnumEditors();
			_inUpdatingAttributeValueLockCount--;
		}

		/// <summary>
		/// A marker is set after user edits in ConnectHandlers. Enum lists are refreshed at that
		/// point because FillCombobox reads its choices from the selected object, which the edit
		/// just changed.
		/// </summary>
		private void CommandManager_MarkerSet(object sender, EventArgs e)
		{
			UpdateDynamicEnumEditors();
		}

		#endregion

		#region DynamicParameterItemsUpdater event handlers

		/// <summary>
		/// Rebuilds part of the layout after the dynamic items of a group were regenerated, but
		/// only when the update concerns the object currently shown. The group's layout is found
		/// through PPItemUtils, and its parent layout group is emptied. Every presentation group of
		/// that tab page is then built again into that parent, and CreateLayoutGroupFromPP
		/// registers each anew in _ppToLayout and PPItemUtils.
		/// </summary>
		private void DynamicParameterItemsUpdater_UpdateFinished(object sender, UpdateFinishedEventArgs e)
		{
			if (e.Attributed == SelectedObject)
			{
				LayoutControlGroup parentControlGroup = PPItemUtils.GetLayoutControlGroup(e.PPGroup);
				LayoutControlGroup parentParentControlGroup = parentControlGroup.Parent as LayoutControlGroup;

				parentParentControlGroup.Clear();

				foreach (PPGroup ppGroup in ((PPTabPage)parentParentControlGroup.Tag).Groups)
				{
					CreateLayoutGroupFromPP(parentParentControlGroup, ppGroup);
				}
			}
		}

		#endregion

		#region PPCreator event handlers

		/// <summary>
		/// Runs when the presentation's enabled/visible flags have been recomputed. Passing false
		/// copies only that state to the layout and leaves editor values untouched; enum lists are
		/// refreshed afterwards.
		/// </summary>
		private void PPCreator_EnabledVisibleFinalized(object sender, EventArgs e)
		{
			if (SelectedObject == null)
			{
				return;
			}

			TransferUpdatedConditions(false);
			UpdateDynamicEnumEditors();
		}

		#endregion

		#region GUI handling user level change

		/// <summary>
		/// Public handler for user level changes. It shows the debug buttons and the layout
		/// customization menu only at developer level. The name label is resized to end just left
		/// of the debug buttons when they show, and near the header panel's right edge otherwise.
		/// </summary>
		public void Globals_CurrentUserLevelChanged(object sender, EventArgs e)
		{
			bool visisble = UserLevelChecks.RequiredUserLevelSatisfied(Globals.CurrentUserLevel, CommandUserLevel.Developer);
			simpleButtonDebugAttributeValues.Visible = visisble;
			simpleButtonDebugPP.Visible = visisble;

			if (visisble)
			{
				labelControlSelectedObjectName.Width = simpleButtonDebugAttributeValues.Left - 3 - labelControlSelectedObjectName.Left;
			}
			else
			{
				labelControlSelectedObjectName.Width = labelControlSelectedObjectName.Parent.Width - 4 - labelControlSelectedObjectName.Left;
			}

			layoutControl.AllowCustomizationMenu = visisble;
		}

		#endregion

		#region Project event handlers

		/// <summary>
		/// Drops the selection before the project is loaded or cleared. This unsubscribes from the
		/// old object and replaces all editors with the placeholder.
		/// </summary>
		private void Project_BeforeLoadOrClear(object sender, EventArgs e)
		{
			SetSelectedObject(null, null, null);
		}

		#endregion

		#region Setting the selected object

		/// <summary>
		/// Entry point for changing what the panel shows. The display-name provider is swapped on
		/// its own and never triggers a rebuild. The layout is rebuilt only when the object or the
		/// presentation definition changed by reference, so calling again with the same three
		/// arguments does nothing.
		/// </summary>
		public void SetSelectedObject(IDisplayName displayNameChangedProvider, IAttributed selectedObj, IParameterPresentationDef ppd)
		{
			bool changed = false;

			if (!object.ReferenceEquals(_displayNameChangedProvider, displayNameChangedProvider))
			{
				if (!object.ReferenceEquals(_displayNameChangedProvider, null))
				{
					_displayNameChangedProvider.DisplayNameChanged -= selectedObject_DisplayNameChanged;
				}
				_displayNameChangedProvider = displayNameChangedProvider;
				if (!object.ReferenceEquals(_displayNameChangedProvider, null))
				{
					_displayNameChangedProvider.DisplayNameChanged += selectedObject_DisplayNameChanged;
				}
			}
			if (_selectedObject != selectedObj)
			{
				// Only the old object's value event is removed here; SetSelectedObjectCore
				// subscribes the new one.
				if (_selectedObject != null)
				{
					_selectedObject.AttributeValueChanged -= selectedObject_AttributeValueChanged;
				}
				_selectedObject = selectedObj;
				changed = true;
			}
			if (_currentPPD != ppd)
			{
				_currentPPD = ppd;
				changed = true;
			}

			if (changed)
			{
				// _selectedObject already holds the new object, so the core's
				// unsubscribe/subscribe pair acts on that same object and leaves exactly one
				// subscription.
				SetSelectedObjectCore(_selectedObject);
			}
		}

		/// <summary>
		/// Tears down and rebuilds the whole editor layout for selectedObj. Layout updates are
		/// suspended and the lock is held for the entire rebuild, so initial values set into new
		/// editors never create commands. The finally block resumes layout and releases the lock on
		/// every exit, including the early return for the empty case.
		/// </summary>
		private void SetSelectedObjectCore(IAttributed selectedObj)
		{
			layoutControl.BeginUpdate();
			_inUpdatingAttributeValueLockCount++;

			try
			{
				// The maps and the root are emptied before anything is built, so no editor or
				// layout element of the previous object stays reachable through them.
				_attributeToControlsMapping.Clear();
				layoutControl.Root.Clear();
				_ppToLayout.Clear();
				_attributeToControlsMapping.Clear();

				if (_selectedObject != null)
				{
					// Unsubscribing before subscribing keeps the handler attached only once, even
					// when the same object is passed in again.
					_selectedObject.AttributeValueChanged -= selectedObject_AttributeValueChanged;
				}
				_selectedObject = selectedObj;
				if (selectedObj != null)
				{
					selectedObj.AttributeValueChanged += selectedObject_AttributeValueChanged;
				}

				// Refresh redraws the header panel and its children, including the symbol panel,
				// which then paints from the new selection.
				panelControlSelectedObjectInfo.Refresh();

				if (_selectedObject is IFunction)
				{
					labelControlSelectedObjectName.Text = ((IFunction)_selectedObject).FunctionTemplate.Name + " - " + ((IDisplayName)_selectedObject).DisplayName;
				}
				else
				{
					labelControlSelectedObjectName.Text = (_selectedObject != null ? ((IDisplayName)_selectedObject).DisplayName : string.Empty);
				}

				// With no selection, or no presentation tree, the root gets a single centered,
				// disabled message label instead of tabs.
				if (selectedObj == null || selectedObj.RootPP == null)
				{
					LabelControl labelCtrl = new LabelControl();
					labelCtrl.AutoSizeMode = LabelAutoSizeMode.Vertical;
					labelCtrl.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
					labelCtrl.Appearance.TextOptions.VAlignment = VertAlignment.Center;
					labelCtrl.Text = (selectedObj == null ? ParametersControlResources.NoParametersToEdit_NoObject : ParametersControlResources.NoParametersToEdit_NoAttrs);
					labelCtrl.Enabled = false;

					// damit der leere Bereich links/rechts verwendet werden kann
					LayoutControlItem item = layoutControl.Root.AddItem(string.Empty, labelCtrl);
					item.SizeConstraintsType = SizeConstraintsType.Custom;
					item.MinSize = new Size(0, 0);
					item.MaxSize = new Size(2000, 2000);
					item.TextVisible = false;

					return;
				}

				// Order matters here. UpdateAllMinMax walks the mapping that the build has just
				// filled, so it must come after CreateTabbedControlGroupFromPP. Conditions are
				// transferred last, with a forced value refresh, so every editor shows the current
				// value after its range was applied.
				CreateTabbedControlGroupFromPP(layoutControl.Root, SelectedObject.RootPP);
				UpdateAllMinMax();
				TransferUpdatedConditions(true);
			}
			finally
			{
				layoutControl.EndUpdate();
				layoutControl.LayoutChanged();

				_inUpdatingAttributeValueLockCount--;
			}
		}

		#endregion

		#region Creating layout items from Parameter Presentation

		#region Tab groups

		/// <summary>
		/// Builds a tab group with all its pages, then selects the default page. Pages are recorded
		/// in _ppToLayout as they are built, which is what lets DefaultPage be resolved here; a
		/// null or unknown default page yields null. A group without pages gets one placeholder
		/// page captioned NoParameterAvailable.
		/// </summary>
		private TabbedControlGroup CreateTabbedControlGroupFromPP(LayoutControlGroup parentLayoutControlGroup, PPTabGroup ppTabGroup)
		{
			TabbedControlGroup layout = parentLayoutControlGroup.AddTabbedGroup();
			layout.Tag = ppTabGroup;
			// Each layout element gets a fresh GUID name in the 32-digit N format, so elements
			// from successive rebuilds never share a name.
			layout.Name = Guid.NewGuid().ToString("N");

			foreach (PPTabPage ppTabPage in ppTabGroup.TabPages)
			{
				CreateLayoutTabPageFromPP(layout, ppTabPage);
			}

			if (ppTabGroup.TabPages.Count == 0)
			{
				LayoutControlGroup layoutControlGroup = layout.AddTabPage();
				layoutControlGroup.Name = Guid.NewGuid().ToString("N");
				layoutControlGroup.Text = ParametersControlResources.NoParameterAvailable;

				layout.SelectedTabPage = layoutControlGroup;
			}
			else
			{
				layout.SelectedTabPage = GetLayoutItemForPP(ppTabGroup.DefaultPage, parentLayoutControlGroup) as LayoutGroup;
			}

			// Constraints are applied once the pages exist. The tab group itself is registered
			// last, after all its descendants.
			ApplySizeConstraints(ppTabGroup, layout);

			PPItemUtils.SetTabbedControlGroup(ppTabGroup, layout);
			_ppToLayout[ppTabGroup] = layout;

			return layout;
		}

		#endregion

		#region Tab pages

		/// <summary>
		/// Adds one tab page and its groups, each placed by its own RelativeTo settings. An empty
		/// caption becomes a single space. After the last group, an EmptySpaceItem is inserted to
		/// its right to take up the remaining width.
		/// </summary>
		private LayoutControlGroup CreateLayoutTabPageFromPP(TabbedControlGroup parentTabbedControlGroup, PPTabPage ppTabPage)
		{
			LayoutControlGroup layout = parentTabbedControlGroup.AddTabPage();
			layout.Tag = ppTabPage;
			layout.Name = Guid.NewGuid().ToString("N");

			layout.Text = (string.IsNullOrEmpty(ppTabPage.Text) ? " " : ppTabPage.Text);

			BaseLayoutItem previousItem = null;
			foreach (PPGroup ppGroup in ppTabPage.Groups)
			{
				previousItem = CreateLayoutGroupFromPP(layout, ppGroup);
			}

			if (previousItem != null)
			{
				EmptySpaceItem item = new EmptySpaceItem();
				item.Name = Guid.NewGuid().ToString("N");
				layout.AddItem(item, previousItem, InsertType.Right);
			}

			PPItemUtils.SetLayoutControlGroup(ppTabPage, layout);
			_ppToLayout[ppTabPage] = layout;

			return layout;
		}

		#endregion

		#region Groups

		/// <summary>
		/// Adds a group into parentLayoutControlGroup, next to the layout element of
		/// ppGroup.LayoutInfo.RelativeTo in the given direction, then adds its items in order. An
		/// EmptySpaceItem below the last created item takes up spare height.
		/// </summary>
		private LayoutControlGroup CreateLayoutGroupFromPP(LayoutControlGroup parentLayoutControlGroup, PPGroup ppGroup)
		{
			LayoutControlGroup layout = parentLayoutControlGroup.AddGroup(GetLayoutItemForPP(ppGroup.LayoutInfo.RelativeTo, parentLayoutControlGroup), (InsertType)ppGroup.LayoutInfo.RelativeToDirection);
			layout.Tag = ppGroup;
			layout.Name = Guid.NewGuid().ToString("N");

			layout.Text = (string.IsNullOrEmpty(ppGroup.Text) ? " " : ppGroup.Text);

			BaseLayoutItem previousItem = null;
			foreach (PPItem ppItem in ppGroup.Items)
			{
				// Once the group holds 199 layout items, a red item captioned TooManyItemsInGroup
				// is added below the last one, and the remaining items of this group are not
				// built.
				if (layout.Items.Count == 199)
				{
					// 'Two Axis Trackbar' has stack overflow while executing the  system.windows.forms resourcereader2(reader, task, stamp, immutable)
					// when there are more PPItems than 199. (oder mehr?)
					LayoutControlItem item = new LayoutControlItem();
					item.Text = ParametersControlResources.TooManyItemsInGroup;
					item.Padding = new Padding(0);
					item.AppearanceItemCaption.BackColor = Color.Red;
					item.AppearanceItemCaption.ForeColor = Color.White;
					layout.AddItem(item, previousItem, InsertType.Bottom);

					previousItem = item;
					break;
				}
				previousItem = CreateLayoutControlItemFromPP(layout, ppItem);
			}

			if (previousItem != null)
			{
				EmptySpaceItem item = new EmptySpaceItem();
				item.Name = Guid.NewGuid().ToString("N");
				layout.AddItem(item, previousItem, InsertType.Bottom);
			}

			ApplySizeConstraints(ppGroup, layout);

			PPItemUtils.SetLayoutControlGroup(ppGroup, layout);
			_ppToLayout[ppGroup] = layout;

			return layout;
		}

		#endregion

		#region Items

		/// <summary>
		/// Creates the editor for one presentation item and wraps it in a layout item, placed
		/// relative to another presentation element.
		/// </summary>
		private LayoutControlItem CreateLayoutControlItemFromPP(LayoutControlGroup parentLayoutControlGroup, PPItem ppItem)
		{
			// An editor named Null, or a missing attribute, means nothing is shown for this item:
			// the caller receives null and no layout item is registered.
			if (ppItem.Editor == "Null" || ppItem.Attribute == null)
			{
				return null;
			}

			Control editorControl = CreateEditorControl(ppItem.Attribute, ppItem.Editor, ppItem.AuxProperties, ppItem.Name, ppItem.HelpContext);
			editorControl.Name = Guid.NewGuid().ToString("N");

			LayoutControlItem layout = new LayoutControlItem();
			layout.Tag = ppItem;
			layout.Name = Guid.NewGuid().ToString("N");

			layout.Control = editorControl;
			// A checkbox carries the item name as its own text, set in CreateBoolCheckEdit, so its
			// layout caption is a single space and the name is not shown twice.
			layout.Text = (editorControl is BoolCheckEditAttributeEditorControl ? " " : ppItem.Name);
			layout.Padding = new Padding(1);

			ApplySizeConstraints(ppItem, layout);

			// Added only after the size constraints are set. RelativeTo resolves through
			// _ppToLayout, so it must point at an element built earlier.
			parentLayoutControlGroup.AddItem(layout, GetLayoutItemForPP(ppItem.LayoutInfo.RelativeTo, parentLayoutControlGroup), (InsertType)ppItem.LayoutInfo.RelativeToDirection);

			PPItemUtils.SetLayoutControlItem(ppItem, layout);
			_ppToLayout[ppItem] = layout;

			return layout;
		}

		#endregion

		#region Apply size constraints

		/// <summary>
		/// When all four values of the definition are zero, the element is pinned to 200 by 20 for
		/// both minimum and maximum. For example, min 0x0 and max 0x0 become min 200x20 and max
		/// 200x20. Any single non-zero value means the definition is used as given, zeros included.
		/// </summary>
		private void ApplySizeConstraints(PPTabGroup ppTabGroup, TabbedControlGroup tabbedControlGroup)
		{
			PPSize min = ppTabGroup.LayoutInfo.MinimumSize;
			PPSize max = ppTabGroup.LayoutInfo.MaximumSize;
			if (min.Width == 0 && min.Height == 0 && max.Width == 0 && max.Height == 0)
			{
				min = new PPSize(200, 20);
				max = new PPSize(200, 20);
			}
			tabbedControlGroup.MinSize = new Size(min.Width, min.Height);
			tabbedControlGroup.MaxSize = new Size(max.Width, max.Height);
		}

		/// <summary>
		/// Groups follow the same all-zero default rule as tab groups.
		/// </summary>
		private void ApplySizeConstraints(PPGroup ppGroup, LayoutControlGroup layoutControlGroup)
		{
			PPSize min = ppGroup.LayoutInfo.MinimumSize;
			PPSize max = ppGroup.LayoutInfo.MaximumSize;
			if (min.Width == 0 && min.Height == 0 && max.Width == 0 && max.Height == 0)
			{
				min = new PPSize(200, 20);
				max = new PPSize(200, 20);
			}
			layoutControlGroup.MinSize = new Size(min.Width, min.Height);
			layoutControlGroup.MaxSize = new Size(max.Width, max.Height);
		}

		/// <summary>
		/// For items, the custom constraint type is set first, and the limits apply to the hosted
		/// editor through ControlMinSize and ControlMaxSize rather than to the whole item with its
		/// caption. The all-zero default is the same 200 by 20.
		/// </summary>
		private void ApplySizeConstraints(PPItem ppItem, LayoutControlItem layoutControlItem)
		{
			PPSize min = ppItem.LayoutInfo.MinimumSize;
			PPSize max = ppItem.LayoutInfo.MaximumSize;
			if (min.Width == 0 && min.Height == 0 && max.Width == 0 && max.Height == 0)
			{
				min = new PPSize(200, 20);
				max = new PPSize(200, 20);
			}
			layoutControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
			layoutControlItem.ControlMinSize = new Size(min.Width, min.Height);
			layoutControlItem.ControlMaxSize = new Size(max.Width, max.Height);
		}

		#endregion

		#region Find layout by parameter presentation

		/// <summary>
		/// Looks up the layout element built for a presentation element. It returns null for a null
		/// argument or for an element not yet built in the current pass.
		/// </summary>
		private BaseLayoutItem GetLayoutItemForPP(PPBase ppBase, LayoutControlGroup parentLayoutControlGroup)
		{
			BaseLayoutItem layoutItem = null;

			if (ppBase == null)
			{
				return layoutItem;
			}

			if (_ppToLayout.TryGetValue(ppBase, out layoutItem))
			{
				return layoutItem;
			}

			return layoutItem;
		}

		#endregion

		#region Transfer enabled/visible-condition

		/// <summary>
		/// Copies enabled/visible state from the whole presentation tree to the layout in one
		/// batched layout update. It does nothing without a selection or a root presentation. With
		/// forceRefreshEditValues, every editor value is also re-read from the object.
		/// </summary>
		private void TransferUpdatedConditions(bool forceRefreshEditValues)
		{
			if (SelectedObject == null)
			{
				return;
			}

			PPTabGroup rootPP = SelectedObject.RootPP;

			if (rootPP == null)
			{
				return;
			}

			layoutControl.BeginUpdate();

			try
			{
				TransferEnabledVisibleFromPPTabGroupToLayout(rootPP, forceRefreshEditValues);
			}
			finally
			{
				layoutControl.EndUpdate();
				layoutControl.LayoutChanged();
			}
		}

		/// <summary>
		/// Returns early when no tabbed group was recorded for this element, so nothing is touched
		/// before a build. The tab group takes only visibility; Enabled is applied from the pages
		/// downwards.
		/// </summary>
		private bool TransferEnabledVisibleFromPPTabGroupToLayout(PPTabGroup ppTabGroup, bool forceRefreshEditValues)
		{
			bool changed = false;
			if (PPItemUtils.GetTabbedControlGroup(ppTabGroup) == null)
			{
				return changed;
			}

			PPItemUtils.GetTabbedControlGroup(ppTabGroup).Visibility = (ppTabGroup.Visible ? LayoutVisibility.Always : LayoutVisibility.Never);

			foreach (PPTabPage ppTabPage in ppTabGroup.TabPages)
			{
				changed |= TransferEnabledVisibleFromPPTabPageToLayout(ppTabPage, forceRefreshEditValues);
			}

			return changed;
		}

		/// <summary>
		/// Pages and groups take both Enabled and Visible. Not visible maps to
		/// LayoutVisibility.Never, which removes them from the layout.
		/// </summary>
		private bool TransferEnabledVisibleFromPPTabPageToLayout(PPTabPage ppTabPage, bool forceRefreshEditValues)
		{
			bool changed = false;

			PPItemUtils.GetLayoutControlGroup(ppTabPage).Enabled = ppTabPage.Enabled;
			PPItemUtils.GetLayoutControlGroup(ppTabPage).Visibility = (ppTabPage.Visible ? LayoutVisibility.Always : LayoutVisibility.Never);

			foreach (PPGroup ppGroup in ppTabPage.Groups)
			{
				changed |= TransferEnabledVisibleFromPPGroupToLayout(ppGroup, forceRefreshEditValues);
			}

			return changed;
		}

		private bool TransferEnabledVisibleFromPPGroupToLayout(PPGroup ppGroup, bool forceRefreshEditValues)
		{
			bool changed = false;

			PPItemUtils.GetLayoutControlGroup(ppGroup).Enabled = ppGroup.Enabled;
			PPItemUtils.GetLayoutControlGroup(ppGroup).Visibility = (ppGroup.Visible ? LayoutVisibility.Always : LayoutVisibility.Never);

			foreach (PPItem ppItem in ppGroup.Items)
			{
				changed |= TransferEnabledVisibleFromPPItemToLayout(ppItem, forceRefreshEditValues);
			}

			return changed;
		}

		/// <summary>
		/// Items that got no layout item are skipped. Enabled goes to the editor control, while
		/// Visible goes to the layout item.
		/// </summary>
		private bool TransferEnabledVisibleFromPPItemToLayout(PPItem ppItem, bool forceRefreshEditValues)
		{
			bool changed = false;

			if (PPItemUtils.GetLayoutControlItem(ppItem) == null)
			{
				return false;
			}

			var oldVisibility = PPItemUtils.GetLayoutControlItem(ppItem).Visibility;
			PPItemUtils.GetLayoutControlItem(ppItem).Control.Enabled = ppItem.Enabled;
			PPItemUtils.GetLayoutControlItem(ppItem).Visibility = (ppItem.Visible ? LayoutVisibility.Always : LayoutVisibility.Never);

			// The value write is made under the lock, so it does not produce a command. The value
			// passes through ToPercentage like every other display update.
			if (forceRefreshEditValues)
			{
				IAttributeEditorControl editorControl = PPItemUtils.GetLayoutControlItem(ppItem).Control as IAttributeEditorControl;
				if (editorControl != null)
				{
					_inUpdatingAttributeValueLockCount++;
					editorControl.EditValue = ToPercentage(SelectedObject.GetAttributeValue(ppItem.Attribute), ppItem.Attribute);
					_inUpdatingAttributeValueLockCount--;
				}
			}

			return changed;
		}

		#endregion

		#endregion

		#region Attribute editor constructors

        /// <summary>
        /// Creates the actual control that allows editing an attribute.
        /// </summary>
        /// <param name="attribute">The attribute.</param>
        /// <param name="editor">The editor name used for Parameter Presentation.</param>
        /// <param name="auxProperties">Auxilliary properties used for Parameter Presentation.</param>
        /// <param name="itemName">The item name (used for checkbox text).</param>
        /// <returns>The editor control.</returns>
		private Control CreateEditorControl(IAttribute attribute, string editor, IDictionary<string, string> auxProperties, string itemName, string helpContext)
		{
			Control editorControl = CreateEditorControlCore(attribute, editor, auxProperties, itemName);

			// Help settings are applied to each editor, with its own help context, or with
			// the generic one if it has none.
			if (editorControl != null && _helpProvider != null)
			{
				_helpProvider.SetHelpNavigator(editorControl, HelpNavigator.Topic);
				_helpProvider.SetHelpKeyword(editorControl, string.IsNullOrEmpty(helpContext) ? _genericHelpContext : helpContext);
				_helpProvider.SetShowHelp(editorControl, true);
			}

			return editorControl;
		}

		/// <summary>
		/// An explicit editor name from the presentation wins; otherwise the data type picks a
		/// default. For example, an Integer attribute without an editor name gets IntegerSpinEdit.
		/// Names not listed below, and data types without a default, end up as the red no-editor
		/// label.
		/// </summary>
		private Control CreateEditorControlCore(IAttribute attribute, string editor, IDictionary<string, string> auxProperties, string itemName)
		{
			#region Get editor type, if not already specified

			if (string.IsNullOrEmpty(editor))
			{
				switch (attribute.DataType)
				{
					case AttributeDataType.Bool: editor = "BoolCheckEdit"; break;
					case AttributeDataType.Color: editor = "Color"; break;
					case AttributeDataType.Enum: editor = "EnumComboBox"; break;
					case AttributeDataType.Double: editor = "FloatSpinEdit"; break;
					case AttributeDataType.Integer: editor = "IntegerSpinEdit"; break;
					case AttributeDataType.String: editor = "StringTextEdit"; break;
				}
			}

			#endregion

			// The current value is read once here and handed to the factory as its initial edit
			// value.
			var value = _selectedObject.GetAttributeValue(attribute);

			switch (editor)
			{
				case "BoolCheckEdit": return CreateBoolCheckEdit(attribute, itemName, value);
				case "Color": return CreateColorAttributeEditor2(attribute, value);
				case "EnumComboBox": return CreateEnumComboBox(attribute, value);
				case "EnumRadioGroup": return CreateEnumRadioGroup(attribute, value);
				case "FloatSpinEdit": return CreateFloatSpinEdit(attribute, auxProperties, value);
				case "IntegerSpinEdit": return CreateIntegerSpinEdit(attribute, auxProperties, value);
				case "IntegerTrackbar": return CreateIntegerTrackBar(attribute, value);
				case "IntegerTrackbar2": return CreateIntegerTrackBar2(attribute, value);
				case "IntegerTrackbar3": return CreateIntegerTrackBar3(attribute, value);
                case "IntegerTrackbar4": return CreateIntegerTrackBar4(attribute, value);
				case "IntegerTime": return CreateIntegerTime(attribute, value);
				case "StringTextEdit": return CreateStringTextEdit(attribute, value);
			}

			return CreateNoEditorFoundLabel(attribute);
		}

		#endregion

		#region Individual controls

		/// <summary>
		/// Every factory follows the same order: create the editor, set the initial value, attach
		/// the menu manager and the read-only flag, connect the change handler, then register it in
		/// the mapping. The initial value is set before ConnectHandlers, and during a rebuild the
		/// lock is held as well, so it never becomes a command. Null stays null; anything else goes
		/// through Convert.ToBoolean.
		/// </summary>
		private Control CreateBoolCheckEdit(IAttribute attribute, string itemName, object editValue)
		{
			BoolCheckEditAttributeEditorControl editor = new BoolCheckEditAttributeEditorControl(attribute);

			if (object.ReferenceEquals(editValue, null))
			{
				((IAttributeEditorControl)editor).EditValue = null;
			}
			else
			{
				((IAttributeEditorControl)editor).EditValue = Convert.ToBoolean(editValue);
			}

			// The bar manager supplies the editor's context menu.
			editor.MenuManager = (IDXMenuManager)barManager;
			((IAttributeEditorControl)editor).ReadOnly = attribute.ParameterTemplate.ParameterType.IsReadOnly;
			// The item name becomes the checkbox text; the layout caption for this editor is left
			// blank.
			editor.Text = itemName;

			ConnectHandlers(editor, _selectedObject, attribute);

			_attributeToControlsMapping[attribute] = editor;

			return editor;
		}

		private Control CreateColorAttributeEditor2(IAttribute attribute, object editValue)
		{
			ColorAttributeEditorControl2 editor = new ColorAttributeEditorControl2(attribute);

			// Non-null values are unboxed as DaliControl.Core.Color, so any other boxed type
			// throws InvalidCastException.
			if (object.ReferenceEquals(editValue, null))
			{
				((IAttributeEditorControl)editor).EditValue = null;
			}
			else
			{
				((IAttributeEditorControl)editor).EditValue = (DaliControl.Core.Color)editValue;
			}

			editor.MenuManager = (IDXMenuManager)barManager;
			((IAttributeEditorControl)editor).ReadOnly = attribute.ParameterTemplate.ParameterType.IsReadOnly;
			// Uses the parameter template name as its text.
			editor.Text = attribute.ParameterTemplate.Name;

			ConnectHandlers(editor, _selectedObject, attribute);

			_attributeToControlsMapping[attribute] = editor;

			return editor;
		}

		/// <summary>
		/// The enum editor receives the selected object, just as FillCombobox does on later
		/// refreshes in UpdateDynamicEnumEditors.
		/// </summary>
		private Control CreateEnumComboBox(IAttribute attribute, object editValue)
		{
			EnumAttribute enumAttribute = attribute as EnumAttribute;
			EnumComboBoxAttributeEditorControl editor = new EnumComboBoxAttributeEditorControl(enumAttribute, SelectedObject);

			if (editValue == null)
				((IAttributeEditorControl)editor).EditValue = null;
			else
				((IAttributeEditorControl)editor).EditValue = editValue;
			editor.MenuManager = (IDXMenuManager)barManager;
			((IAttributeEditorControl)editor).ReadOnly = attribute.ParameterTemplate.ParameterType.IsReadOnly;

			ConnectHandlers(editor, _selectedObject, attribute);

			_attributeToControlsMapping[attribute] = editor;

			return editor;
		}

        /// <summary>
        /// Follows CreateEnumComboBox step for step, with the radio group editor control.
        /// </summary>
        private Control CreateEnumRadioGroup(IAttribute attribute, object editValue)
        {
            EnumAttribute enumAttribute = attribute as EnumAttribute;
            EnumRadioGroupAttributeEditorControl editor = new EnumRadioGroupAttributeEditorControl(enumAttribute, SelectedObject);

            if (editValue == null)
                ((IAttributeEditorControl)editor).EditValue = null;
            else
                ((IAttributeEditorControl)editor).EditValue = editValue;

            editor.MenuManager = (IDXMenuManager)barManager;
            ((IAttributeEditorControl)editor).ReadOnly = attribute.ParameterTemplate.ParameterType.IsReadOnly;

            ConnectHandlers(editor, _selectedObject, attribute);

            _attributeToControlsMapping[attribute] = editor;

            return editor;
        }

		/// <summary>
		/// Builds a decimal spin editor. The optional aux properties increment and unit are read as
		/// an invariant-culture number and as plain text, so an increment of 0.5 must be written
		/// with a dot. Without them the step is 1 and the unit is empty, and a malformed increment
		/// throws FormatException from float.Parse.
		/// </summary>
		private Control CreateFloatSpinEdit(IAttribute attribute, IDictionary<string, string> auxProperties, object editValue)
		{
			DoubleAttribute doubleAttribute = attribute as DoubleAttribute;
			FloatSpinEditAttributeEditorControl editor = new FloatSpinEditAttributeEditorControl(attribute);

			float increment = (auxProperties.ContainsKey("increment") ? float.Parse(auxProperties["increment"], System.Globalization.NumberFormatInfo.InvariantInfo) : 1.0f);
			string unit = (auxProperties.ContainsKey("unit") ? auxProperties["unit"] : string.Empty);

			if (doubleAttribute != null)
			{
				// UpdateDoubleSpinEditMinMax already catches MinMaxException from SetMinMax. This
				// outer catch covers GetMinValue and GetMaxValue, which run outside that inner
				// try. Either way the editor ends up disabled through ForcedDisable.
				try
				{
					UpdateDoubleSpinEditMinMax(doubleAttribute, editor);
				}
				catch (MinMaxException ex)
				{
					Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Controls\\ParametersControl.cs", 935u, this.GetType().Name, ex, ex.Message);
					editor.ForcedDisable();
				}
			}

			editor.Properties.Increment = (decimal)increment;
			editor.Unit = unit;

			// ToPercentage returns Double values unchanged even in percent mode, so doubles are
			// always shown raw.
			if (object.ReferenceEquals(editValue, null))
			{
				((IAttributeEditorControl)editor).EditValue = null;
			}
			else
			{
				((IAttributeEditorControl)editor).EditValue = ToPercentage(Convert.ToDouble(editValue), attribute);
			}

			editor.MenuManager = (IDXMenuManager)barManager;
			((IAttributeEditorControl)editor).ReadOnly = attribute.ParameterTemplate.ParameterType.IsReadOnly;

			ConnectHandlers(editor, _selectedObject, attribute);

			_attributeToControlsMapping[attribute] = editor;

			return editor;
		}

		/// <summary>
		/// Like the float version, but the increment is parsed with int.Parse, so it must be a
		/// whole number such as 5. In percent mode, both the range and the value are shown as
		/// percent.
		/// </summary>
		private Control CreateIntegerSpinEdit(IAttribute attribute, IDictionary<string, string> auxProperties, object editValue)
		{
			IntegerAttribute integerAttribute = attribute as IntegerAttribute;
			IntegerSpinEditAttributeEditorControl editor = new IntegerSpinEditAttributeEditorControl(attribute);

			int increment = (auxProperties.ContainsKey("increment") ? int.Parse(auxProperties["increment"], System.Globalization.NumberFormatInfo.InvariantInfo) : 1);
			string unit = (auxProperties.ContainsKey("unit") ? auxProperties["unit"] : string.Empty);

			if (integerAttribute != null)
			{
				try
				{
					UpdateIntegerSpinEditMinMax(integerAttribute, editor);
				}
				catch (MinMaxException ex)
				{
					Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Controls\\ParametersControl.cs", 988u, this.GetType().Name, ex, ex.Message);
					editor.ForcedDisable();
				}
			}

			editor.Properties.Increment = (decimal)increment;
			editor.Unit = unit;

			if (object.ReferenceEquals(editValue, null))
			{
				((IAttributeEditorControl)editor).EditValue = null;
			}
			else
			{
				((IAttributeEditorControl)editor).EditValue = ToPercentage(Convert.ToInt32(editValue), attribute);
			}

			editor.MenuManager = (IDXMenuManager)barManager;
			((IAttributeEditorControl)editor).ReadOnly = attribute.ParameterTemplate.ParameterType.IsReadOnly;

			ConnectHandlers(editor, _selectedObject, attribute);

			_attributeToControlsMapping[attribute] = editor;

			return editor;
		}

		/// <summary>
		/// The track bar factories differ only in their control class. They take no increment or
		/// unit, and their range and value go through the same percent conversion as the integer
		/// spin editor.
		/// </summary>
		private Control CreateIntegerTrackBar(IAttribute attribute, object editValue)
		{
			IntegerAttribute integerAttribute = attribute as IntegerAttribute;
			IntegerTrackBarAttributeEditorControl editor = new IntegerTrackBarAttributeEditorControl(attribute);

			if (integerAttribute != null)
			{
				try
				{
					UpdateIntegerTrackBarMinMax(integerAttribute, editor);
				}
				catch (MinMaxException ex)
				{
					Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Controls\\ParametersControl.cs", 1034u, this.GetType().Name, ex, ex.Message);
					editor.ForcedDisable();
				}
			}

			if (object.ReferenceEquals(editValue, null))
			{
				((IAttributeEditorControl)editor).EditValue = null;
			}
			else
			{
                ((IAttributeEditorControl)editor).EditValue = ToPercentage(Convert.ToInt32(editValue), attribute);
			}

			editor.MenuManager = (IDXMenuManager)barManager;
			((IAttributeEditorControl)editor).ReadOnly = attribute.ParameterTemplate.ParameterType.IsReadOnly;

			ConnectHandlers(editor, _selectedObject, attribute);

			_attributeToControlsMapping[attribute] = editor;

			return editor;
		}

		/// <summary>
		/// Same steps for the second track bar control class.
		/// </summary>
		private Control CreateIntegerTrackBar2(IAttribute attribute, object editValue)
		{
			IntegerAttribute integerAttribute = attribute as IntegerAttribute;
			IntegerTrackBarAttributeEditorControl2 editor = new IntegerTrackBarAttributeEditorControl2(attribute);

			if (integerAttribute != null)
			{
				try
				{
					UpdateIntegerTrackBar2MinMax(integerAttribute, editor);
				}
				catch (MinMaxException ex)
				{
					Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Controls\\ParametersControl.cs", 1077u, this.GetType().Name, ex, ex.Message);
					editor.ForcedDisable();
				}
			}

			if (object.ReferenceEquals(editValue, null))
			{
				((IAttributeEditorControl)editor).EditValue = null;
			}
			else
			{
                ((IAttributeEditorControl)editor).EditValue = ToPercentage(Convert.ToInt32(editValue), attribute);
			}

			editor.MenuManager = barManager;
			((IAttributeEditorControl)editor).ReadOnly = attribute.ParameterTemplate.ParameterType.IsReadOnly;

			ConnectHandlers(editor, _selectedObject, attribute);

			_attributeToControlsMapping[attribute] = editor;

			return editor;
		}

		/// <summary>
		/// Same steps for the third track bar control class.
		/// </summary>
		private Control CreateIntegerTrackBar3(IAttribute attribute, object editValue)
		{
			IntegerAttribute integerAttribute = attribute as IntegerAttribute;
			IntegerTrackBarAttributeEditorControl3 editor = new IntegerTrackBarAttributeEditorControl3(attribute);

			if (integerAttribute != null)
			{
				try
				{
					UpdateIntegerTrackBar3MinMax(integerAttribute, editor);
				}
				catch (MinMaxException ex)
				{
					Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Controls\\ParametersControl.cs", 1120u, this.GetType().Name, ex, ex.Message);
					editor.ForcedDisable();
				}
			}

			if (object.ReferenceEquals(editValue, null))
			{
				((IAttributeEditorControl)editor).EditValue = null;
			}
			else
			{
                ((IAttributeEditorControl)editor).EditValue = ToPercentage(Convert.ToInt32(editValue), attribute);
			}

			editor.MenuManager = barManager;
			((IAttributeEditorControl)editor).ReadOnly = attribute.ParameterTemplate.ParameterType.IsReadOnly;

			ConnectHandlers(editor, _selectedObject, attribute);

			_attributeToControlsMapping[attribute] = editor;

			return editor;
		}

        /// <summary>
        /// Same steps for the fourth track bar control class.
        /// </summary>
        private Control CreateIntegerTrackBar4(IAttribute attribute, object editValue)
        {
            IntegerAttribute integerAttribute = attribute as IntegerAttribute;
            IntegerTrackBarAttributeEditorControl4 editor = new IntegerTrackBarAttributeEditorControl4(attribute);

            if (integerAttribute != null)
            {
                try
                {
                    UpdateIntegerTrackBar4MinMax(integerAttribute, editor);
                }
                catch (MinMaxException ex)
                {
                    Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Controls\\ParametersControl.cs", 1163u, this.GetType().Name, ex, ex.Message);
                    editor.ForcedDisable();
                }
            }

            if (object.ReferenceEquals(editValue, null))
            {
                ((IAttributeEditorControl)editor).EditValue = null;
            }
            else
            {
                ((IAttributeEditorControl)editor).EditValue = ToPercentage(Convert.ToInt32(editValue), attribute);
            }

            editor.MenuManager = barManager;
            ((IAttributeEditorControl)editor).ReadOnly = attribute.ParameterTemplate.ParameterType.IsReadOnly;

            ConnectHandlers(editor, _selectedObject, attribute);

            _attributeToControlsMapping[attribute] = editor;

            return editor;
        }

		/// <summary>
		/// The time editor takes the raw integer: neither its value nor its range passes through
		/// the percent conversion.
		/// </summary>
		private Control CreateIntegerTime(IAttribute attribute, object editValue)
		{
			IntegerAttribute integerAttribute = attribute as IntegerAttribute;
			IntegerTimeAttributeEditorControl editor = new IntegerTimeAttributeEditorControl(attribute);

			if (integerAttribute != null)
			{
				try
				{
					UpdateIntegerTimeMinMax(integerAttribute, editor);
				}
				catch (MinMaxException ex)
				{
					Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Controls\\ParametersControl.cs", 1206u, this.GetType().Name, ex, ex.Message);
					editor.ForcedDisable();
				}
			}

			if (object.ReferenceEquals(editValue, null))
			{
				((IAttributeEditorControl)editor).EditValue = null;
			}
			else
			{
				((IAttributeEditorControl)editor).EditValue = Convert.ToInt32(editValue);
			}

			editor.MenuManager = (IDXMenuManager)barManager;
			((IAttributeEditorControl)editor).ReadOnly = attribute.ParameterTemplate.ParameterType.IsReadOnly;

			ConnectHandlers(editor, _selectedObject, attribute);

			_attributeToControlsMapping[attribute] = editor;

			return editor;
		}

		/// <summary>
		/// Any non-null value is turned into text with Convert.ToString.
		/// </summary>
		private Control CreateStringTextEdit(IAttribute attribute, object editValue)
		{
			StringTextEditAttributeEditorControl editor = new StringTextEditAttributeEditorControl(attribute);

			if (object.ReferenceEquals(editValue, null))
			{
				((IAttributeEditorControl)editor).EditValue = null;
			}
			else
			{
				((IAttributeEditorControl)editor).EditValue = Convert.ToString(editValue);
			}

			editor.MenuManager = (IDXMenuManager)barManager;
			((IAttributeEditorControl)editor).ReadOnly = attribute.ParameterTemplate.ParameterType.IsReadOnly;

			ConnectHandlers(editor, _selectedObject, attribute);

			_attributeToControlsMapping[attribute] = editor;

			return editor;
		}

		/// <summary>
		/// Fallback for unknown editor names: a small red label whose tooltip names the parameter
		/// template id, shown through the super-tip tooltip controller. It is not added to the
		/// mapping, so it never receives updates.
		/// </summary>
		private Control CreateNoEditorFoundLabel(IAttribute attribute)
		{
			LabelControl label = new LabelControl();
			label.Text = ParametersControlResources.NoEditor;
			label.AutoSizeMode = LabelAutoSizeMode.Vertical;
			label.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			label.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
			label.Appearance.TextOptions.VAlignment = VertAlignment.Center;
			label.Appearance.Font = new Font(label.Appearance.Font.FontFamily, 8);
			label.Appearance.ForeColor = Color.Red;
			label.ShowToolTips = true;
			label.ToolTip = string.Format(ParametersControlResources.NoEditorFor, attribute.ParameterTemplate.Id);
			label.ToolTipController = toolTipController;
			return label;
		}

		#endregion

		#region Establish connections between editors and attributes

		/// <summary>
		/// Wires a user edit back to the model. The lambda captures selectedObj and attribute at
		/// build time, so the editor always writes to the object it was built for. Programmatic
		/// writes are filtered out by the lock. A real edit converts the displayed value back from
		/// percent, asks the object for the commands that set it and adds them to the
		/// CommandManager.
		/// </summary>
		private void ConnectHandlers(IAttributeEditorControl editor, IAttributed selectedObj, IAttribute attribute)
		{
			editor.EditValueChanged += (sender, e) =>
			{
				if (_inUpdatingAttributeValueLockCount > 0)
				{
					return;
				}

				IAttributeEditorControl ctrl = sender as IAttributeEditorControl;

				if (object.ReferenceEquals(selectedObj, null) || object.ReferenceEquals(ctrl, null))
				{
					return;
				}

				// One value can produce several commands; all of them are added in order.
				List<ICommand> commands = selectedObj.CreateSetAttributeValueCommands(attribute, FromPercentage(ctrl.EditValue, attribute));
				// The lock covers the adding of the commands, so attribute events raised meanwhile
				// are not written back into this or any other editor.
				_inUpdatingAttributeValueLockCount++;
				foreach (ICommand command in commands)
				{
					CommandManager.Instance.Add(command);
				}
				_inUpdatingAttributeValueLockCount--;

				// When the editor reports SetMarker, a marker named by the SetAttributeValue
				// resource is set. This also triggers CommandManager_MarkerSet and its enum
				// refresh.
				if (e.SetMarker)
				{
					CommandManager.Instance.SetMarker(ParametersControlResources.SetAttributeValue);
				}

				// Ranges are read from the selected object, so after a change to an attribute
				// flagged SupportsMinMax, every editor's range is recomputed.
				if (attribute.SupportsMinMax)
				{
					UpdateAllMinMax();
				}
			};
		}

		#endregion

		#region Update min/max constraints

		/// <summary>
		/// The bounds are fetched from the attribute for the current object. For doubles
		/// ToPercentage returns them unchanged, so the range stays in raw units. A MinMaxException
		/// from SetMinMax disables the editor instead of propagating.
		/// </summary>
		private void UpdateDoubleSpinEditMinMax(DoubleAttribute doubleAttribute, FloatSpinEditAttributeEditorControl editorControl)
		{
			object minObj = doubleAttribute.GetMinValue(SelectedObject);
			object maxObj = doubleAttribute.GetMaxValue(SelectedObject);

			try
			{
				editorControl.SetMinMax((double)ToPercentage(Convert.ToDouble(minObj), doubleAttribute), (double)ToPercentage(Convert.ToDouble(maxObj), doubleAttribute));
			}
			catch (MinMaxException ex)
			{
				Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Controls\\ParametersControl.cs", 1343u, this.GetType().Name, ex, ex.Message);
				editorControl.ForcedDisable();
			}
		}

		/// <summary>
		/// In percent mode both bounds are converted, so the range uses the same units as the
		/// displayed value; the results come back boxed as int and are unboxed by the casts. A null
		/// bound becomes 0 through Convert.ToInt32.
		/// </summary>
		private void UpdateIntegerSpinEditMinMax(IntegerAttribute integerAttribute, IntegerSpinEditAttributeEditorControl editorControl)
		{
			object minObj = integerAttribute.GetMinValue(SelectedObject);
			object maxObj = integerAttribute.GetMaxValue(SelectedObject);

			try
			{
				if (IsPercentModeEnabled(integerAttribute))
				{
					editorControl.SetMinMax((int)ToPercentage(Convert.ToInt32(minObj), integerAttribute), (int)ToPercentage(Convert.ToInt32(maxObj), integerAttribute));
				}
				else
				{
					editorControl.SetMinMax(Convert.ToInt32(minObj), Convert.ToInt32(maxObj));
				}
			}
			catch (MinMaxException ex)
			{
				Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Controls\\ParametersControl.cs", 1370u, this.GetType().Name, ex, ex.Message);
				editorControl.ForcedDisable();
			}
		}

		private void UpdateIntegerTrackBarMinMax(IntegerAttribute integerAttribute, IntegerTrackBarAttributeEditorControl editorControl)
		{
			object minObj = integerAttribute.GetMinValue(SelectedObject);
			object maxObj = integerAttribute.GetMaxValue(SelectedObject);

			try
			{
				if (IsPercentModeEnabled(integerAttribute))
				{
					editorControl.SetMinMax((int)ToPercentage(Convert.ToInt32(minObj), integerAttribute), (int)ToPercentage(Convert.ToInt32(maxObj), integerAttribute));
				}
				else
				{
					editorControl.SetMinMax(Convert.ToInt32(minObj), Convert.ToInt32(maxObj));
				}
			}
			catch (MinMaxException ex)
			{
				Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Controls\\ParametersControl.cs", 1397u, this.GetType().Name, ex, ex.Message);
				editorControl.ForcedDisable();
			}
		}

		private void UpdateIntegerTrackBar2MinMax(IntegerAttribute integerAttribute, IntegerTrackBarAttributeEditorControl2 editorControl)
		{
			object minObj = integerAttribute.GetMinValue(SelectedObject);
			object maxObj = integerAttribute.GetMaxValue(SelectedObject);

			try
			{
				if (IsPercentModeEnabled(integerAttribute))
				{
					editorControl.SetMinMax((int)ToPercentage(Convert.ToInt32(minObj), integerAttribute), (int)ToPercentage(Convert.ToInt32(maxObj), integerAttribute));
				}
				else
				{
					editorControl.SetMinMax(Convert.ToInt32(minObj), Convert.ToInt32(maxObj));
				}
			}
			catch (MinMaxException ex)
			{
				Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Controls\\ParametersControl.cs", 1424u, this.GetType().Name, ex, ex.Message);
				editorControl.ForcedDisable();
			}
		}

		private void UpdateIntegerTrackBar3MinMax(IntegerAttribute integerAttribute, IntegerTrackBarAttributeEditorControl3 editorControl)
		{
			object minObj = integerAttribute.GetMinValue(SelectedObject);
			object maxObj = integerAttribute.GetMaxValue(SelectedObject);

			try
			{
				if (IsPercentModeEnabled(integerAttribute))
				{
					editorControl.SetMinMax((int)ToPercentage(Convert.ToInt32(minObj), integerAttribute), (int)ToPercentage(Convert.ToInt32(maxObj), integerAttribute));
				}
				else
				{
					editorControl.SetMinMax(Convert.ToInt32(minObj), Convert.ToInt32(maxObj));
				}
			}
			catch (MinMaxException ex)
			{
				Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Controls\\ParametersControl.cs", 1451u, this.GetType().Name, ex, ex.Message);
				editorControl.ForcedDisable();
			}
		}

        private void UpdateIntegerTrackBar4MinMax(IntegerAttribute integerAttribute, IntegerTrackBarAttributeEditorControl4 editorControl)
        {
            object minObj = integerAttribute.GetMinValue(SelectedObject);
            object maxObj = integerAttribute.GetMaxValue(SelectedObject);

            try
            {
                if (IsPercentModeEnabled(integerAttribute))
                {
                    editorControl.SetMinMax((int)ToPercentage(Convert.ToInt32(minObj), integerAttribute), (int)ToPercentage(Convert.ToInt32(maxObj), integerAttribute));
                }
                else
                {
                    editorControl.SetMinMax(Convert.ToInt32(minObj), Convert.ToInt32(maxObj));
                }
            }
            catch (MinMaxException ex)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Controls\\ParametersControl.cs", 1478u, this.GetType().Name, ex, ex.Message);
                editorControl.ForcedDisable();
            }
        }

		private void UpdateIntegerTimeMinMax(IntegerAttribute integerAttribute, IntegerTimeAttributeEditorControl editorControl)
		{
			object minObj = integerAttribute.GetMinValue(SelectedObject);
			object maxObj = integerAttribute.GetMaxValue(SelectedObject);

			try
			{
				editorControl.SetMinMax(Convert.ToInt32(minObj), Convert.ToInt32(maxObj));
			}
			catch (MinMaxException ex)
			{
				Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Controls\\ParametersControl.cs", 1496u, this.GetType().Name, ex, ex.Message);
				editorControl.ForcedDisable();
			}
		}

		/// <summary>
		/// Re-applies the ranges of every numeric editor in the mapping, dispatching on the editor
		/// class. The lock is held so that any value change an editor makes while its range is
		/// reset does not create a command.
		/// </summary>
		private void UpdateAllMinMax()
		{
			_inUpdatingAttributeValueLockCount++;
			foreach (KeyValuePair<IAttribute, IAttributeEditorControl> mapping in _attributeToControlsMapping)
			{
				if (mapping.Value is FloatSpinEditAttributeEditorControl)
				{
					FloatSpinEditAttributeEditorControl doubleSpinEdit = (FloatSpinEditAttributeEditorControl)mapping.Value;
					UpdateDoubleSpinEditMinMax((DoubleAttribute)mapping.Key, doubleSpinEdit);
				}
				else if (mapping.Value is IntegerSpinEditAttributeEditorControl)
				{
					IntegerSpinEditAttributeEditorControl integerSpinEdit = (IntegerSpinEditAttributeEditorControl)mapping.Value;
					UpdateIntegerSpinEditMinMax((IntegerAttribute)mapping.Key, integerSpinEdit);
				}
				else if (mapping.Value is IntegerTimeAttributeEditorControl)
				{
					IntegerTimeAttributeEditorControl integerTime = (IntegerTimeAttributeEditorControl)mapping.Value;
					UpdateIntegerTimeMinMax((IntegerAttribute)mapping.Key, integerTime);
				}
				else if (mapping.Value is IntegerTrackBarAttributeEditorControl)
				{
					IntegerTrackBarAttributeEditorControl integerTrackBar = (IntegerTrackBarAttributeEditorControl)mapping.Value;
					UpdateIntegerTrackBarMinMax((IntegerAttribute)mapping.Key, integerTrackBar);
				}
				else if (mapping.Value is IntegerTrackBarAttributeEditorControl2)
				{
					IntegerTrackBarAttributeEditorControl2 integerTrackBar2 = (IntegerTrackBarAttributeEditorControl2)mapping.Value;
					UpdateIntegerTrackBar2MinMax((IntegerAttribute)mapping.Key, integerTrackBar2);
				}
				else if (mapping.Value is IntegerTrackBarAttributeEditorControl3)
				{
					IntegerTrackBarAttributeEditorControl3 integerTrackBar3 = (IntegerTrackBarAttributeEditorControl3)mapping.Value;
					UpdateIntegerTrackBar3MinMax((IntegerAttribute)mapping.Key, integerTrackBar3);
				}
                else if (mapping.Value is IntegerTrackBarAttributeEditorControl4)
                {
                    IntegerTrackBarAttributeEditorControl4 integerTrackBar4 = (IntegerTrackBarAttributeEditorControl4)mapping.Value;
                    UpdateIntegerTrackBar4MinMax((IntegerAttribute)mapping.Key, integerTrackBar4);
                }
			}
			_inUpdatingAttributeValueLockCount--;
		}

		#endregion

		#region Updating dynamic enum sources

		/// <summary>
		/// If smt. changed, the editors for enums may need to be updated.
		/// </summary>
		private void UpdateDynamicEnumEditors()
		{
			// Refills every enum editor from the selected object and resets its value under the
			// lock, so the reset is not taken as a user edit.
			_inUpdatingAttributeValueLockCount++;

			foreach (KeyValuePair<IAttribute, IAttributeEditorControl> keyValuePair in _attributeToControlsMapping)
			{
				IEnumAttributeEditorControl control = keyValuePair.Value as IEnumAttributeEditorControl;

				if (control != null)
				{
					control.FillCombobox(SelectedObject);

					// must be done after the FillCombobox, otherwise the callback
					// EditValueChangedEventArgs will not be fired because 
					// (i think) the value is already the same as the new value.
					control.EditValue = SelectedObject.GetAttributeValue(keyValuePair.Key);
				}
			}

			_inUpdatingAttributeValueLockCount--;
		}

		#endregion

		#region Parameter percentage conversion

		/// <summary>
		/// Percent mode is the per-item aux property PercentMode, parsed by bool.Parse. "true" in
		/// any letter case enables it, and any other text throws FormatException. A missing key, or
		/// no presentation item for the attribute, leaves it off. The lookup scans the presentation
		/// tree on every call.
		/// </summary>
		private bool IsPercentModeEnabled(IAttribute attribute)
		{
			PPItem ppItem = GetPPItemForAttribute(attribute);
			if (ppItem == null)
			{
				return false;
			}

			bool percentMode = false;
			string percentModeString;
            if (ppItem.AuxProperties.TryGetValue("PercentMode", out percentModeString))
            {
                percentMode = bool.Parse(percentModeString);
            }

			return percentMode;
		}

		/// <summary>
		/// Turns a stored value into the displayed one. Only Integer attributes in percent mode
		/// change, through IdentificationBase.Dali2Percent. Every other listed data type is
		/// returned as is, and any data type outside the switch throws NotImplementedException.
		/// </summary>
		private object ToPercentage(object attributeValue, IAttribute attribute)
		{
			if (!IsPercentModeEnabled(attribute))
			{
				return attributeValue;
			}

			switch (attribute.DataType)
			{
				case AttributeDataType.Bool:
				case AttributeDataType.Color:
				case AttributeDataType.Double:
				case AttributeDataType.Enum:
				case AttributeDataType.String:
					return attributeValue;
				case AttributeDataType.Integer:
                    {
                        int intValue = System.Convert.ToInt32(attributeValue);
                        return IdentificationBase.Dali2Percent(intValue);
                    }
				default:
					throw new NotImplementedException("Unhandled attribute data type");
			}
		}

		/// <summary>
		/// Inverse of ToPercentage for values coming from an editor. An integer percentage is
		/// converted with Percent2Dali, then clamped to the attribute's current range. For example,
		/// with min 10 and max 200, a converted 250 gives Math.Max(10, 250) = 250, then
		/// Math.Min(200, 250) = 200.
		/// </summary>
		private object FromPercentage(object percentage, IAttribute attribute)
		{
			if (!IsPercentModeEnabled(attribute))
			{
				return percentage;
			}

			switch (attribute.DataType)
			{
				case AttributeDataType.Bool:
				case AttributeDataType.Color:
				case AttributeDataType.Double:
				case AttributeDataType.Enum:
				case AttributeDataType.String:
					return percentage;
				case AttributeDataType.Integer:
					int perc = System.Convert.ToInt32(percentage);
					int min = System.Convert.ToInt32(attribute.GetMinValue(SelectedObject));
					int max = System.Convert.ToInt32(attribute.GetMaxValue(SelectedObject));
					int tmpDALI = IdentificationBase.Percent2Dali(perc);
					tmpDALI = Math.Min(max, Math.Max(min, tmpDALI));
					return tmpDALI;
				default:
					throw new NotImplementedException("Unhandled attribute data type");
			}
		}

		#endregion

		#region Helper function(s)

		/// <summary>
		/// Walks the tab pages, groups and items of the selected object's root presentation and
		/// returns the first item bound to this attribute by reference, or null if none is. It
		/// needs a selection that has a root presentation.
		/// </summary>
		private PPItem GetPPItemForAttribute(IAttribute attribute)
		{
			foreach (PPTabPage tabPage in SelectedObject.RootPP.TabPages)
			{
				foreach (PPGroup group in tabPage.Groups)
				{
					foreach (PPItem item in group.Items)
					{
						if (item.Attribute == attribute)
						{
							return item;
						}
					}
				}
			}

			return null;
		}

		#endregion

		#region Properties

		public IAttributed SelectedObject
		{
			get { return _selectedObject; }
		}

		/// <summary>
		/// Assigning a different provider switches help off for this control on the old provider,
		/// then turns on topic help with the generic keyword on the new one. Assigning the same
		/// provider again does nothing.
		/// </summary>
		public HelpProvider HelpProvider
		{
			get { return _helpProvider; }
			set
			{
				if (!object.ReferenceEquals(_helpProvider, value))
				{
					if (_helpProvider != null)
					{
						_helpProvider.SetShowHelp(this, false);
					}
				
					_helpProvider = value;
				
					if (_helpProvider != null)
					{
						_helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
						_helpProvider.SetHelpKeyword(this, _genericHelpContext);
						_helpProvider.SetShowHelp(this, true);
					}
				}
			}
		}

		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupRoot;
		private DevExpress.XtraLayout.LayoutControl layoutControl;
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraEditors.PanelControl panelControlSelectedObjectInfo;
		private DevExpress.XtraEditors.LabelControl labelControlSelectedObjectName;
		private DevExpress.XtraEditors.PanelControl panelControlSelectedObjectSymbol;
		private DevExpress.XtraEditors.SimpleButton simpleButtonDebugAttributeValues;
		private DevExpress.XtraEditors.SimpleButton simpleButtonDebugPP;
		private DevExpress.Utils.ToolTipController toolTipController;

		/// <summary>
		/// Disposes the designer's component container, which owns the bar manager and the tooltip
		/// controller.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				CommandManager.Instance.BeforeUndo -= CommandManager_BeforeUndo;
				CommandManager.Instance.AfterUndo -= CommandManager_AfterUndo;
				CommandManager.Instance.BeforeRedo -= CommandManager_BeforeRedo;
				CommandManager.Instance.AfterRedo -= CommandManager_AfterRedo;
				CommandManager.Instance.MarkerSet -= CommandManager_MarkerSet;
				DynamicParameterItemsUpdater.UpdateFinished -= DynamicParameterItemsUpdater_UpdateFinished;
				PPCreator.EnabledVisibleFinalized -= PPCreator_EnabledVisibleFinalized;
				Project.Instance.BeforeLoadOrClear -= Project_BeforeLoadOrClear;
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: a layout control that hosts the generated editors, and a header panel
		/// with the symbol, the name label and the two debug buttons. The bar manager's dock
		/// controls are placed on this control, and the same bar manager serves as menu manager for
		/// the editors.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParametersControl));
			this.layoutControlGroupRoot = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.panelControlSelectedObjectInfo = new DevExpress.XtraEditors.PanelControl();
			this.simpleButtonDebugPP = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonDebugAttributeValues = new DevExpress.XtraEditors.SimpleButton();
			this.labelControlSelectedObjectName = new DevExpress.XtraEditors.LabelControl();
			this.panelControlSelectedObjectSymbol = new DevExpress.XtraEditors.PanelControl();
			this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlSelectedObjectInfo)).BeginInit();
			this.panelControlSelectedObjectInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlSelectedObjectSymbol)).BeginInit();
			this.SuspendLayout();
			// layoutControlGroupRoot
			resources.ApplyResources(this.layoutControlGroupRoot, "layoutControlGroupRoot");
			this.layoutControlGroupRoot.GroupBordersVisible = false;
			this.layoutControlGroupRoot.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroupRoot.Name = "layoutControlGroupRoot";
			this.layoutControlGroupRoot.Size = new System.Drawing.Size(507, 222);
			this.layoutControlGroupRoot.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroupRoot.TextVisible = false;
			// layoutControl
			this.layoutControl.AllowCustomizationMenu = false;
			this.layoutControl.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
			this.layoutControl.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
			this.layoutControl.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
			this.layoutControl.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
			resources.ApplyResources(this.layoutControl, "layoutControl");
			this.layoutControl.Name = "layoutControl";
			this.layoutControl.Root = this.layoutControlGroupRoot;
			// barManager
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.MaxItemId = 0;
			// panelControlSelectedObjectInfo
			this.panelControlSelectedObjectInfo.Controls.Add(this.simpleButtonDebugPP);
			this.panelControlSelectedObjectInfo.Controls.Add(this.simpleButtonDebugAttributeValues);
			this.panelControlSelectedObjectInfo.Controls.Add(this.labelControlSelectedObjectName);
			this.panelControlSelectedObjectInfo.Controls.Add(this.panelControlSelectedObjectSymbol);
			resources.ApplyResources(this.panelControlSelectedObjectInfo, "panelControlSelectedObjectInfo");
			this.panelControlSelectedObjectInfo.Name = "panelControlSelectedObjectInfo";
			// simpleButtonDebugPP
			resources.ApplyResources(this.simpleButtonDebugPP, "simpleButtonDebugPP");
			this.simpleButtonDebugPP.Name = "simpleButtonDebugPP";
			this.simpleButtonDebugPP.Click += new System.EventHandler(this.simpleButtonDebugPP_Click);
			// simpleButtonDebugAttributeValues
			resources.ApplyResources(this.simpleButtonDebugAttributeValues, "simpleButtonDebugAttributeValues");
			this.simpleButtonDebugAttributeValues.Name = "simpleButtonDebugAttributeValues";
			this.simpleButtonDebugAttributeValues.Click += new System.EventHandler(this.simpleButtonDebugAttributeValues_Click);
			// labelControlSelectedObjectName
			resources.ApplyResources(this.labelControlSelectedObjectName, "labelControlSelectedObjectName");
			this.labelControlSelectedObjectName.Appearance.Options.UseTextOptions = true;
			this.labelControlSelectedObjectName.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControlSelectedObjectName.Name = "labelControlSelectedObjectName";
			// panelControlSelectedObjectSymbol
			resources.ApplyResources(this.panelControlSelectedObjectSymbol, "panelControlSelectedObjectSymbol");
			this.panelControlSelectedObjectSymbol.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlSelectedObjectSymbol.Name = "panelControlSelectedObjectSymbol";
			this.panelControlSelectedObjectSymbol.Paint += new System.Windows.Forms.PaintEventHandler(this.panelControlSelectedObjectSymbol_Paint);
			// toolTipController
			this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
			// ParametersControl
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl);
			this.Controls.Add(this.panelControlSelectedObjectInfo);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "ParametersControl";
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlSelectedObjectInfo)).EndInit();
			this.panelControlSelectedObjectInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControlSelectedObjectSymbol)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
