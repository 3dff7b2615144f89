/*
 * Places windows on the walls of rooms and edits them through their drag handles, like the door
 * tool: a window is the part of one room edge between the fractions Start and End of a
 * RoomDoorPlacement (its orientation is not used). Pressing on a wall and dragging along it draws
 * a new window, added on release through undoable add, placement and selection commands. The Start
 * and End handles move one end along the wall and the Move handle shifts the whole window; each
 * finished drag becomes one SetPlanElementPlacementCommand.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.RoomWindows;
using DaliControl.Core.Rooms;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Resources.Controls.PlanningView.Tools;
using DaliControl.Util;
using GeometryLib;
using WindowStrings = DaliControl.Resources.Controls.PlanningView.Tools.WindowTool;

namespace DaliControl.Controls.PlanningView.Tools.WindowTool
{
    [Tool(typeof(NewToolBitmaps), "NewWindowTool", typeof(NewToolStrings), "NewWindowTool_Caption", typeof(NewToolStrings), "NewWindowTool_Tooltip", ToolGroupEnum.DoorTools, SortKey = "34 NewWindowTool", BeginGroup = false, HelpTopicName = "door_window_tool.htm")]
    internal class WindowTool : BaseStateTool
    {
        private static WindowTool instance;

        /// <summary>
        /// The window being drawn; it is in the view tree as a preview but not yet in the model.
        /// </summary>
        private IRoomWindow newRoomWindow;

        /// <summary>
        /// The window last pressed on (body or handle); the context menu acts on it.
        /// </summary>
        private IRoomWindow selectedRoomWindow;

        /// <summary>
        /// Room edge under the pointer while idle, drawn in Theme.DoorToolCurrentLine.
        /// </summary>
        private RoomEditElement currentRoomEditElement;
        private int currentLineIndex = -1;

        private WindowDragHandleEditElement.WindowDragHandleId dragHandleId;
        private RoomDoorPlacement dragStartPlacement;
        private double dragStartPosition;

        /// <summary>
        /// Set just before the tool adds its own commands, so the Reset that follows them is skipped.
        /// </summary>
        private bool suppressReset;

        private WindowTool()
        {
            RegisterState(States.Default.Instance);
            RegisterState(States.Drawing.Instance);
            RegisterState(States.MoveDragHandle.Instance);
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

        public override void Activate()
        {
            PlanningView.Cursor = CustomCursors.NewWindow_Default;
            GotoState(States.Default.Instance);
        }

        public override void Deactivate()
        {
            GotoState(null);
            if (newRoomWindow != null)
            {
                CancelNewWindow();
            }
            selectedRoomWindow = null;
            SetCurrentLine(null, -1);
        }

        public override void Reset()
        {
            if (suppressReset)
            {
                suppressReset = false;
                return;
            }
            if (newRoomWindow != null)
            {
                CancelNewWindow();
            }
            // The window may have gone with an undo.
            if (selectedRoomWindow != null && !PlanningView.PVDomTree.Contains(selectedRoomWindow))
            {
                selectedRoomWindow = null;
            }
            GotoState(States.Default.Instance);
        }

        public override void Draw(Graphics g)
        {
            if (currentRoomEditElement == null || currentLineIndex < 0)
            {
                return;
            }
            Vec2[] points = currentRoomEditElement.Room.Shape.GetPolyPoints();
            if (currentLineIndex >= points.Length)
            {
                return;
            }
            using (Pen pen = new Pen(Theme.DoorToolCurrentLine, 3))
            {
                g.DrawLine(pen, PlanningView.LogicalToPhysical(points[currentLineIndex]),
                    PlanningView.LogicalToPhysical(points[(currentLineIndex + 1) % points.Length]));
            }
        }

        /// <summary>
        /// Remembers the room edge under the pointer and repaints it.
        /// </summary>
        public void SetCurrentLine(RoomEditElement roomEditElement, int lineIndex)
        {
            if (roomEditElement == currentRoomEditElement && lineIndex == currentLineIndex)
            {
                return;
            }
            if (currentRoomEditElement != null)
            {
                currentRoomEditElement.Invalidate();
            }
            currentRoomEditElement = roomEditElement;
            currentLineIndex = lineIndex;
            if (currentRoomEditElement != null)
            {
                currentRoomEditElement.Invalidate();
            }
            if (PlanningView != null)
            {
                PlanningView.UpdateDrawing();
            }
        }

        #region New window

        public void StartNewWindow(RoomEditElement roomEditElement, int lineIndex, double position)
        {
            IRoom room = roomEditElement.Room;
            position = Clamp(position);
            newRoomWindow = new RoomWindow();
            newRoomWindow.Placement = new RoomDoorPlacement(room.Placement.Building, room.Placement.Floor, room,
                lineIndex, position, position, RoomDoorOrientation.LeftIn);
            dragStartPosition = position;
            currentRoomEditElement = roomEditElement;
            currentLineIndex = lineIndex;

            PlanningView.PVDomTree.CreateAndAddEditElementsForPlanElement(newRoomWindow, PlanningView);
            PlanningView.LockContextMenu();
            RefreshWindow(newRoomWindow);
        }

        public void UpdateNewWindow(Vec2 logicalPosition)
        {
            RoomDoorPlacement placement = (RoomDoorPlacement)newRoomWindow.Placement;
            double position = Clamp(currentRoomEditElement.GetPositionAlongLine(logicalPosition, placement.LineIndex));
            newRoomWindow.Placement = new RoomDoorPlacement(placement.Building, placement.Floor, placement.Room, placement.LineIndex,
                Math.Min(dragStartPosition, position), Math.Max(dragStartPosition, position), placement.Orientation);
            RefreshWindow(newRoomWindow);
        }

        public void EndNewWindow()
        {
            IRoomWindow roomWindow = newRoomWindow;
            RemovePreview();

            RoomDoorPlacement placement = (RoomDoorPlacement)roomWindow.Placement;
            // A press without a drag along the wall gives no window and is dropped.
            if (placement.End > placement.Start)
            {
                using (new UpdateLock(PlanningView))
                {
                    suppressReset = true;
                    AddPlanElementCommand addCommand = new AddPlanElementCommand();
                    addCommand.NewPlanElement = roomWindow;
                    addCommand.ParentBuilding = placement.Building;
                    CommandManager.Instance.Add(addCommand);

                    SetPlanElementPlacementCommand placementCommand = new SetPlanElementPlacementCommand();
                    placementCommand.PlanElement = roomWindow;
                    placementCommand.NewPlacement = placement.Clone() as Placement;
                    CommandManager.Instance.Add(placementCommand);

                    Select(roomWindow);
                    CommandManager.Instance.SetMarker(WindowStrings.AddWindow);
                }
            }
            PlanningView.UpdateDrawing();
        }

        public void CancelNewWindow()
        {
            RemovePreview();
            PlanningView.UpdateDrawing();
        }

        private void RemovePreview()
        {
            foreach (IEditElement editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(newRoomWindow))
            {
                editElement.Invalidate();
            }
            PlanningView.PVDomTree.Remove(newRoomWindow);
            newRoomWindow = null;
            PlanningView.UnlockContextMenu();
        }

        #endregion

        #region Selecting and handles

        /// <summary>
        /// Makes the window the only element of the "Default" selection.
        /// </summary>
        public void Select(IRoomWindow roomWindow)
        {
            selectedRoomWindow = roomWindow;
            ClearSelectionCommand clearCommand = new ClearSelectionCommand();
            clearCommand.Selection = SelectionManager.Instance.Get("Default");
            CommandManager.Instance.Add(clearCommand);

            AddToSelectionCommand addCommand = new AddToSelectionCommand();
            addCommand.Selection = SelectionManager.Instance.Get("Default");
            addCommand.Selectables = new ISelectable[] { roomWindow };
            CommandManager.Instance.Add(addCommand);
        }

        public void BeginHandleDrag(WindowDragHandleEditElement handle, Vec2 logicalPosition)
        {
            selectedRoomWindow = handle.RoomWindowEditElement.RoomWindow;
            dragHandleId = handle.Id;
            dragStartPlacement = (RoomDoorPlacement)selectedRoomWindow.Placement;
            currentRoomEditElement = handle.RoomWindowEditElement.RoomEditElement;
            dragStartPosition = currentRoomEditElement.GetPositionAlongLine(logicalPosition, dragStartPlacement.LineIndex);
        }

        public void UpdateHandleDrag(Vec2 logicalPosition)
        {
            RoomDoorPlacement p = dragStartPlacement;
            double position = Clamp(currentRoomEditElement.GetPositionAlongLine(logicalPosition, p.LineIndex));
            double start = p.Start, end = p.End;
            switch (dragHandleId)
            {
                case WindowDragHandleEditElement.WindowDragHandleId.Start:
                    start = Math.Min(position, end);
                    break;
                case WindowDragHandleEditElement.WindowDragHandleId.End:
                    end = Math.Max(position, start);
                    break;
                case WindowDragHandleEditElement.WindowDragHandleId.Move:
                    // The opening keeps its width and stays on the wall.
                    double delta = Math.Max(-start, Math.Min(1 - end, position - dragStartPosition));
                    start += delta;
                    end += delta;
                    break;
                default:
                    return;
            }
            selectedRoomWindow.Placement = new RoomDoorPlacement(p.Building, p.Floor, p.Room, p.LineIndex, start, end, p.Orientation);
            RefreshWindow(selectedRoomWindow);
        }

        /// <summary>
        /// Puts the start placement back and adds the placement reached as an undoable command.
        /// </summary>
        public void EndHandleDrag()
        {
            RoomDoorPlacement p = (RoomDoorPlacement)selectedRoomWindow.Placement;
            selectedRoomWindow.Placement = dragStartPlacement;
            RefreshWindow(selectedRoomWindow);
            if (p == dragStartPlacement || p.End <= p.Start)
            {
                return;
            }
            using (new UpdateLock(PlanningView))
            {
                suppressReset = true;
                SetPlanElementPlacementCommand command = new SetPlanElementPlacementCommand();
                command.PlanElement = selectedRoomWindow;
                command.NewPlacement = p;
                CommandManager.Instance.Add(command);
                CommandManager.Instance.SetMarker(WindowStrings.MoveWindow);
            }
        }

        public void CancelHandleDrag()
        {
            selectedRoomWindow.Placement = dragStartPlacement;
            RefreshWindow(selectedRoomWindow);
        }

        #endregion

        /// <summary>
        /// Recomputes the window's symbol and handles after its placement changed and repaints them.
        /// </summary>
        private void RefreshWindow(IRoomWindow roomWindow)
        {
            foreach (IEditElement editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(roomWindow))
            {
                editElement.Invalidate();
                if (editElement is RoomWindowEditElement)
                {
                    ((RoomWindowEditElement)editElement).UpdatePosition();
                }
                else if (editElement is WindowDragHandleEditElement)
                {
                    ((WindowDragHandleEditElement)editElement).UpdatePosition();
                    editElement.Visible = true;
                }
                editElement.Invalidate();
            }
            PlanningView.UpdateDrawing();
        }

        private static double Clamp(double position)
        {
            return Math.Max(0, Math.Min(1, position));
        }

        public IRoomWindow SelectedRoomWindow
        {
            get { return selectedRoomWindow; }
        }

        public IRoomWindow NewRoomWindow
        {
            get { return newRoomWindow; }
        }
    }
}
