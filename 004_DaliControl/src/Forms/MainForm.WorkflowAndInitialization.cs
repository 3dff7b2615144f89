/*
 * Runs the main window's reactions to the workflow, the structure trees, the undo/redo system and
 * the connected controller. Choosing a workflow view (OnWorkflowViewChanged) checks that the
 * controller is online, decides which dock panels and tree are shown, and can start the read-in or
 * download dialogs. Tree events flow back the other way: a user's tree switch sets WorkflowView,
 * and focus changes drive the planning view, the identification service, the selections and the
 * parameters panel. A counted identify lock and a stack of content controls are shared state that
 * must be used in matched begin/end and push/pop pairs. Initialize must run its steps in order.
 */
namespace DaliControl.Forms {
	using DaliControl.Controls.PlanningView.Tools.RoomSelectionTool;
	using DaliControl.Core.Selections;
	using DaliControl.Core.Selections.Commands;
	using DaliControl.Core.StructureTrees.Nodes;
	using Forms;
	using System.Linq;
	using System.IO;
	using Log;
	using DaliControl.Controls;
	using DaliControl.Symbols;
	using DaliControl.Core;
	using DaliControl.Core.Project;
	using DaliControl.Core.CommandInfrastructure;
	using DaliControl.Core.StructureTrees;
	using DaliControl.Forms.Main;
	using DaliControl.HelpMessageBox;
	using DaliControl.Properties;
	using DaliControl.Resources.Forms;
	using DaliControl.Util;
	using DaliControl.CommandInfrastructure;
	using DevExpress.XtraBars;
	using DevExpress.XtraBars.Docking;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using System;
	using System.Collections.Generic;
	using System.Configuration;
	using System.Diagnostics;
	using System.Drawing;
	using System.Windows.Forms;

	public partial class MainForm : DevExpress.XtraEditors.XtraForm	{

		/// <summary>
		/// Ends the locks on the undo and redo commands once the undo has finished. It then
		/// refreshes the command bindings, the trees, the parameters for the focused node of the
		/// current tree, and the menu, because the undo may have changed any of them.
		/// </summary>
		private void commandManager_AfterUndo(object sender, EventArgs e) {
			CommandBindingsManager.Instance.GetCommandByType<DaliControl.Core.Commands.UndoCommand>().EndLock();
			CommandBindingsManager.Instance.GetCommandByType<DaliControl.Core.Commands.RedoCommand>().EndLock();
			CommandBindingsManager.Instance.Update();
			structureTreeControl.UpdateTrees();
			UpdateParametersControl(structureTreeControl.GetTreeControl(structureTreeControl.CurrentTreeType).FocusedNode);

			UpdateMenu();
		}


		/// <summary>
		/// Locks the undo and redo commands for the whole redo and refreshes the bindings so their
		/// buttons reflect the lock; commandManager_AfterRedo must end both locks again.
		/// </summary>
		private static void commandManager_BeforeRedo(object sender, EventArgs e) {
			CommandBindingsManager.Instance.GetCommandByType<DaliControl.Core.Commands.UndoCommand>().BeginLock();
			CommandBindingsManager.Instance.GetCommandByType<DaliControl.Core.Commands.RedoCommand>().BeginLock();
			CommandBindingsManager.Instance.Update();
		}


		/// <summary>
		/// Releases the locks taken in commandManager_BeforeRedo, then refreshes bindings, trees,
		/// parameters and menu in the same order as after an undo.
		/// </summary>
		private void commandManager_AfterRedo(object sender, EventArgs e) {
			CommandBindingsManager.Instance.GetCommandByType<DaliControl.Core.Commands.UndoCommand>().EndLock();
			CommandBindingsManager.Instance.GetCommandByType<DaliControl.Core.Commands.RedoCommand>().EndLock();
			CommandBindingsManager.Instance.Update();
			structureTreeControl.UpdateTrees();
			UpdateParametersControl(structureTreeControl.GetTreeControl(structureTreeControl.CurrentTreeType).FocusedNode);

			UpdateMenu();
		}


