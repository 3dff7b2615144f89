/*
 * Maps each workflow step to the dock panels it shows and to the structure tree it makes active,
 * through one lazily created instance. A caller passes a WorkflowView to Instance.Get and reads
 * the two nullable settings from the result. A step that is not in the table gives null.
 */
using System.Collections.Generic;
using DaliControl.Core.StructureTrees;

namespace DaliControl.Forms.Main
{
	/// <summary>
	/// Both settings are nullable, so a definition can leave either one unset.
	/// </summary>
	class WorkflowViewDefinition
	{
		public DockPanelVisiblities? DockPanelVisiblities { get; set; }
		public TreeType? ActiveTreeType { get; set; }
	}

	class WorkflowViewDefinitions
	{
		private static WorkflowViewDefinitions instance;

		/// <summary>
		/// Panel sets are combined with bitwise OR, so PlaceDevices shows Trees and Parameters
		/// together. Download and Visualize have no tree of their own and reuse the
		/// ReadInAndIdentify tree.
		/// </summary>
		Dictionary<WorkflowView, WorkflowViewDefinition> workflowViewDefinitions = new Dictionary<WorkflowView, WorkflowViewDefinition> { 
			{
				WorkflowView.CreatePlan, new WorkflowViewDefinition
				{ 
					DockPanelVisiblities = DockPanelVisiblities.Trees, 
					ActiveTreeType = TreeType.Rooms
				}
			},
			{
				WorkflowView.PlaceDevices, new WorkflowViewDefinition
				{ 
					DockPanelVisiblities = DockPanelVisiblities.Trees | DockPanelVisiblities.Parameters, 
					ActiveTreeType = TreeType.DeviceSelection
				}
			},
			{
				WorkflowView.Grouping, new WorkflowViewDefinition
				{ 
					DockPanelVisiblities = DockPanelVisiblities.Trees, 
					ActiveTreeType = TreeType.Groups
				}
			},
			{
				WorkflowView.SetFunctions, new WorkflowViewDefinition
				{ 
					DockPanelVisiblities = DockPanelVisiblities.Trees | DockPanelVisiblities.Parameters | DockPanelVisiblities.FunctionElementsSelector, 
					ActiveTreeType = TreeType.Functions
				}
			},
			{
				WorkflowView.ReadInAndIdentify, new WorkflowViewDefinition
				{ 
					DockPanelVisiblities = DockPanelVisiblities.Trees | DockPanelVisiblities.Identify, 
					ActiveTreeType = TreeType.BusTopology
				}
			},
			{
				WorkflowView.Download, new WorkflowViewDefinition
				{ 
					DockPanelVisiblities = DockPanelVisiblities.Trees, 
					ActiveTreeType = TreeType.BusTopology
				}
			},
			{
				WorkflowView.Visualize, new WorkflowViewDefinition
				{ 
					DockPanelVisiblities = DockPanelVisiblities.Trees | DockPanelVisiblities.Parameters,
					ActiveTreeType = TreeType.BusTopology
				}
			}
		
		};

		/// <summary>
		/// The constructor is private, so Instance is the only way to reach the table.
		/// </summary>
		private WorkflowViewDefinitions()
		{

		}

		public WorkflowViewDefinition Get(WorkflowView workflowView)
		{
			WorkflowViewDefinition workflowViewDefinition;
			// A view with no entry returns null instead of throwing, so callers must check the
			// result.
			if (workflowViewDefinitions.TryGetValue(workflowView, out workflowViewDefinition))
			{
				return workflowViewDefinition;
			}

			return null;
		}

		public static WorkflowViewDefinitions Instance
		{
			get
			{
				// The instance is created on the first read of Instance and the same one is
				// returned on every later read.
				if (instance == null)
				{
					instance = new WorkflowViewDefinitions();
				}
				return instance;
			}
		} 
	}
}
