/*
 * Places windows on the walls of rooms and edits them through their Start, End and Move handles;
 * all of it is BaseDoorWindowTool's. A window is the part of one room edge between the fractions
 * Start and End of a RoomDoorPlacement (its orientation is not used).
 */
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.RoomWindows;
using DaliControl.Resources.Controls.PlanningView.Tools;
using DaliControl.Util;
using GeometryLib;
using WindowStrings = DaliControl.Resources.Controls.PlanningView.Tools.WindowTool;
using WindowHandleId = DaliControl.Controls.PlanningView.EditElements.WindowDragHandleEditElement.WindowDragHandleId;

namespace DaliControl.Controls.PlanningView.Tools.WindowTool
{
    /// <summary>
    /// The attribute names the bitmap, caption and tooltip resource keys, puts the tool in the
    /// DoorTools group and orders it by SortKey.
    /// </summary>
    [Tool(typeof(NewToolBitmaps), "NewWindowTool", typeof(NewToolStrings), "NewWindowTool_Caption", typeof(NewToolStrings), "NewWindowTool_Tooltip", ToolGroupEnum.DoorTools, SortKey = "34 NewWindowTool", BeginGroup = false, HelpTopicName = "door_window_tool.htm")]
    internal class WindowTool : BaseDoorWindowTool
    {
        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static WindowTool instance;

        /// <summary>
        /// The tool registers the three states it moves between. The drawing and drag states are
        /// the shared generic ones closed over WindowTool, so they are separate instances from the
        /// door tool's.
        /// </summary>
        private WindowTool()
        {
            RegisterState(States.Default.Instance);
            RegisterState(DoorWindowDrawing<WindowTool>.Instance);
            RegisterState(DoorWindowMoveDragHandle<WindowTool>.Instance);
        }

        public static WindowTool Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new WindowTool();
                }
                return instance;
            }
        }

        /// <summary>
        /// The shared Drawing and MoveDragHandle states return here when they finish or cancel.
        /// </summary>
        internal override IState DefaultState
        {
            get { return States.Default.Instance; }
        }

        protected override Cursor DefaultCursor
        {
            get { return CustomCursors.NewWindow_Default; }
        }

        /// <summary>
        /// Each call yields a new RoomWindow.
        /// </summary>
        protected override IPlanElement CreateElement()
        {
            return new RoomWindow();
        }

        protected override string AddMarker
        {
            get { return WindowStrings.AddWindow; }
        }

        protected override string MoveMarker
        {
            get { return WindowStrings.MoveWindow; }
        }

        /// <summary>
        /// Only window and window-handle edit elements are repositioned; any other edit element is
        /// left unchanged.
        /// </summary>
        protected override void UpdatePosition(IEditElement editElement)
        {
            if (editElement is RoomWindowEditElement)
            {
                ((RoomWindowEditElement)editElement).UpdatePosition();
            }
            else if (editElement is WindowDragHandleEditElement)
            {
                ((WindowDragHandleEditElement)editElement).UpdatePosition();
                // A handle is made visible once its position has been updated.
                editElement.Visible = true;
            }
        }

        /// <summary>
        /// The handle Id maps Start to Start and End to End, and any other Id, Move included, maps
        /// to Move. The window and its room edit element come from the handle.
        /// </summary>
        public void BeginHandleDrag(WindowDragHandleEditElement handle, Vec2 logicalPosition)
        {
            BeginHandleDrag(handle.RoomWindowEditElement.RoomWindow, handle.RoomWindowEditElement.RoomEditElement,
                handle.Id == WindowHandleId.Start ? HandleDrag.Start
                : handle.Id == WindowHandleId.End ? HandleDrag.End : HandleDrag.Move, logicalPosition);
        }

        /// <summary>
        /// A null SelectedElement gives null, and any other element that is not an IRoomWindow
        /// makes the cast throw.
        /// </summary>
        public IRoomWindow SelectedRoomWindow
        {
            get { return (IRoomWindow)SelectedElement; }
        }

        /// <summary>
        /// A null NewElement gives null, and a non-window element makes the cast throw.
        /// </summary>
        public IRoomWindow NewRoomWindow
        {
            get { return (IRoomWindow)NewElement; }
        }
    }
}