		private void structureTreeControl_CurrentTreeTypeChanged(object sender, CurrentTreeTypeChangedEventArgs e) {
			// A switch to the tree type that is already current does nothing.
			if (e.PreviousTreeType == structureTreeControl.CurrentTreeType) {
				return;
			}

			// While the identify lock is held, tree switches made by the user are ignored;
			// switches made in code still go through.
			if (IsIdentifyLocked && e.TreeChangeByUserAction) {
				return;
			}

			UpdateDockPanelTreeContainerText();

			// Connection lines are only kept while the function tree is shown.
			if (structureTreeControl.CurrentTreeType != TreeType.Functions) {
				Core.VirtualDevices.ConnectedDevices.ClearConnectionLines();
			}
			// The function tree forces the room selection tool and locks it, so other tools cannot
			// be chosen there.
			if (structureTreeControl.CurrentTreeType == TreeType.Functions) {
				planningViewControl.CurrentTool = RoomSelectionTool.Instance;
				planningViewControl.LockCurrentTool();
			}
			else {
				// When the user returns from the function tree to the grouping tree, the tree's
				// selection binding is reset with null. For every non-function tree the tool is
				// unlocked before the arrow tool is assigned, which releases the lock taken on
				// entering the function tree.
				if (structureTreeControl.CurrentTreeType == TreeType.Groups && e.PreviousTreeType == TreeType.Functions) {
					((ISelectionBindable)structureTreeControl).Update(null);
				}
				planningViewControl.UnlockCurrentTool();
				planningViewControl.CurrentTool = DaliControl.Controls.PlanningView.Tools.ArrowTool.ArrowTool.Instance;
			}

			// GetTreeControl can return null here, so the parameters panel is only refreshed when
			// a control exists for the new tree type.
			StructureTreeBaseControl treeControl = structureTreeControl.GetTreeControl(structureTreeControl.CurrentTreeType);
			if (treeControl != null) {
				UpdateParametersControl(treeControl.FocusedNode);
			}

			// Only user-driven switches move the workflow view. Tree types with no case here leave
			// WorkflowView unchanged.
			if (e.TreeChangeByUserAction) {
				switch (structureTreeControl.CurrentTreeType) {
				case TreeType.Rooms:
					WorkflowView = WorkflowView.CreatePlan;
					break;
				case TreeType.DeviceSelection:
					WorkflowView = WorkflowView.PlaceDevices;
					break;
				case TreeType.Groups:
					WorkflowView = WorkflowView.Grouping;
					break;
				case TreeType.BusTopology:
					WorkflowView = WorkflowView.ReadInAndIdentify;
					break;
				case TreeType.Functions:
					WorkflowView = WorkflowView.SetFunctions;
					break;
				}
			}
		}


		private void structureTreeControl_StructureTreeFocusedNodeChanged(object sender, DaliControl.Controls.StructureTreeFocusedNodeChanged e) {
			// Focus changes in trees that are not currently shown are ignored, so hidden trees
			// cannot change the floor, the selection or the parameters.
			if (e.TreeType != structureTreeControl.CurrentTreeType) {
				return;
			}
			switch (e.TreeType) {
			case TreeType.Rooms:
				FloorStructureTreeNode floorNode = e.FocusedNode as FloorStructureTreeNode;
				// Only floor nodes change the shown floor. Focusing a building or another node in
				// the plan tree keeps the current floor.
				if (floorNode != null) {
					this.PlanningView.CurrentFloor = floorNode.Floor;
				}
				break;
			case TreeType.BusTopology:
				DeviceStructureTreeNode deviceNode = e.FocusedNode as DeviceStructureTreeNode;
				// Any node that is not a device, including no node at all, clears the selected
				// device in the identification service.
				if (deviceNode != null) {
					Core.Identify.IdentificationService.SetSelectedDevice(deviceNode.Device);
				}
				else {
					Core.Identify.IdentificationService.SetSelectedDevice(null);
				}
				break;
			case TreeType.Functions:
                // The FunctionConnectionElements selection is always cleared first, through the
                // command manager, so the device focused before does not stay selected.
                var clearSelectionCommand = new ClearSelectionCommand {Selection = SelectionManager.Instance.Get("FunctionConnectionElements")};
				Core.CommandInfrastructure.CommandManager.Instance.Add(clearSelectionCommand);
				FunctionTreeVirtualDeviceStructureTreeNode functionBaseDevice = e.FocusedNode as FunctionTreeVirtualDeviceStructureTreeNode;
				// The new selection is only set when the focused node carries a virtual device.
				// For example, focusing a function node without one leaves the selection empty.
				if (functionBaseDevice != null && functionBaseDevice.GetData() != null && functionBaseDevice.GetData() is Core.VirtualDevices.IVirtualDevice) {
					var setSelectionCommand = new SetSelectionCommand();
					setSelectionCommand.Selection = SelectionManager.Instance.Get("FunctionConnectionElements");
					setSelectionCommand.Selectables = new Dictionary<ISelectable, bool>();
					setSelectionCommand.Selectables.Add(functionBaseDevice.DataAsSelectable(), true);
					Core.CommandInfrastructure.CommandManager.Instance.Add(setSelectionCommand); 
				}

				// The function connections are refreshed for the focused node of the current tree.
				// This is the same tree that raised the event, because of the check at the top.
				this.structureTreeControl.UpdateFunctionConnectionsForFunctionTree(structureTreeControl.GetTreeControl(structureTreeControl.CurrentTreeType).FocusedNode);
				break;
			}
			// The parameters panel follows the focused node for every tree type, including types
			// not handled in the switch.
			UpdateParametersControl(e.FocusedNode);
		}


