/*
 * Toggles the current floor's background image as soon as the tool is activated, then hands
 * control straight back to the arrow tool, so this tool never stays current. The change goes
 * through the command manager as a SetBackgroundVisibilityCommand followed by a marker, which
 * makes it one undoable step.
 */
#region Using directives

using System;
using System.Windows.Forms;

using DaliControl.Resources.Controls.PlanningView.Tools;
using DaliControl.Core.Groups.Commands;

using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
#endregion

namespace DaliControl.Controls.PlanningView.Tools.BackgroundTool
{
    [Tool(	typeof(NewToolBitmaps), "tool_backgroundimage_visibility", 
        typeof(NewToolStrings), "SetBackgroundVisibilityTool_Caption", 
        typeof(NewToolStrings), "SetBackgroundVisibilityTool_Tooltip", 
        ToolGroupEnum.BackgroundTools, SortKey = "70 BackgroundTool", BeginGroup = false, 
        HelpTopicName = "background_image_tool.htm")]
	class SetBackgroundVisibilityTool : BaseTool
	{
		static SetBackgroundVisibilityTool instance;

        public override void Activate()
        {
            SetBackgroundVisibilityCommand cmd = new SetBackgroundVisibilityCommand();
            cmd.Floor = CommandManager.Instance.Environment.CurrentFloor;
            // The new value is the inverse of the floor's current flag, so each activation flips
            // it.
            cmd.Visible = !CommandManager.Instance.Environment.CurrentFloor.BackgroundImageVisible;
            CommandManager.Instance.Add(cmd);
            CommandManager.Instance.SetMarker(DaliControl.Resources.Controls.PlanningViewControl.SetBackgroundImageVisibility);

            PlanningView.CurrentTool = ArrowTool.ArrowTool.Instance;
        }
		public static SetBackgroundVisibilityTool Instance
		{
			get
			{
				// The instance is created on first access and reused afterwards.
				if (instance == null)
				{
					instance = new SetBackgroundVisibilityTool();
				}
				return instance;
			}
		}
		
	}
}
