/*
 * Builds the context menus, custom drawing, drag-and-drop and key handling for the bus-structure
 * and functions trees of the structure panel. The flow is the same in each case: a popup or drag
 * handler reads the tree node under the pointer and fills command objects, and a click, drop or
 * key handler passes one command to CommandManager.Instance.Add and then sets a marker with a
 * resource text. The popup handlers and their item handlers share the _delete… and
 * _scanDevicesCommand fields and the command instances from CommandBindingsManager. The menu must
 * therefore be prepared before an item is clicked. The inUpdatingCheckEnableDisableDevice and
 * _treeChangeByUserAction flags tell code-driven changes apart from user changes.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DaliControl.CommandInfrastructure;
using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Common;
using DaliControl.Core.Devices;
using DaliControl.Core.Devices.Commands;
using DaliControl.Core.Functions;
using DaliControl.Core.Functions.Commands;
using DaliControl.Core.Groups;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.Selections;
using DaliControl.Core.StructureTrees;
using DaliControl.Core.StructureTrees.Nodes;
using DaliControl.Core.VirtualDevices;
using DaliControl.Controls.PlanningView;
using DaliControl.Controls.StructureTree;
using DaliControl.Properties;
using DaliControl.Resources.Controls;
using DaliControl.Symbols;
using DevExpress.XtraTreeList.Nodes.Operations;
using DaliControl.Core.Repository;
using DaliControl.Util;
using IdentificationUserControlBase = DaliControl.Resources.Controls.Identify.IdentificationUserControlBase;

namespace DaliControl.Controls
{
	/// <summary>
	/// Elekrionische Strukturbäume (Liegenschaft, Raumstruktur, Busstruktur, Funktionen)
	/// </summary>
	public partial class StructureTreeControl : XtraUserControl, ISelectionBindable
	{
		/// <summary>
		/// Runs each time the bus-tree context menu opens. It rebuilds the command targets for the
		/// node under the pointer and sets whether each item is enabled and visible.
		/// </summary>
		private void busTopologyTree_PreparePopupMenu(object sender, PreparePopupMenuEventArgs e)
		{
			// contextMenusLock works as a counter. Any value above zero switches off the whole
			// menu and skips all the setup below.
			if (contextMenusLock > 0)
			{
				e.DisableEntireMenu = true;
				return;
			}

			#region nur auf sichtbarkeit testen
			if (e.TreeNode is BuildingStructureTreeNode)
			{
			    // ReSharper disable once UnusedVariable
				IBuilding testBuilding = ((BuildingStructureTreeNode)e.TreeNode).Building;
			}
			// ReSharper disable once UnusedVariable
			var testDeviceNode = e.TreeNode as DeviceStructureTreeNode;
			#endregion

			// These fields are cleared first, so a node that is not a device leaves every device
			// command null, and the item-enabled checks below turn false.
			_deleteDeviceCommand = null;
			_deleteDeviceTreeCommand = null;
			DeviceStructureTreeNode deviceStructureTreeNode = null;

			_scanDevicesCommand = null;
			if (e.TreeNode is DeviceStructureTreeNode)
			{
				_deleteDeviceCommand = new DeleteDeviceCommand();
				_deleteDeviceTreeCommand = new DeleteDeviceProxyCommand();
				// The scan command is one shared instance from CommandBindingsManager rather than
				// a new object, so its Device is bound again on every popup.
				_scanDevicesCommand = CommandBindingsManager.Instance.GetCommandByType<ScanDevicesCommand>();
				deviceStructureTreeNode = (DeviceStructureTreeNode)e.TreeNode;
				_deleteDeviceCommand.Device = deviceStructureTreeNode.Device;
				_scanDevicesCommand.Device = deviceStructureTreeNode.Device;
				_deleteDeviceTreeCommand.Device = deviceStructureTreeNode.Device;
			}
			// An item is enabled only when identify mode is not locked, a command exists because
			// the node is a device, and that command's CanExecute agrees.
			barButtonItemDeleteDevice.Enabled = !Forms.MainForm.Instance.IsIdentifyLocked && _deleteDeviceCommand != null && _deleteDeviceCommand.CanExecute(CommandManager.Instance.Environment);
			barButtonItemDeleteDeviceTree.Enabled = !Forms.MainForm.Instance.IsIdentifyLocked && _deleteDeviceTreeCommand != null && _deleteDeviceTreeCommand.CanExecute(CommandManager.Instance.Environment);
			// Enable/disable has no CanExecute check. It is allowed for any real device node
			// except those whose class is VirtualFunctionNoFunction, None or DeviceproxyNoTree.
			barCheckItemEnableDisableDevice.Enabled = !Forms.MainForm.Instance.IsIdentifyLocked && _scanDevicesCommand != null && _scanDevicesCommand.Device.DeviceClass != XmlLibraryMappingFunctions.DeviceClass.VirtualFunctionNoFunction && _scanDevicesCommand.Device.DeviceClass != XmlLibraryMappingFunctions.DeviceClass.None && _scanDevicesCommand.Device.DeviceClass != XmlLibraryMappingFunctions.DeviceClass.DeviceproxyNoTree;

			// Visibility is a separate gate from Enabled. An item whose command needs a higher
			// user level than the current one is hidden entirely, not greyed out.
			barCheckItemEnableDisableDevice.Visibility = UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(DisableDeviceCommand))) ? BarItemVisibility.Always : BarItemVisibility.Never;

			barButtonItemDeleteDeviceTree.Visibility = UserLevelChecks.RequiredUserLevelSatisfied(
				RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(DeleteDeviceProxyCommand))) ? BarItemVisibility.Always : BarItemVisibility.Never;

			barButtonItemDeleteDevice.Visibility = UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(DeleteDeviceCommand))) ? BarItemVisibility.Always : BarItemVisibility.Never;

			barButtonItemBustopologyGotoParent.Enabled = structureTrees[TreeType.BusStructure].CanGotoParent();


			// The flag is raised while Checked is set from code, so
			// barCheckItemEnableDisableDevice_CheckedChanged returns at once instead of queuing a
			// DisableDeviceCommand.
			inUpdatingCheckEnableDisableDevice = true;
			barCheckItemEnableDisableDevice.Checked = (deviceStructureTreeNode != null) && deviceStructureTreeNode.Device.Disabled;
			inUpdatingCheckEnableDisableDevice = false;

			RenameCommonCommand renameCommand = CommandBindingsManager.Instance.GetCommandByType<RenameCommonCommand>();
			// The shared rename command targets the device only on device nodes; on any other node
			// its Common is null, while Enabled still follows the node's CanEditName.
			renameCommand.Common = (deviceStructureTreeNode != null) ? deviceStructureTreeNode.Device : null;
			renameCommand.Enabled = e.TreeNode != null && e.TreeNode.CanEditName;

			barCheckItemDeviceIsLinked.Visibility = BarItemVisibility.Never;
			barCheckItemDeviceIsLinked.Checked = false;

			if (e.TreeNode is DeviceStructureTreeNode)
			{
				var sNode = (DeviceStructureTreeNode)e.TreeNode;
				// The flag is set to false here, so the Administrator level alone decides whether
				// the linked check item is shown below.
				var manualOrAdminMode = false;

				if ((Globals.CurrentUserLevel == CommandUserLevel.Developer) || manualOrAdminMode)               // Administrator				
				{
					barCheckItemDeviceIsLinked.Visibility = BarItemVisibility.Always;
					// The item is checked when the device already has a VirtualDevice attached,
					// meaning it is linked to a planned device.
					barCheckItemDeviceIsLinked.Checked = sNode.Device.VirtualDevice != null;
				}
			}

		}

		private void barCheckItemEnableDisableDevice_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			// Returns early when the change came from code during popup setup rather than from a
			// user click.
			if (inUpdatingCheckEnableDisableDevice) return;

			inUpdatingCheckEnableDisableDevice = true;

			// Takes the device from the bus tree's selected node, not from a field set at popup
			// time.
			DeviceStructureTreeNode sn = structureTrees[TreeType.BusStructure].SelectedNode as DeviceStructureTreeNode;
			IDevice device = sn.Device;
			// Toggles the current state: a device that is enabled now gets Disabled = true, and a
			// disabled one gets false.
			DisableDeviceCommand disableDeviceCommand = new DisableDeviceCommand { Disabled = !device.Disabled, Device = device };

			CommandManager.Instance.Add(disableDeviceCommand);
			CommandManager.Instance.SetMarker(Resources.Controls.StructureTreeControl.SetDisableDeviceCommand);

			inUpdatingCheckEnableDisableDevice = false;
		}

		private void barButtonItemDeleteDevice_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Asks for confirmation first; choosing No leaves the command unqueued.
			if (CommandManager.Instance.Environment.DisplayYesNoMessageBox(Resources.Controls.StructureTreeControl_.DeleteDeviceCommand.DeleteDevice,
					Resources.Controls.StructureTreeControl_.DeleteDeviceCommand.ProceedDeleteDevice) == YesNoResult.No) return;

			// The command was built when the popup opened. It stays null when the menu was opened
			// on a node that is not a device.
			if (_deleteDeviceCommand != null)
			{
				CommandManager.Instance.Add(_deleteDeviceCommand);
				CommandManager.Instance.SetMarker(Resources.Controls.StructureTreeControl.MarkerDeleteDevice);
			}
		}

		/// <summary>
		/// Same confirm-then-add flow as the device delete, but for the DeleteDeviceProxyCommand
		/// prepared in the popup handler.
		/// </summary>
		private void barButtonItemDeleteDeviceTree_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (CommandManager.Instance.Environment.DisplayYesNoMessageBox(Resources.Controls.StructureTreeControl_.DeleteDeviceProxyCommand.DeleteDeviceTree,
					Resources.Controls.StructureTreeControl_.DeleteDeviceProxyCommand.ProceedDeleteDeviceTree) == YesNoResult.No) return;

			if (_deleteDeviceTreeCommand != null)
			{
				CommandManager.Instance.Add(_deleteDeviceTreeCommand);
				CommandManager.Instance.SetMarker(Resources.Controls.StructureTreeControl.MarkerDeleteDeviceTree);
			}
		}

		private void busTopologyTree_StructureTreeCutomDrawGetData(object sender, StructureTreeCustomDrawDataEventArgs e)
		{
			var deviceNode = e.Node as DeviceStructureTreeNode;
			if (deviceNode != null)
			{
				// Device nodes take their font style and colour from the symbol definition, chosen
				// by the device's current state. If the definition or the device is missing, the
				// event's defaults stay in place.
				Definition symbolDefinition = Manager.Instance[deviceNode.SymbolID];
				if (symbolDefinition != null && deviceNode.Device != null)
				{

					DeviceState deviceState = deviceNode.Device.GetDeviceState();
					var fontStyle = FontStyle.Regular;
					var color = Color.Black;
					// Regular black is passed in only as a starting value; the event is changed
					// only when GetFontStyleAndColor returns true.
					if (symbolDefinition.TextParams.GetFontStyleAndColor(deviceState, ref fontStyle, ref color))
					{
						e.Style = fontStyle;
						e.TextColor = color;
					}
				}
			}
			else
			{
				// Nodes that are not devices, such as building and room nodes, use the shared
				// building drawing logic.
				BuildingCustomDrawGetData(sender, e);
			}
		}

		/// <summary>
		/// Serves both DragEnter and DragOver. It starts from None and grants Move only when every
		/// link condition holds, so a refused drop never shows a move cursor.
		/// </summary>
		private void busTopologyTree_StructureTreeDragEnterOrOver(object sender, StructureTreeDragEventArgs e)
		{
			e.Effect = DragDropEffects.None;

			IDevice targetDevice = null;
			IVirtualDevice sourceVirtualDevice = null;

			var node = e.TargetNode as DeviceStructureTreeNode;
			if (node != null)
			{
				targetDevice = node.Device;
			}

			if (e.Data.GetDataPresent(typeof(DragPlanElementsSelection)))
			{
				var dragSelection = (DragPlanElementsSelection)e.Data.GetData(typeof(DragPlanElementsSelection));
				// Only a one-item drag can be linked; dragging two plan elements leaves
				// sourceVirtualDevice null and the effect None.
				if (dragSelection.Selection.Count == 1)
				{
					sourceVirtualDevice = dragSelection.Selection[0] as IVirtualDevice;
				}
			}

			// The target must be an identified bus device. A planned device can be linked only to
			// one that has really been found on the bus.
			if (targetDevice != null && targetDevice.Identified && sourceVirtualDevice != null)
			{
				var linkDeviceToVirtualDevice = new LinkVirtualDeviceToDeviceProxyCommand
				{ Device = targetDevice, VirtualDevice = sourceVirtualDevice };

				// A trial command is built only to ask CanExecute; it is never added to the
				// CommandManager here.
				var canLink = linkDeviceToVirtualDevice.CanExecute(CommandManager.Instance.Environment);

				if (canLink)
					e.Effect = DragDropEffects.Move;
			}
		}

		private void busTopologyTree_StructureTreeDragDrop(object sender, StructureTreeDragEventArgs e)
		{
			// The enter/over handler grants Move only for a device node and a single dragged
			// virtual device, which is the shape read here.
			IDevice targetDevice = (e.TargetNode as DeviceStructureTreeNode).Device;

			var dragSelection = (DragPlanElementsSelection)e.Data.GetData(typeof(DragPlanElementsSelection));
			var sourceVirtualDevice = dragSelection.Selection[0] as IVirtualDevice;

			var linkDeviceToVirtualDevice = new LinkVirtualDeviceToDeviceProxyCommand
				{ Device = targetDevice, VirtualDevice = sourceVirtualDevice };

			// Add reports whether the link command ran; the success and failure paths below depend
			// on that result.
			var success = CommandManager.Instance.Add(linkDeviceToVirtualDevice);
			if (success)
			{
				// After a link, the structure tree is refreshed and the planning view's move
				// offset reset to (0,0) before it is redrawn, so the plan shows the newly linked
				// element in place.
				Forms.MainForm.Instance.StructureTree.Refresh();
				if (Forms.MainForm.Instance.PlanningView.PlanElementsMover != null)
					Forms.MainForm.Instance.PlanningView.PlanElementsMover.SetOffset(new Point(0, 0));
				Forms.MainForm.Instance.PlanningView.InvalidateDrawing();
				Forms.MainForm.Instance.PlanningView.UpdateDrawing();
				CommandManager.Instance.SetMarker(Resources.Controls.StructureTreeControl.MarkerLinkVirtualDeviceToDevice);
				HelpMessageBox.HelpMessageBoxWrapper.ShowInfo(IdentificationUserControlBase.DeviceToVirtualDeviceLinkSuccessfull, IdentificationUserControlBase.ConnectDeviceWithVirtualDevice, "");
			}
			else
				CommandManager.Instance.Environment.HelpMessage(
					IdentificationUserControlBase.DeviceToVirtualDeviceLinkError,
					IdentificationUserControlBase.ConnectDeviceWithVirtualDevice, "ConnectNotPossibleId");
		}

		private void busTopologyTree_StructureTreeBeforeDoDragDrop(object sender, StructureTreeEventArgs e)
		{
			var deviceTreeNode = e.Node as DeviceStructureTreeNode;
			if (deviceTreeNode == null) return;

			IDevice targetDevice = deviceTreeNode.Device;

			// Dragging a device node starts blinking the planned devices it could link to. The
			// after-drag handler stops it, whether or not the drop happened.
			if (targetDevice != null) PlanningView.BlinkLinkableDevicesHelper.Start(targetDevice);
		}

		private void busTopologyTree_StructureTreeAfterDoDragDrop(object sender, StructureTreeEventArgs e)
		{
			PlanningView.BlinkLinkableDevicesHelper.Stop();
		}

		/// <summary>
		/// Prepares the functions-tree context menu. It resets the shared delete and disconnect
		/// commands, fills them for the node type under the pointer, and rebuilds the add-function
		/// submenu.
		/// </summary>
		public void functionsTree_PreparePopupMenu(object sender, PreparePopupMenuEventArgs e)
		{
			if (contextMenusLock > 0)
			{
				e.DisableEntireMenu = true;
				return;
			}
			// These command instances are shared and keep their targets between popups. Clearing
			// them first stops a stale function, group or device from being deleted or
			// disconnected from another node's menu.
			var cmdDeleteFunction = CommandBindingsManager.Instance.GetCommandByType<DeleteFunctionProxyCommand>();
			cmdDeleteFunction.Building = null;
			cmdDeleteFunction.Function = null;

			var cmdDisconnectGroupFromFunctionStub = CommandBindingsManager.Instance.GetCommandByType<DisconnectGroupFromFunctionStubCommand>();
			cmdDisconnectGroupFromFunctionStub.FunctionStub = null;
			cmdDisconnectGroupFromFunctionStub.Group = null;

			var cmdDisconnectVirtualDeviceFromFunctionStub = CommandBindingsManager.Instance.GetCommandByType<DisconnectVirtualDeviceFromFunctionStubCommand>();
			cmdDisconnectVirtualDeviceFromFunctionStub.FunctionStub = null;
			cmdDisconnectVirtualDeviceFromFunctionStub.VirtualDevice = null;

			ICommon common = null;
			// The submenu is emptied and refilled between BeginUpdate and EndUpdate on every
			// popup, so its items always match the clicked template group.
			barFunctionTreeAddFunctionSubItem.BeginUpdate();
			barFunctionTreeAddFunctionSubItem.ItemLinks.Clear();
			bool canAddFunction = false;
			if (e.TreeNode is FunctionTemplateGroupStructureTreeNode)
			{
				var treeNode = (FunctionTemplateGroupStructureTreeNode)e.TreeNode;

				string functionTemplateGroupId = treeNode.FunctionTemplateGroup.Id;
				var templates = Core.TemplateManager.TemplateManager.GetFunctionTemplatesByTemplateFunctionGroupId(functionTemplateGroupId);
				foreach (var template in templates)
				{
					// A template is listed if it is marked VisibleInAddMenu or invisible items are
					// shown globally. For example, a group whose three templates are all hidden
					// yields no items, canAddFunction stays false, and the submenu is disabled.
					if (Core.CoreGlobals.ShowInvisibleItems || template.VisibleInAddMenu)
					{
						canAddFunction = true;
						BarButtonItem item = new BarButtonItem(barManager, template.Name);
						// All items share one click handler; the template is stored on Tag so each
						// item can be told apart.
						item.ItemClick += GenericNewFunctionTemplateItemClick;
						item.Tag = template;

						item.Enabled = !Forms.MainForm.Instance.IsIdentifyLocked && UserLevelChecks.RequiredUserLevelSatisfied(
							RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddNewFunctionCommand)));

						var extendedParameterObject = new ExtendedParameterObject();
						item.Glyph = SymbolImageCollectionCache.Instance.Get(template.SymbolId, extendedParameterObject);

						barFunctionTreeAddFunctionSubItem.ItemLinks.Add(item);
					}
				}
			}
			else if (e.TreeNode is FunctionStructureTreeNode)
			{
				// Function deletion always targets the first building in the repository.
				var building = RepositoryService.GetBuildingRepository().First();
				var function = ((FunctionStructureTreeNode)e.TreeNode).Function;
				cmdDeleteFunction.Building = building;
				cmdDeleteFunction.Function = function;
				common = function;
			}
			else if (e.TreeNode is FunctionTreeVirtualDeviceStructureTreeNode)
			{
				var device = ((FunctionTreeVirtualDeviceStructureTreeNode)e.TreeNode).Device;
				common = device;
				// Virtual device and group nodes in this tree sit directly under a function stub
				// node; the parent's FunctionStub is the slot to disconnect them from.
				cmdDisconnectVirtualDeviceFromFunctionStub.FunctionStub = ((FunctionStubStructureTreeNode)e.TreeNode.Parent).FunctionStub;
				cmdDisconnectVirtualDeviceFromFunctionStub.VirtualDevice = device;
			}
			else if (e.TreeNode is FunctionTreeGroupStructureTreeNode)
			{
				var group = ((FunctionTreeGroupStructureTreeNode)e.TreeNode).GroupCommon;
				common = group;
				cmdDisconnectGroupFromFunctionStub.FunctionStub = ((FunctionStubStructureTreeNode)e.TreeNode.Parent).FunctionStub;
				cmdDisconnectGroupFromFunctionStub.Group = group;
			}
			else if (e.TreeNode is BuildingStructureTreeNode)
			{
				var building = ((BuildingStructureTreeNode)e.TreeNode).Building;
				common = building;
			}
			barFunctionTreeAddFunctionSubItem.EndUpdate();
			barFunctionTreeAddFunctionSubItem.Enabled = canAddFunction;

			var renameCommon = CommandBindingsManager.Instance.GetCommandByType<RenameCommonCommand>();
			renameCommon.Common = common;
			renameCommon.Enabled = e.TreeNode != null && e.TreeNode.CanEditName;

			// GotoParent for the functions tree is enabled only when that tree says it can move
			// up.
			barButtonItemFunctionsTreeGotoParent.Enabled = structureTrees[TreeType.Functions].CanGotoParent();
		}

		/// <summary>
		/// Checks the same conditions as the drag-over handler. A function stub node accepts the
		/// dragged connectable only if the user level allows connecting, identify mode is not
		/// locked and CanPotentiallyConnect agrees.
		/// </summary>
		private void functionsTree_StructureTreeDragEnter(object sender, StructureTreeDragEventArgs e)
		{
			e.Effect = DragDropEffects.None;

			if (Forms.MainForm.Instance.IsIdentifyLocked || !UserLevelChecks.RequiredUserLevelSatisfied(
				RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(ConnectElementToFunctionStubCommand)))) return;

			var dataConnectable = (IFunctionConnectable)e.Data.GetData(typeof(IFunctionConnectable));
			var node = e.TargetNode as FunctionStubStructureTreeNode;
			if (node != null)
			{
				IFunctionStub connected = node.FunctionStub;
				if (connected.CanPotentiallyConnect(dataConnectable))
				{
					e.Effect = DragDropEffects.Move;
				}
			}
		}

		private void functionsTree_StructureTreeDragOver(object sender, StructureTreeDragEventArgs e)
		{
			e.Effect = DragDropEffects.None;

			if (Forms.MainForm.Instance.IsIdentifyLocked || !UserLevelChecks.RequiredUserLevelSatisfied(
				RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(ConnectElementToFunctionStubCommand)))) return;

			// The data is read as an IFunctionConnectable on each move, and the effect is worked
			// out again for whichever node is under the pointer.
			var dataConnectable = (IFunctionConnectable)e.Data.GetData(typeof(IFunctionConnectable));
			var node = e.TargetNode as FunctionStubStructureTreeNode;
			if (node != null)
			{
				IFunctionStub connected = node.FunctionStub;
				if (connected.CanPotentiallyConnect(dataConnectable))
				{
					e.Effect = DragDropEffects.Move;
				}
			}
		}

		/// <summary>
		/// Checks the permission and CanPotentiallyConnect again at drop time before adding
		/// ConnectElementToFunctionStubCommand, instead of trusting the effect shown during the
		/// drag.
		/// </summary>
		private void functionsTree_StructureTreeDragDrop(object sender, StructureTreeDragEventArgs e)
		{
			if (Forms.MainForm.Instance.IsIdentifyLocked || !UserLevelChecks.RequiredUserLevelSatisfied(
				RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(ConnectElementToFunctionStubCommand)))) return;

			var dataConnectable = (IFunctionConnectable)e.Data.GetData(typeof(IFunctionConnectable));
			var node = e.TargetNode as FunctionStubStructureTreeNode;
			if (node != null)
			{
				IFunctionStub connected = node.FunctionStub;
				if (connected.CanPotentiallyConnect(dataConnectable))
				{
					CommandManager.Instance.Add(new ConnectElementToFunctionStubCommand { Connectable = dataConnectable, FunctionStub = connected });
					CommandManager.Instance.SetMarker(Resources.Controls.StructureTreeControl.ConnectElementToFunctionStub);
				}
			}
			// Reported as None whatever the outcome, so the drag source sees no move effect from
			// this drop.
			e.Effect = DragDropEffects.None;
		}

		private void functionsTree_StructureTreeKeyUp(object sender, StructureTreeKeyEventArgs e)
		{
			// Only the Delete key with a node selected does anything. The node type picks one of
			// three commands: delete a function, or disconnect a group or virtual device from its
			// parent stub.
			if (e.KeyCode != Keys.Delete) return;

			if (e.Node == null) return;

			if (Forms.MainForm.Instance.IsIdentifyLocked) return;

			var testNodeFunction = e.Node as FunctionStructureTreeNode;
			var testNodeGroup = e.Node as FunctionTreeGroupStructureTreeNode;
			var testNodeVirtualDevice = e.Node as FunctionTreeVirtualDeviceStructureTreeNode;

			if (testNodeFunction != null)
			{
				if (!UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(DeleteFunctionProxyCommand)))) return;
				IFunction function = ((FunctionStructureTreeNode)e.Node).Function;
				IRepository<IBuilding> repository = RepositoryService.GetBuildingRepository();
				// As in the context menu, the function is deleted from the first building in the
				// repository.
				IBuilding building = repository[0];
				var deleteCommand = new DeleteFunctionProxyCommand { Building = building, Function = function };
				CommandManager.Instance.Add(deleteCommand);
				CommandManager.Instance.SetMarker(Resources.Controls.StructureTreeControl.DeleteFunction);
			}
			else if (testNodeGroup != null)
			{
				if (!UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(DisconnectGroupFromFunctionStubCommand)))) return;
				IGroupCommon groupCommon = ((FunctionTreeGroupStructureTreeNode)e.Node).GroupCommon;
				IFunctionStub functionStub = (e.Node.Parent as FunctionStubStructureTreeNode).FunctionStub;
				CommandManager.Instance.Add(new DisconnectGroupFromFunctionStubCommand
				{ FunctionStub = functionStub, Group = groupCommon });
				CommandManager.Instance.SetMarker(Resources.Controls.StructureTreeControl.DisconnectGroupFromFunctionStub);
			}
			else if (testNodeVirtualDevice != null)
			{
				if (!UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(DisconnectVirtualDeviceFromFunctionStubCommand)))) return;
				IVirtualDevice virtualDevice = ((FunctionTreeVirtualDeviceStructureTreeNode)e.Node).Device;
				IFunctionStub functionStub = (e.Node.Parent as FunctionStubStructureTreeNode).FunctionStub;
				CommandManager.Instance.Add(new DisconnectVirtualDeviceFromFunctionStubCommand
				{ FunctionStub = functionStub, VirtualDevice = virtualDevice });
				CommandManager.Instance.SetMarker(Resources.Controls.StructureTreeControl.DisconnectVirtualDeviceFromFunctionStub);
			}
		}

		private void functionsTree_StructureTreeCustomDrawGetData(object sender, StructureTreeCustomDrawDataEventArgs e)
		{
			var functionNode = e.Node as FunctionStructureTreeNode;
			IFunction function = functionNode != null ? functionNode.Function : null;
			if (function != null)
			{
				// Starts from the event's current style and colour, so they stay unchanged unless
				// the symbol's text parameters change them for the function's check results.
				FontStyle fontStyle = e.Style;
				Color color = e.TextColor;

				Manager.Instance[e.Node.SymbolID].TextParams.GetFontStyleAndColor(function.FunctionCheckResults, ref  fontStyle, ref  color);
				e.Style = fontStyle;
				e.TextColor = color;
			}
			else
			{
				BuildingCustomDrawGetData(sender, e);
			}
		}

		void boundSelection_Changed(object sender, System.EventArgs e)
		{
			// Keeps the selected tree node in step with the bound selection whenever that
			// selection changes elsewhere.
			UpdateSelectedNodeFromSelection();
		}


		private void xtraTabControlTrees_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
		{
			// Switching tree tabs is blocked while identify mode is locked.
			e.Cancel = Forms.MainForm.Instance.IsIdentifyLocked;
		}

		private void xtraTabControlTrees_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			// The flag is raised around the CurrentTreeType assignment so its setter can tell a
			// user tab click from a change made in code. The page Tag holds the TreeType for each
			// tab.
			_treeChangeByUserAction = true;
			CurrentTreeType = (TreeType)e.Page.Tag;
			_treeChangeByUserAction = false;
		}

		private void barButtonItemRoomGotoParent_ItemClick(object sender, ItemClickEventArgs e)
		{
			structureTrees[TreeType.Rooms].GotoParent();
		}

		private void barButtonItemBustopologyGotoParent_ItemClick(object sender, ItemClickEventArgs e)
		{
			structureTrees[TreeType.BusStructure].GotoParent();
		}
	}
}