		void Globals_CurrentUserLevelChanged(object sender, System.EventArgs e) {
			UpdateCurrentUserLevelVisualization();
			// The Develop menu and the debug bar are shown only when the current user level meets
			// the Developer level, and they are hidden again when the level drops.
			this.barSubItemDevelop.Visibility = UserLevelChecks.RequiredUserLevelSatisfied(Globals.CurrentUserLevel, CommandUserLevel.Developer) 
			                                ? BarItemVisibility.Always 
			                                : BarItemVisibility.Never;
			this.barDebug.Visible = UserLevelChecks.RequiredUserLevelSatisfied(Globals.CurrentUserLevel, CommandUserLevel.Developer);
		}

		
		void planningViewControl_ContextMenuLocked(object sender, EventArgs e) {
			// Relays the planning view's context menu lock to the structure trees, so both show
			// context menus under the same condition.
			structureTreeControl.LockContextMenus();
		}


		void planningViewControl_ContextMenuUnlocked(object sender, EventArgs e) {
			structureTreeControl.UnlockContextMenus();
		}


		#region Avoid DockPanels to become active
		/// <summary>
		/// Every StartDocking is cancelled, so the user cannot drag panels into new dock positions;
		/// SetDockPanelVisibilities places them with DockTo and DockAsTab.
		/// </summary>
		private void dockManager_StartDocking(object sender, DockPanelCancelEventArgs e) {
			e.Cancel = true;
		}
		#endregion


		#region Identify Lock
		/// <summary>
		/// Locks the program until EndIdentifyLock is called.
		/// </summary>
		public void BeginIdentifyLock() {
			// The lock is counted so it can nest. Only the change from 0 to 1 refreshes the
			// bindings, workflow bar, status bar and listeners. For example, Begin, Begin, End
			// leaves the count at 1 with a single refresh.
			identifyLockCount++;

			if (identifyLockCount == 1) {
				CommandBindingsManager.Instance.Update();
				UpdateWorkflowBarItems();
				UpdateStatusBar();
				OnIdentifyLockedChanged();
			}
		}


		public void EndIdentifyLock() {
			// Must be paired with BeginIdentifyLock. Only the return to 0 refreshes the UI and
			// reports the change.
			identifyLockCount--;

			if (identifyLockCount == 0) {
				CommandBindingsManager.Instance.Update();
				UpdateWorkflowBarItems();
				UpdateStatusBar();
				OnIdentifyLockedChanged();
			}
		}
		#endregion


		#region Content Control Stack
		internal void PushContentControl(Control control) {
			// Saves the current content control before replacing it, so PopContentControl can
			// restore it. Every pop must follow a matching push.
			contentControlStack.Push(ContentControl);
			ContentControl = control;
		}


		internal void PopContentControl() {
			Control control = contentControlStack.Pop();
			ContentControl = control;
		}
		#endregion


