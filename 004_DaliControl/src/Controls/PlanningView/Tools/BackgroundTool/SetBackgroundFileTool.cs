/*
 * Tool that does its whole job when it is activated. It sets a background image on the current
 * floor and makes the background visible. It then clears the default selection, applies default
 * colours and line widths, and switches back to the arrow tool. If the image command is not
 * accepted, it switches straight back and changes nothing else.
 */
using DaliControl.Controls.PlanningView.Tools.ArrowTool;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.Selections.Commands;
using DaliControl.Resources.Controls.PlanningView.Tools;

namespace DaliControl.Controls.PlanningView.Tools.BackgroundTool
{
  /// <summary>
  /// HelpTopicName in this attribute is what the BaseTool constructor reads into HelpTopicName.
  /// </summary>
  [Tool(typeof(NewToolBitmaps), "tool_backgroundimage_browse",
    typeof(NewToolStrings), "SetBackgroundFileTool_Caption", typeof(NewToolStrings), "SetBackgroundFileTool_Tooltip",
    ToolGroupEnum.BackgroundTools, SortKey = "50 BackgroundTool", BeginGroup = false,
    HelpTopicName = "background_image_tool.htm")]
  class SetBackgroundFileTool : BaseTool
  {
    public override void Activate()
    {
      // Background image file dialog
      var _floor = CommandManager.Instance.Environment.CurrentFloor;
      
      // Set Background: file dialog
      var _setBackgroundImageCommand = new SetBackgroundImageCommand();
      _setBackgroundImageCommand.Floor = _floor;
      // When Add returns false, the tool switches back to the arrow tool and stops before
      // visibility, selection or colours are touched.
      if (!CommandManager.Instance.Add(_setBackgroundImageCommand))
      {
        PlanningView.CurrentTool = ArrowTool.ArrowTool.Instance;
        return;
      }
      string _marker = _setBackgroundImageCommand.Description;
      
      // Show the background
      var _setBackgroundVisibilityCommand = new SetBackgroundVisibilityCommand();
      _setBackgroundVisibilityCommand.Floor = _floor;
      _setBackgroundVisibilityCommand.Visible = true;
      CommandManager.Instance.Add(_setBackgroundVisibilityCommand);
      // SetMarker is given the image command's Description, read back after Add, and is called
      // only once the visibility command has also been added.
      CommandManager.Instance.SetMarker(_marker);
      
      // Clear default selection
      var _clearSelectionCommand = new ClearSelectionCommand()
      {
        Selection = Core.Selections.SelectionManager.Instance.Get("Default")
      };
      CommandManager.Instance.Add(_clearSelectionCommand);
      
      // Apply default colors and line widths and switch to Select Tool
      PlanningView.SetDefaultColorAndLineWidthWhenBackgroundImageIsSet();
      // Switching tools here makes the tool one-shot, so the user is back in selection mode as
      // soon as the image is set.
      PlanningView.CurrentTool = Tools.ArrowTool.ArrowTool.Instance;
    }

    public static SetBackgroundFileTool Instance
    {
      get
      {
        // The single instance is created on first access and reused for every later activation.
        if (instance == null)
        {
          // Create the instance of this class
          instance = new SetBackgroundFileTool();
        }
        return instance;
      }
    }

    #region Fields

    static SetBackgroundFileTool instance;

    #endregion Fields
  }
}
