/*
 * Places doors on the walls of rooms and edits them through their drag handles. A door lies on one
 * edge of its room's polygon, between the fractions Start and End of that edge (RoomDoorPlacement),
 * and its orientation picks the hinge side and the swing side. Pressing on a wall starts a new door
 * there, dragging along the wall sets its width, and releasing adds it through undoable add,
 * placement and selection commands. The Start and End handles move one end along the wall, the
 * Move handle shifts the whole opening, and a click on the Flip handle turns the door to the next
 * orientation; each finished drag becomes one SetPlanElementPlacementCommand.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.RoomDoors;
using DaliControl.Core.Rooms;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Resources.Controls.PlanningView.Tools;
using DaliControl.Util;
using GeometryLib;
using DoorStrings = DaliControl.Resources.Controls.PlanningView.Tools.DoorTool;

namespace DaliControl.Controls.PlanningView.Tools.DoorTool
{
    [Tool(typeof(NewToolBitmaps), "NewDoorTool", typeof(NewToolStrings), "NewDoorTool_Caption", typeof(NewToolStrings), "NewDoorTool_Tooltip", ToolGroupEnum.DoorTools, SortKey = "32 NewDoorTool", BeginGroup = false, HelpTopicName = "door_window_tool.htm")]
    internal class DoorTool : BaseStateTool
    {
        private static DoorTool instance;

        /// <summary>
        /// The door being drawn; it is in the view tree as a preview but not yet in the model.
        /// </summary>
        private IRoomDoor newRoomDoor;

        /// <summary>
        /// The door last pressed on (body or handle); the context menu acts on it.
        /// </summary>
        private IRoomDoor selectedRoomDoor;

        /// <summary>
        /// Room edge under the pointer while idle, drawn in Theme.DoorToolCurrentLine.
        /// </summary>
        private RoomEditElement currentRoomEditElement;
        private int currentLineIndex = -1;

        private DoorDragHandleEditElement.DoorDragHandleId dragHandleId;
        private RoomDoorPlacement dragStartPlacement;
        private double dragStartPosition;

        /// <summary>
        /// Set just before the tool adds its own commands, so the Reset that follows them is skipped.
        /// </summary>
        private bool suppressReset;

        private DoorTool()
        {
            RegisterState(States.Default.Instance);
            RegisterState(States.Drawing.Instance);
            RegisterState(States.MoveDragHandle.Instance);
        }

        public static DoorTool Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DoorTool();
                }
                return instance;
            }
        }

        public override void Activate()
        {
            PlanningView.Cursor = CustomCursors.NewDoor_Default;
            GotoState(States.Default.Instance);
        }

        public override void Deactivate()
        {
            GotoState(null);
            if (newRoomDoor != null)
            {
                CancelNewDoor();
            }
            selectedRoomDoor = null;
            SetCurrentLine(null, -1);
        }

        public override void Reset()
        {
            if (suppressReset)
            {
                suppressReset = false;
                return;
            }
            if (newRoomDoor != null)
            {
                CancelNewDoor();
            }
            // The door may have gone with an undo.
            if (selectedRoomDoor != null && !PlanningView.PVDomTree.Contains(selectedRoomDoor))
            {
                selectedRoomDoor = null;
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

        #region New door

        public void StartNewDoor(RoomEditElement roomEditElement, int lineIndex, double position)
        {
            IRoom room = roomEditElement.Room;
            position = Clamp(position);
            newRoomDoor = new RoomDoor();
            newRoomDoor.Placement = new RoomDoorPlacement(room.Placement.Building, room.Placement.Floor, room,
                lineIndex, position, position, RoomDoorOrientation.LeftIn);
            dragStartPosition = position;
            currentRoomEditElement = roomEditElement;
            currentLineIndex = lineIndex;

            PlanningView.PVDomTree.CreateAndAddEditElementsForPlanElement(newRoomDoor, PlanningView);
            PlanningView.LockContextMenu();
            RefreshDoor(newRoomDoor);
        }

        public void UpdateNewDoor(Vec2 logicalPosition)
        {
            RoomDoorPlacement placement = (RoomDoorPlacement)newRoomDoor.Placement;
            double position = Clamp(currentRoomEditElement.GetPositionAlongLine(logicalPosition, placement.LineIndex));
            newRoomDoor.Placement = new RoomDoorPlacement(placement.Building, placement.Floor, placement.Room, placement.LineIndex,
                Math.Min(dragStartPosition, position), Math.Max(dragStartPosition, position), placement.Orientation);
            RefreshDoor(newRoomDoor);
        }

        public void EndNewDoor()
        {
            IRoomDoor roomDoor = newRoomDoor;
            RemovePreview();

            RoomDoorPlacement placement = (RoomDoorPlacement)roomDoor.Placement;
            // A press without a drag along the wall gives no opening and is dropped.
            if (placement.End > placement.Start)
            {
                using (new UpdateLock(PlanningView))
                {
                    suppressReset = true;
                    AddPlanElementCommand addCommand = new AddPlanElementCommand();
                    addCommand.NewPlanElement = roomDoor;
                    addCommand.ParentBuilding = placement.Building;
                    CommandManager.Instance.Add(addCommand);

                    SetPlanElementPlacementCommand placementCommand = new SetPlanElementPlacementCommand();
                    placementCommand.PlanElement = roomDoor;
                    placementCommand.NewPlacement = placement.Clone() as Placement;
                    CommandManager.Instance.Add(placementCommand);

                    Select(roomDoor);
                    CommandManager.Instance.SetMarker(DoorStrings.AddDoor);
                }
            }
            PlanningView.UpdateDrawing();
        }

        public void CancelNewDoor()
        {
            RemovePreview();
            PlanningView.UpdateDrawing();
        }

        private void RemovePreview()
        {
            foreach (IEditElement editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(newRoomDoor))
            {
                editElement.Invalidate();
            }
            PlanningView.PVDomTree.Remove(newRoomDoor);
            newRoomDoor = null;
            PlanningView.UnlockContextMenu();
        }

        #endregion

        #region Selecting and handles

        /// <summary>
        /// Makes the door the only element of the "Default" selection.
        /// </summary>
        public void Select(IRoomDoor roomDoor)
        {
            selectedRoomDoor = roomDoor;
            ClearSelectionCommand clearCommand = new ClearSelectionCommand();
            clearCommand.Selection = SelectionManager.Instance.Get("Default");
            CommandManager.Instance.Add(clearCommand);

            AddToSelectionCommand addCommand = new AddToSelectionCommand();
            addCommand.Selection = SelectionManager.Instance.Get("Default");
            addCommand.Selectables = new ISelectable[] { roomDoor };
            CommandManager.Instance.Add(addCommand);
        }

        public void BeginHandleDrag(DoorDragHandleEditElement handle, Vec2 logicalPosition)
        {
            selectedRoomDoor = handle.RoomDoorEditElement.RoomDoor;
            dragHandleId = handle.Id;
            dragStartPlacement = (RoomDoorPlacement)selectedRoomDoor.Placement;
            currentRoomEditElement = handle.RoomDoorEditElement.RoomEditElement;
            dragStartPosition = currentRoomEditElement.GetPositionAlongLine(logicalPosition, dragStartPlacement.LineIndex);
        }

        public void UpdateHandleDrag(Vec2 logicalPosition)
        {
            RoomDoorPlacement p = dragStartPlacement;
            double position = Clamp(currentRoomEditElement.GetPositionAlongLine(logicalPosition, p.LineIndex));
            double start = p.Start, end = p.End;
            switch (dragHandleId)
            {
                case DoorDragHandleEditElement.DoorDragHandleId.Start:
                    start = Math.Min(position, end);
                    break;
                case DoorDragHandleEditElement.DoorDragHandleId.End:
                    end = Math.Max(position, start);
                    break;
                case DoorDragHandleEditElement.DoorDragHandleId.Move:
                    // The opening keeps its width and stays on the wall.
                    double delta = Math.Max(-start, Math.Min(1 - end, position - dragStartPosition));
                    start += delta;
                    end += delta;
                    break;
                default:
                    return;
            }
            selectedRoomDoor.Placement = new RoomDoorPlacement(p.Building, p.Floor, p.Room, p.LineIndex, start, end, p.Orientation);
            RefreshDoor(selectedRoomDoor);
        }

        /// <summary>
        /// Puts the start placement back and adds the placement reached as an undoable command;
        /// the Flip handle turns the door to the next orientation instead.
        /// </summary>
        public void EndHandleDrag()
        {
            RoomDoorPlacement p = (RoomDoorPlacement)selectedRoomDoor.Placement;
            string marker = DoorStrings.MoveDoor;
            if (dragHandleId == DoorDragHandleEditElement.DoorDragHandleId.Flip)
            {
                p = new RoomDoorPlacement(p.Building, p.Floor, p.Room, p.LineIndex, p.Start, p.End,
                    (RoomDoorOrientation)(((int)p.Orientation + 1) % 4));
                marker = DoorStrings.FlipDoor;
            }
            selectedRoomDoor.Placement = dragStartPlacement;
            RefreshDoor(selectedRoomDoor);
            if (p == dragStartPlacement || p.End <= p.Start)
            {
                return;
            }
            using (new UpdateLock(PlanningView))
            {
                suppressReset = true;
                SetPlanElementPlacementCommand command = new SetPlanElementPlacementCommand();
                command.PlanElement = selectedRoomDoor;
                command.NewPlacement = p;
                CommandManager.Instance.Add(command);
                CommandManager.Instance.SetMarker(marker);
            }
        }

        public void CancelHandleDrag()
        {
            selectedRoomDoor.Placement = dragStartPlacement;
            RefreshDoor(selectedRoomDoor);
        }

        #endregion

        /// <summary>
        /// Recomputes the door's symbol and handles after its placement changed and repaints them.
        /// </summary>
        private void RefreshDoor(IRoomDoor roomDoor)
        {
            foreach (IEditElement editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(roomDoor))
            {
                editElement.Invalidate();
                if (editElement is RoomDoorEditElement)
                {
                    ((RoomDoorEditElement)editElement).UpdatePosition();
                }
                else if (editElement is DoorDragHandleEditElement)
                {
                    ((DoorDragHandleEditElement)editElement).UpdatePosition();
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

        public IRoomDoor SelectedRoomDoor
        {
            get { return selectedRoomDoor; }
        }

        public IRoomDoor NewRoomDoor
        {
            get { return newRoomDoor; }
        }
    }
}