		#region Connection to Devices
		protected System.Windows.Forms.DialogResult DoReadInAndIdentify() {
			// Stays None when no primary device is online, so no dialog was shown and nothing was
			// changed.
			System.Windows.Forms.DialogResult result = DialogResult.None;

			RenteLor.ISyrovioControllerDevice device = Core.Util.DeviceReader.Instance.GetPrimaryDevice();

			if (device != null && device.Status == RenteLor.SolrodorControllerDeviceStatus.Connected) {
				using (var form = new FormConfigUpload(device)) {
					result = form.ShowDialog();
					// Only a confirmed upload dialog changes the project; cancelling returns the
					// dialog result with no other effect.
					if (result == DialogResult.OK) {
						List<Core.CommandInfrastructure.ICommand> cmds = null;
						try {

							// The received project is saved as XML in the log folder under a
							// date-time prefixed name before it is applied.
							string filename = Path.Combine(Core.Util.Info.LogFileDir, Core.Util.Info.DateTimePrefix + "_SetProjectProperty.xml");
							form.Project.Save(filename);

							device.Project = form.Project;

							// Takes a snapshot of every port status, indexes 0 to PortCount - 1,
							// to pass to the device creation along with the project.
							RenteLor.SolrodorPortStatus[] portStatuses = new RenteLor.SolrodorPortStatus[device.PortCount];
							for (int i = 0; i < device.PortCount; i++) {
								portStatuses[i] = device.PortStatus(i);
							}

							bool found;
							cmds = Core.Devices.Commands.CreateDeviceCommand.CreateDeviceWithSubdevices(form.Project, 0, device.Id, device.Name, portStatuses, out found);

							if (found) {
								HelpMessageBoxWrapper.Show(
									DaliControl.Resources.Forms.MainForm.NotAllVirtualDevicesFound_Caption,
									DaliControl.Resources.Forms.MainForm.NotAllVirtualDevicesFound_Massage,
									"NotAllVirtualDevicesFound_HelpId"
								);
							}
						}
						catch (XmlLib.XmlLibException ex) {
							// Each failure is logged and shown as a help message. cmds then stays
							// null, so no device commands are applied.
							Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\MainForm.cs", 962u, GetType().Name, ex, ex.Message);
							string errorMsg = string.Format(DaliControl.Resources.Forms.MainForm.XmlLibraryExceptionMsg ?? "Unexpected exception", ex.ToString());
							Core.CommandInfrastructure.CommandManager.Instance.Environment.HelpMessage(
								errorMsg,
								DaliControl.Resources.Forms.MainForm.XmlLibraryExceptionCaption,
								DaliControl.Resources.Forms.MainForm.XmlLibraryExceptionHelpId);
						}
						catch (RenteLor.AlnoRa ex) {
							Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\MainForm.cs", 970u, GetType().Name, ex, ex.Message);
							Core.CommandInfrastructure.CommandManager.Instance.Environment.HelpMessage(
								ex.UserMessage, null, ex.HelpId);
						}
						catch (Exception ex) {
							Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\MainForm.cs", 976u, GetType().Name, ex, ex.Message);
							string errorMsg = string.Format(DaliControl.Resources.Forms.MainForm.UnexpectedExceptionMsg ?? "Unexpected exception", ex.ToString());
							Core.CommandInfrastructure.CommandManager.Instance.Environment.HelpMessage(
								errorMsg,
								DaliControl.Resources.Forms.MainForm.UnexpectedExceptionCaption,
								DaliControl.Resources.Forms.MainForm.UnexpectedExceptionHelpId);
						}

						// The created commands go through the command manager one at a time. A
						// marker is then set after the last one, and the identification service
						// rebuilds its device lists from the new devices.
						if (cmds != null) {
							foreach (Core.CommandInfrastructure.ICommand command in cmds) {
								Core.CommandInfrastructure.CommandManager.Instance.Add(command);
							}
							DaliControl.Core.CommandInfrastructure.CommandManager.Instance.SetMarker(Core.Resources.Commands.CreateDeviceCommand.MarkerReadDevices);

							DaliControl.Core.Identify.IdentificationService.InitAllDeviceLists();
						}
					}
				}
			}

			return result;
		}
		#endregion


