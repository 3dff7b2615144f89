/*
 * Keeps several structure trees (plan, device, group, plan element, function) in step with the
 * global "Default" selection, switches pop-up help per tree type and focused node, and drives the
 * light fixture visualization for the function in focus. The ISelectionBindable members attach
 * boundSelection_Changed to one bound Selection, and Update then re-focuses the trees through
 * UpdateSelectedNodeFromSelection. The members share the helpProvider, structureTrees,
 * currentTreeType and treeTypeToHelpTopicMap fields. Changing CurrentTreeType first raises the
 * change notification and refreshes the page, and only then refreshes visualization, function
 * connections and help.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DaliControl.Core;
using DaliControl.Core.Devices;
using DaliControl.Core.Groups;
using DaliControl.Core.Identify;
using DaliControl.Core.Selections;
using DaliControl.Core.StructureTrees.Nodes;
using DaliControl.Forms;
using StructureTrees = DaliControl.Core.StructureTrees;
using IVirtualDevice = DaliControl.Core.VirtualDevices.IVirtualDevice;
using TraverseGroupTreeDirection = DaliControl.Core.VirtualDevices.TraverseGroupTreeDirection;

namespace DaliControl.Controls
{
	using GeometryLib;
	using Core.DynamicParameterItems;
	using DevExpress.XtraEditors;

	public partial class StructureTreeControl : XtraUserControl, ISelectionBindable
	{
		#region Help context fields

		/// <summary>
		/// Gets or sets the help provider that encapsulates context and pop-up help information
		/// for structure tree control.
		/// </summary>
		/// <value>
		/// An <see cref="HelpProvider" /> that indicates the help provider for
		/// structure tree control.
		/// </value>
		public HelpProvider HelpProvider
		{
			get { return helpProvider; }
			set
			{
				// The setter only acts on a real change. The old provider has pop-up help turned
				// off for every tree. The new provider gets a per-node keyword for every tree
				// except Root, plus a control-wide keyword taken from the current tree type.
				if (helpProvider != value)
				{
					// Save old help provider
					var oldHelpProvider = helpProvider;

					// Update field store
					helpProvider = value;

					// Update old help provider
					if (oldHelpProvider != null)
					{
						// Disable pop-up help for structure trees
						foreach (var pair in structureTrees)
						{
							oldHelpProvider.SetShowHelp(pair.Value, false);
						}
					}

					// Update new help provider
					if (helpProvider != null)
					{
						// Enable pop-up help for structure trees
						foreach (var pair in structureTrees)
						{
							// Exclude root node - it has no help page
							if (pair.Key != StructureTrees.TreeType.Root)
							{
								// Note that help context for tree node is retrieved lazily
								UpdateHelpContextForCurrentNode(pair.Key, pair.Value.FocusedNode);
							}
						}
						// Set help page
						helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
						helpProvider.SetHelpKeyword(this, treeTypeToHelpTopicMap[CurrentTreeType]);
						helpProvider.SetShowHelp(this, true);
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// This is internal, so only code in this assembly switches the visible tree.
		/// </summary>
		internal StructureTrees.TreeType CurrentTreeType
		{
			get { return currentTreeType; }
			set
			{
				// Assigning the same tree type does nothing: no event, no page update and no help
				// change.
				if (currentTreeType != value)
				{
					// Notify about the tree type change
					OnCurrentTreeTypeChanged(value);

					// Update the page
					UpdateSelectedPage();

					// Update light fixture visualization
					UpdateLightFixtureVisualization(currentTreeType, GetTreeControl(currentTreeType).FocusedNode);
					// Update function connections if needed
					UpdateFunctionConnectionsForFunctionTree(GetTreeControl(currentTreeType).FocusedNode);

					// Update help context
					if (helpProvider != null)
					{
						helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
						helpProvider.SetHelpKeyword(this, treeTypeToHelpTopicMap[value]);
						helpProvider.SetShowHelp(this, true);
					}
				}
			}
		}

		/// <summary>
		/// The accessors are marked Synchronized, so adding and removing handlers locks on the
		/// control instance and cannot interleave across threads.
		/// </summary>
		public event EventHandler<CurrentTreeTypeChangedEventArgs> CurrentTreeTypeChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				currentTreeTypeChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				currentTreeTypeChanged -= value;
			}
		}

		/// <summary>
		/// The accessors use the same instance lock as CurrentTreeTypeChanged, so subscriptions to
		/// both events are serialized against each other.
		/// </summary>
		public event EventHandler<StructureTreeFocusedNodeChanged> StructureTreeFocusedNodeChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				structureTreeFocusedNodeChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				structureTreeFocusedNodeChanged -= value;
			}
		}

		#region Update selected node from selection

		/// <summary>
		/// Reads the "Default" selection, not the bound one. It picks the first IGroup, the first
		/// IPlanElement, the first virtual device whose Device is not itself selected, and the
		/// first groupable virtual device found downward from any selected virtual device. A tree
		/// whose RootNode is null is skipped. An empty selection leaves every tree as it was.
		/// </summary>
		void UpdateSelectedNodeFromSelection()
		{
			// Verify that we have a non-empty selection
			if (SelectionManager.Instance.Get("Default").Count > 0)
			{
				// Enumerate selection
				var selectables = SelectionManager.Instance.Get("Default").Cast<ISelectable>();
				// Try to get first group
				var group = selectables
					.Select(selectable => new {selectable, group = selectable as IGroup})
					.Where(a => a.group != null)
					.Select(a => a.group)
					.FirstOrDefault();
				// Try to get first plan element
				var planElement = selectables
					.Select(selectable => new {selectable, planElement = selectable as IPlanElement})
					.Where(a => a.planElement != null)
					.Select(a => a.planElement)
					.FirstOrDefault();

				// Create enumerable of virtual devices
				var virtualDevicesEnumerable = selectables
					// Exclude all virtual devices with the same device as a selected device
					.Select(selectable => new {selectable, virtualDevice = selectable as IVirtualDevice})
					.Where(a => a.virtualDevice != null)
					.Where(a => !SelectionManager.Instance.Get("Default").Any(b => ReferenceEquals(a.virtualDevice.Device, b)));
				// Enumerate until first virtual device is found
				var virtualDevice = virtualDevicesEnumerable
					// Get first virtual device
					.Select(a => a.virtualDevice)
					.FirstOrDefault();

				// Get all available IVirtualDevice
				// Create enumerable of virtual devices
				var groupableVirtualDevicesEnumerable = selectables
					.Select(selectable => new {selectable, virtualDevice = selectable as IVirtualDevice})
					.Where(a => a.virtualDevice != null)
					.Select(a => new {a, groupable = a.virtualDevice
						.GetVirtualDeviceGroup(TraverseGroupTreeDirection.Down)
						.FirstOrDefault(b => b.VirtualDeviceTemplate.IsGroupable)})
					.Where(a => a.groupable != null)
					.Select(a => a.groupable);
				var firstGroupableVirtualDevice = groupableVirtualDevicesEnumerable
					.FirstOrDefault();

				// Update plan tree
				if (structureTrees[StructureTrees.TreeType.DeviceSelection].RootNode != null)
				{
					// Find node
					var node = structureTrees[StructureTrees.TreeType.DeviceSelection].RootNode.FindNodeByData(virtualDevice, true);
					// Update selected node in tree
					structureTrees[StructureTrees.TreeType.DeviceSelection].SelectedNode = node;
					// Update selected page if needed
					if (currentTreeType == StructureTrees.TreeType.DeviceSelection)
					{
						// The parameters panel follows the plan node only while the plan tree is
						// the one shown.
						MainForm.Instance.UpdateParametersControl(node);
					}
				}

				// The device tree is touched only when the first plan element is a virtual device.
				// The node is then looked up with the filtered virtualDevice, so selecting a
				// virtual device together with its own device skips this block.
				if (structureTrees[StructureTrees.TreeType.Device].RootNode != null && planElement is IVirtualDevice)
				{
					var virtualDeviceSelection = virtualDevice;
					if (virtualDeviceSelection != null && virtualDeviceSelection.Device != null)
					{
						// Find node
						var node = structureTrees[StructureTrees.TreeType.Device].RootNode.FindNodeByData(virtualDeviceSelection.Device, true);
						// Update selected node in tree
						structureTrees[StructureTrees.TreeType.Device].SelectedNode = node;
						// A found node that is not a DeviceStructureTreeNode clears the
						// identification target. When virtualDevice or its Device is null,
						// SetSelectedDevice is not called and the earlier target stays.
						var deviceNode = node as DeviceStructureTreeNode;
						if (deviceNode != null)
							IdentificationService.SetSelectedDevice(deviceNode.Device);
						else
							IdentificationService.SetSelectedDevice(null);
					}
				}

				// Update group tree
				if (structureTrees[StructureTrees.TreeType.Group].RootNode != null)
				{
					// Find node
					BaseStructureTreeNode node = null;
					// A selected group wins over a groupable virtual device. For example,
					// selecting a group and a device focuses the group's node.
					if (group != null)
					{
						node = structureTrees[StructureTrees.TreeType.Group].RootNode.FindNodeByData(group, true);
					}
					else
					{
						node = structureTrees[StructureTrees.TreeType.Group].RootNode.FindNodeByData(firstGroupableVirtualDevice, true);
					}
					// Update selected node in tree
					structureTrees[StructureTrees.TreeType.Group].SetSelectedNodeNoRaiseEvent(node, true);
				}

				// Update plan element tree
				if (structureTrees[StructureTrees.TreeType.Rooms].RootNode != null)
				{
					// Find node
					var node = structureTrees[StructureTrees.TreeType.Rooms].RootNode.FindNodeByData(planElement, true);
					// Update selected node in tree
					structureTrees[StructureTrees.TreeType.Rooms].SetSelectedNodeNoRaiseEvent(node);
				}
			}
		}

		#endregion

		#region Align points

		/// <summary>
		/// Orders two points by their polar angle around vec2 and then by their distance from it,
		/// which suits sorting points around a centre. Two points in the same direction, such as
		/// (1,0) and (2,0) from (0,0), have equal angles. The radii 1 and 2 then decide, so the
		/// nearer point sorts first.
		/// </summary>
		int CompareFreePoints(Vec2 vec2, Vec2 left, Vec2 right)
		{
			// Get vector from vec2 to left point
			Vec2 leftDiff = left - vec2;
			// Get vector from vec2 to right point
			Vec2 rightDiff = right - vec2;
			// Get polar representations of left / right difference vectors
			double leftRadius, leftAngle;
			Vec2.ToPolar(leftDiff, out leftRadius, out leftAngle);
			double rightRadius, rightAngle;
			Vec2.ToPolar(rightDiff, out rightRadius, out rightAngle);
			// Compare angle first
			int result = leftAngle.CompareTo(rightAngle);
			// Angles are compared for exact equality, so even a tiny angle difference decides the
			// order before the radius is looked at.
			if (result == 0)
			{
				// Compare radius second
				return leftRadius.CompareTo(rightRadius);
			}
			else
			{
				return result;
			}
		}

		#endregion

		#region Light fixture visualization

		/// <summary>
		/// The function being visualized is cleared on every call, so leaving the function tree or
		/// focusing a node outside any function turns the visualization off. The Update call then
		/// always runs.
		/// </summary>
		void UpdateLightFixtureVisualization(StructureTrees.TreeType treeType, BaseStructureTreeNode node)
		{
			// Clear function being visualized
			LightFixtureVisualizationUpdater.FunctionBeingVisualized = null;
			// Both conditions are needed. Events from a function tree that is not shown, and a
			// shown function tree asked about another tree, both leave the visualization cleared.
			if (CurrentTreeType == StructureTrees.TreeType.Function && treeType == StructureTrees.TreeType.Function)
			{
				// Set function being visualized
				while (node != null && !(node is FunctionStructureTreeNode))
				{
					// This walks up from a nested node, such as a child under a function, to the
					// nearest FunctionStructureTreeNode. If none exists, the loop ends at null.
					node = node.Parent;
				}
				if (node != null)
				{
					LightFixtureVisualizationUpdater.FunctionBeingVisualized =
									((FunctionStructureTreeNode)node).Function;
				}
			}
			// Update light fixture visualization
			LightFixtureVisualizationUpdater.Update();
		}

		#endregion

		#region Help context

		void UpdateHelpContextForCurrentNode(StructureTrees.TreeType treeType, BaseStructureTreeNode node)
		{
			// Without a provider there is nowhere to register keywords. The HelpProvider setter
			// calls this again once one is assigned.
			if (helpProvider == null)
			{
				// No help provider
				return;
			}
			var structureTreeBaseControl = GetTreeControl(treeType);
			if (structureTreeBaseControl != null)
			{
				// Get current node's help context
				string currentNodeHelpContext = (node != null) ? node.HelpContext : null;
				// Node contexts are stored without the page extension. For example, "Dimming"
				// becomes "Dimming.htm", while "Dimming.htm" is left as it is.
				if (!string.IsNullOrEmpty(currentNodeHelpContext) && !currentNodeHelpContext.EndsWith(".htm"))
				{
					currentNodeHelpContext += ".htm";
				}
				// Fall back to the tree type's help topic
				if (currentNodeHelpContext == null)
				{
					// A null context, from no focused node or a node without HelpContext, falls
					// back to the topic of the whole tree type.
					currentNodeHelpContext = treeTypeToHelpTopicMap[treeType];
				}
				helpProvider.SetHelpNavigator(structureTreeBaseControl, HelpNavigator.Topic);
				helpProvider.SetHelpKeyword(structureTreeBaseControl, currentNodeHelpContext);
				helpProvider.SetShowHelp(structureTreeBaseControl, true);
			}
		}

		#endregion

		#region ISelectionBindable Members

		/// <summary> Binds a selection to this component. </summary>
		/// <param name="bindingPoint">The binding point in this component to bind selection to. Must be 
		/// <tt>null</tt>.</param>
		/// <param name="selection">The selection to bind.</param>
		public void BindSelection(object bindingPoint, Selection selection)
		{
			// Verify binding point
			if (bindingPoint != null)
			{
				// The control offers only the single binding point null, so any other value is
				// rejected before the current binding changes.
				throw new ArgumentException("StructureTreeControl can only bind to a Selection at binding point 'null'", "bindingPoint");
			}
			// Unbind previous selection
			if (boundSelection != null)
			{
				// The handler is detached first, so rebinding the same selection does not
				// subscribe it twice.
				boundSelection.Changed -= boundSelection_Changed;
			}
			// Store selection
			boundSelection = selection;
			// Bind selection (if not null)
			if (boundSelection != null)
			{
				// This subscribes boundSelection_Changed to Changed on the new selection.
				boundSelection.Changed += boundSelection_Changed;
			}
		}

		/// <summary> Unbinds a selection from this component. Same as calling BindSelection(bindingPoint, null). 
		/// </summary>
		/// <param name="bindingPoint">The binding point in this component to unbind selection from. Must be 
		/// <tt>null</tt>.</param>
		public void UnbindSelection(object bindingPoint)
		{
			// Verify binding point
			if (bindingPoint != null)
			{
				// As in BindSelection, only null is accepted, and the existing binding is
				// untouched on error.
				throw new ArgumentException("StructureTreeControl can only bind to a Selection at binding point 'null'", "bindingPoint");
			}
			// Unbind previous selection
			if (boundSelection != null)
			{
				// This detaches the handler before the field is cleared, so the old selection no
				// longer calls into this control.
				boundSelection.Changed -= boundSelection_Changed;
			}
			// Store selection
			boundSelection = null;
		}

		/// <summary> Updates the component's state to reflect bound selection. </summary>
		/// <param name="bindingPoint">The binding point in this component to update. Must be <tt>null</tt>.</param>
		public void Update(object bindingPoint)
		{
			// Verify binding point
			if (bindingPoint != null)
			{
				throw new ArgumentException("StructureTreeControl can only bind to a Selection at binding point 'null'", "bindingPoint");
			}
			// Update state (if a selection is bound)
			if (boundSelection != null)
			{
				// The bound selection only gates the refresh. The nodes are still chosen from the
				// global "Default" selection.
				UpdateSelectedNodeFromSelection();
			}
		}

		#endregion

		#region Components

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only on explicit disposal are the designer components released. Finalizer-driven
			// calls skip them and go straight to the base class.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion
	}
}