		protected virtual void OnWorkflowViewChanged() {
			// Download and ReadInAndIdentify need an online primary controller. Without one, a
			// message is shown and the view falls back to the previous one.
			switch (workflowView) {
			case WorkflowView.Download:
			case WorkflowView.ReadInAndIdentify:
				RenteLor.ISyrovioControllerDevice device = Core.Util.DeviceReader.Instance.GetPrimaryDevice();

				if (device == null || device.Status != RenteLor.SolrodorControllerDeviceStatus.Connected) {
					HelpMessageBoxWrapper.Show(
						DaliControl.Resources.Forms.MainForm.ControllerDisconnected_Caption,
						DaliControl.Resources.Forms.MainForm.ControllerDisconnected_Read_Massage,
						"ControllerDisconnected_Read_HelpId"
					);
					// Writes the workflowView field directly rather than the WorkflowView
					// property. The rest of this method then runs with the previous view, so the
					// dialogs below are not opened for the refused view.
					if (workflowView != previousWorkflowView) {
						workflowView = previousWorkflowView;
					}
				}
				break;
			// Entering SetFunctions clears the Default and FunctionBaseElements selections through
			// the command manager.
			case WorkflowView.SetFunctions:
				var clearSelectionCommand = new ClearSelectionCommand {Selection = SelectionManager.Instance.Get("Default")};
				var clearFunctionBaseSelectioCommand = new ClearSelectionCommand { Selection = SelectionManager.Instance.Get("FunctionBaseElements") };
				Core.CommandInfrastructure.CommandManager.Instance.Add(clearSelectionCommand);
				Core.CommandInfrastructure.CommandManager.Instance.Add(clearFunctionBaseSelectioCommand);
				break;
			}

			// The workflow bar is refreshed even when no definition exists for the view, in which
			// case the dock panels and tree stay as they are.
			UpdateWorkflowBarItems();

			DaliControl.Forms.Main.WorkflowViewDefinition workflowViewDefinition = WorkflowViewDefinitions.Instance.Get(this.workflowView);
			if (workflowViewDefinition == null) {
				return;
			}

			// Panels are laid out before the active tree is set, and both happen before the
			// read-in or download dialog opens, so the dialog is shown over the new layout.
			SetDockPanelVisibilities(workflowViewDefinition);
			SetActiveTree(workflowViewDefinition);

			switch (this.workflowView) {
			case WorkflowView.ReadInAndIdentify:
				DoReadInAndIdentify();
				break;
			case WorkflowView.Download:
				RenteLor.ISyrovioControllerDevice device = Core.Util.DeviceReader.Instance.GetPrimaryDevice();

				// The online check is repeated because this branch only opens the dialog; when the
				// controller is offline here the view has already been reverted.
				if (device != null && device.Status == RenteLor.SolrodorControllerDeviceStatus.Connected) {
					using (DaliControl.Forms.FormConfigDownload form = new DaliControl.Forms.FormConfigDownload(device)) {
						form.ShowDialog(this);
					}
				}
				break;
			case WorkflowView.Visualize:
				break;
			}
		}


		private void SetDockPanelVisibilities(DaliControl.Forms.Main.WorkflowViewDefinition workflowViewDefinition) {
			// Does nothing before the window has a handle and is visible, so no layout is applied
			// while the form is still being set up.
			if (!IsHandleCreated || !Visible) {
				return;
			}

			SplashForm.HideSplash(true);

			DockPanelVisiblities dockPanelVisiblities;

			// A definition without panel flags leaves the current panel layout untouched.
			if (workflowViewDefinition.DockPanelVisiblities.HasValue) {
				dockPanelVisiblities = workflowViewDefinition.DockPanelVisiblities.Value;

				this.dockManager.ForceInitialize();
				// BeginUpdate and EndUpdate in the finally block group all docking changes into
				// one layout pass, even if one of them throws.
				this.dockManager.BeginUpdate();
				try {
					// The tree panel is docked left at its initial width. Hidden panels are
					// floated first so they leave the docked layout.
					if ((dockPanelVisiblities & DockPanelVisiblities.Trees) != DockPanelVisiblities.None) {
						this.dockPanelTreeContainer.Visibility = DockVisibility.Visible;
						this.dockPanelTreeContainer.DockTo(DockingStyle.Left);
						((Control)(this.dockPanelTreeContainer)).Width = initialDockPanelTreeContainerWidth;
					}
					else {
						this.dockPanelTreeContainer.DockTo(DockingStyle.Float);
						this.dockPanelTreeContainer.Visibility = DockVisibility.Hidden;
					}

					// The first visible bottom panel, checked in the order Parameters,
					// FunctionElementsSelector, Identify, is docked to the bottom, and the later
					// visible ones become tabs beside it. For example, Parameters and Identify
					// give one bottom area with two tabs, led by Parameters.
					DockPanel newActiveBottomDockPanel = null;

					if ((dockPanelVisiblities & DockPanelVisiblities.Parameters) != DockPanelVisiblities.None) {
						this.dockPanelParametersContainer.Visibility = DockVisibility.Visible;
						if (newActiveBottomDockPanel == null) {
							this.dockPanelParametersContainer.DockTo(DockingStyle.Bottom);
							newActiveBottomDockPanel = this.dockPanelParametersContainer;
						}
						else {
							this.dockPanelParametersContainer.DockAsTab(newActiveBottomDockPanel);
						}
					}
					else {
						this.dockPanelParametersContainer.DockTo(DockingStyle.Float);
						this.dockPanelParametersContainer.Visibility = DockVisibility.Hidden;
					}

					if ((dockPanelVisiblities & DockPanelVisiblities.FunctionElementsSelector) != DockPanelVisiblities.None) {
						this.dockPanelFunctionElementsSelector.Visibility = DockVisibility.Visible;
						if (newActiveBottomDockPanel == null) {
							this.dockPanelFunctionElementsSelector.DockTo(DockingStyle.Bottom);
							newActiveBottomDockPanel = this.dockPanelFunctionElementsSelector;
						}
						else {
							this.dockPanelFunctionElementsSelector.DockAsTab(newActiveBottomDockPanel);
						}
					}
					else {
						this.dockPanelFunctionElementsSelector.DockTo(DockingStyle.Float);
						this.dockPanelFunctionElementsSelector.Visibility = DockVisibility.Hidden;
					}

					if ((dockPanelVisiblities & DockPanelVisiblities.Identify) != DockPanelVisiblities.None) {
						this.dockPanelIdentifyContainer.Visibility = DockVisibility.Visible;
						if (newActiveBottomDockPanel == null) {
							this.dockPanelIdentifyContainer.DockTo(DockingStyle.Bottom);
							newActiveBottomDockPanel = this.dockPanelIdentifyContainer;
						}
						else {
							this.dockPanelIdentifyContainer.DockAsTab(newActiveBottomDockPanel);
						}
					}
					else {
						this.dockPanelIdentifyContainer.DockTo(DockingStyle.Float);
						this.dockPanelIdentifyContainer.Visibility = DockVisibility.Hidden;
					}

					// When the panels were tabbed together, the height is set on their shared
					// parent panel and the tab for the current view is brought to the front; a
					// single panel gets the height itself.
					if (newActiveBottomDockPanel != null) {
						if (newActiveBottomDockPanel.ParentPanel != null) {
							((Control)(newActiveBottomDockPanel.ParentPanel)).Height = initialpanelContainerBottomHeight;
							switch (this.WorkflowView) {
							case WorkflowView.SetFunctions:
								newActiveBottomDockPanel.ParentPanel.ActiveChild = this.dockPanelFunctionElementsSelector;
								break;
							case WorkflowView.ReadInAndIdentify:
								newActiveBottomDockPanel.ParentPanel.ActiveChild = this.dockPanelIdentifyContainer;
								break;
							}
						}
						else {
							((Control)(newActiveBottomDockPanel)).Height = initialpanelContainerBottomHeight;
						}
					}
				}
				finally {
					this.dockManager.EndUpdate();
				}
			}
		}


		private void SetActiveTree(DaliControl.Forms.Main.WorkflowViewDefinition workflowViewDefinition) {
			// A definition without a tree type keeps the current tree. Otherwise the tree is
			// switched and the function connections are refreshed for the node focused in the new
			// tree.
			if (workflowViewDefinition.ActiveTreeType.HasValue) {
				this.structureTreeControl.CurrentTreeType = workflowViewDefinition.ActiveTreeType.Value;
				this.structureTreeControl.UpdateFunctionConnectionsForFunctionTree(structureTreeControl.GetTreeControl(structureTreeControl.CurrentTreeType).FocusedNode);
			}
		}


		#region Initialization
		private void Initialize() {
			// The steps must run in this order. Settings set the data folder used to resolve the
			// symbols file, the project must exist before the command environment is built on it,
			// and the trees and planning view come after the command system. The progress ends at
			// 13 of 14.
			SplashForm.ProgressMax = 14;
			SplashForm.ProgressCurrent = 0;
			InitSettings();
			SplashForm.ProgressCurrent = 1;
			InitImageCollections();
			SplashForm.ProgressCurrent = 2;
			InitTemplates();
			SplashForm.ProgressCurrent = 3;
			InitSymbols();
			SplashForm.ProgressCurrent = 5;
			InitProject();
			SplashForm.ProgressCurrent = 6;
			InitCommands();
			SplashForm.ProgressCurrent = 7;
			InitTreeViews();
			SplashForm.ProgressCurrent = 8;
			InitPlanningView();
			SplashForm.ProgressCurrent = 9;
			InitParametersView();
			SplashForm.ProgressCurrent = 10;
			InitNonCommandMenuItems();
			SplashForm.ProgressCurrent = 11;
			UpdateEverything();
			SplashForm.ProgressCurrent = 13;
		}


		private void InitSettings() {
			SplashForm.Description = DaliControl.Resources.Forms.MainForm.Startup_InitSettings;
			_log.LogByLine(System.Diagnostics.TraceLevel.Verbose, "DaliControl\\Forms\\MainForm.cs", 1217u, "Initializing settings");
			try {
				// When NeedToUpgrade is set, Upgrade copies the values saved under the previous
				// application settings version. The flag is then cleared, so this happens once.
				if (Settings.Default.NeedToUpgrade) {
					Settings.Default.Upgrade();
					Settings.Default.NeedToUpgrade = false;
				}

				this.Location = Settings.Default.MainFormLocation;
				this.Size = Settings.Default.MainFormSize;
				// A stored state of 0, 1 or 2 selects normal, maximized or minimized; any other
				// value leaves the window state as it is.
				switch (Settings.Default.MainFormState) {
				case 0:
					this.WindowState = FormWindowState.Normal;
					break;
				case 1:
					this.WindowState = FormWindowState.Maximized;
					break;
				case 2:
					this.WindowState = FormWindowState.Minimized;
					break;
				}
				string data = Settings.Default.DataDir;
				// A relative data folder is taken from the application's startup folder. For
				// example, "Data" becomes the Data folder next to the executable.
				if (!System.IO.Path.IsPathRooted(data)) {
					data = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, data);
				}
				Core.Util.SearchPath.DataDir = data;
				// The choices the Develop menu stores take effect again at the next start.
				CoreGlobals.ShowInvisibleItems |= Settings.Default.ShowInvisibleItems;
				Globals.ShowDeveloperToolTips = Settings.Default.ShowDeveloperToolTips;
				Core.Util.Info.DefaultProjectType = Settings.Default.DefaultProjectType;
			}
			catch (ConfigurationException ex) {
				// A settings error hides the splash so the message box is visible, then asks the
				// application to exit.
				SplashForm.HideSplash();
				Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\MainForm.cs", 1253u, GetType().Name, ex.Message);
				DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, DaliControl.Resources.Forms.MainForm.SymbolDefinitionError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				System.Windows.Forms.Application.Exit();
			}
		}


		private static void InitSymbols() {
			SplashForm.Description = DaliControl.Resources.Forms.MainForm.Startup_InitSymbols;
			Log.Logger.SLogByLine(TraceLevel.Verbose, "DaliControl\\Forms\\MainForm.cs", 1272u, "MainForm", "Initializing symbols system");
			try {
				// The symbols file is resolved through SearchPath, which depends on the data
				// folder set in InitSettings.
				Symbols.Manager.Instance = new Symbols.Manager(Core.Util.SearchPath.Resolve(Settings.Default.SymbolsDefinitionFile));
			}
			catch (DefinitionError ex) {
				Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\MainForm.cs", 1281u, "InitSymbols", ex.Message);
				DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, DaliControl.Resources.Forms.MainForm.SymbolDefinitionError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				System.Windows.Forms.Application.Exit();
			}
		}



		private static void InitTemplates() {
			// Sets up the template manager for the SolrodorDali project type.
			Core.TemplateManager.TemplateManager.Init(ProjectType.SolrodorDali);
		}


		private void InitProject() {
			SplashForm.Description = DaliControl.Resources.Forms.MainForm.Startup_InitProject;
			var project = new Project(Core.Util.Info.DefaultProjectType);

			// Subscribes the form to filename, modified, load/clear and group-rule changes of the
			// shared project instance.
			Project.Instance.FilenameChanged += Project_FilenameChanged;
			Project.Instance.ModifiedChanged += Project_ModifiedChanged;
			Project.Instance.LoadedOrCleared += Project_LoadedOrCleared;
			Project.Instance.AllowMultipleGroupsPerEvgChanged += Project_GenericStatusChanged;
			_log.LogByLine(System.Diagnostics.TraceLevel.Verbose, "DaliControl\\Forms\\MainForm.cs", 1303u, "Initializing project");
		}


		private void InitCommands() {
			SplashForm.Description = DaliControl.Resources.Forms.MainForm.Startup_InitCommands;
			_log.LogByLine(System.Diagnostics.TraceLevel.Verbose, "DaliControl\\Forms\\MainForm.cs", 1309u, "Initializing command system");

			// The command environment is bound to the project instance and restores its saved
			// state before it becomes the command manager's environment.
			commandEnvironment = new DevExpressCommandEnvironment(Project.Instance);
			commandEnvironment.LoadState();

			Core.CommandInfrastructure.CommandManager.Instance.Environment = commandEnvironment;

			// The undo and redo handlers are attached here, so the lock pairs in the Before and
			// After handlers apply to every undo and redo.
			Core.CommandInfrastructure.CommandManager.Instance.DoExit += commandManager_DoExit;
			Core.CommandInfrastructure.CommandManager.Instance.Cleared += commandManager_Cleared;
			Core.CommandInfrastructure.CommandManager.Instance.Added += commandManager_Added;
			Core.CommandInfrastructure.CommandManager.Instance.MarkerSet += commandManager_MarkerSet;
			Core.CommandInfrastructure.CommandManager.Instance.BeforeUndo += commandManager_BeforeUndo;
			Core.CommandInfrastructure.CommandManager.Instance.AfterUndo += commandManager_AfterUndo;
			Core.CommandInfrastructure.CommandManager.Instance.BeforeRedo += commandManager_BeforeRedo;
			Core.CommandInfrastructure.CommandManager.Instance.AfterRedo += commandManager_AfterRedo;

			Globals.CurrentUserLevelChanged += Globals_CurrentUserLevelChanged;
			InitCommandBindings();
		}


		private void InitTreeViews() {
			SplashForm.Description = DaliControl.Resources.Forms.MainForm.Startup_InitTreeViews;
			// The tree control fills the tree dock panel. Its tree-type and focus events drive the
			// planning view, the workflow view and the parameters panel.
			structureTreeControl = new StructureTreeControl();
			structureTreeControl.Dock = DockStyle.Fill;
			structureTreeControl.HelpProvider = helpProvider;
			
			this.dockPanelTreeContainer.Controls.Add(structureTreeControl);
			structureTreeControl.CurrentTreeTypeChanged += structureTreeControl_CurrentTreeTypeChanged;
			structureTreeControl.StructureTreeFocusedNodeChanged += structureTreeControl_StructureTreeFocusedNodeChanged;
		}


		private void InitPlanningView() {
			SplashForm.Description = DaliControl.Resources.Forms.MainForm.Startup_InitPlanningView;
			planningViewControl = new PlanningViewControl();
			planningViewControl.Dock = DockStyle.Fill;
			planningViewControl.ContextMenuLocked += planningViewControl_ContextMenuLocked;
			planningViewControl.ContextMenuUnlocked += planningViewControl_ContextMenuUnlocked;
			planningViewControl.HelpProvider = helpProvider;
			Globals.CurrentUserLevelChanged += planningViewControl.Globals_CurrentUserLevelChanged;
			// The planning view becomes the first content control, so it is what PopContentControl
			// restores last.
			ContentControl = planningViewControl;

			// default settings
			Core.Repository.IRepository<Core.Buildings.IBuilding> buildings = Core.Repository.RepositoryService.GetBuildingRepository();
			// The view opens on the first building in the repository and its first floor.
			// FirstOrDefault leaves the floor null when the building has no floors.
			planningViewControl.CurrentBuilding = buildings[0];
			planningViewControl.CurrentFloor = planningViewControl.CurrentBuilding.GetFloors().FirstOrDefault();
			planningViewControl.UpdateAll();
		}


		#endregion


		protected virtual void OnIdentifyLockedChanged() {
			// Called only when the identify lock count changes between 0 and 1. The null check
			// skips the call when identifyLockedChanged is not set.
			if (identifyLockedChanged != null) {
				identifyLockedChanged(this, EventArgs.Empty);
			}
		}
	}
}
