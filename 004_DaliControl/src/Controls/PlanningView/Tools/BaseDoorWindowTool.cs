/*
 * Common base of the door and window tools. A door or a window lies on one edge of its room's
 * polygon, between the fractions Start and End of that edge (RoomDoorPlacement). Pressing on a
 * wall starts a new one there, dragging along the wall sets its width, and releasing adds it
 * through undoable add, placement and selection commands. The Start and End handles move one end
 * along the wall and the Move handle shifts the whole opening; each finished drag becomes one
 * SetPlanElementPlacementCommand. Subclasses supply the element, its edit elements, cursor and
 * undo markers, and their own Default state; DoorWindowDrawing and DoorWindowMoveDragHandle serve
 * both tools.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Rooms;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Util;
using GeometryLib;

namespace DaliControl.Controls.PlanningView.Tools
{
    internal abstract class BaseDoorWindowTool : BaseStateTool
    {
        /// <summary>
        /// What dragging a handle does: Start and End move that end of the opening along the wall,
        /// Move shifts the whole opening, and None leaves it where it is.
        /// </summary>
        protected enum HandleDrag
        {
            Start,
            End,
            Move,
            None,
        }

        /// <summary>
        /// The door or window being drawn; it is in the view tree as a preview but not yet in the model.
        /// </summary>
        private IPlanElement newElement;

        /// <summary>
        /// The door or window last pressed on (body or handle); the context menu acts on it.
        /// </summary>
        private IPlanElement selectedElement;

        /// <summary>
        /// Room edge under the pointer while idle, drawn in Theme.DoorToolCurrentLine.
        /// </summary>
        private RoomEditElement currentRoomEditElement;
        private int currentLineIndex = -1;

        private HandleDrag handleDrag;
        private RoomDoorPlacement dragStartPlacement;
        private double dragStartPosition;

        /// <summary>
        /// Set just before the tool adds its own commands, so the Reset that follows them is skipped.
        /// </summary>
        private bool suppressReset;

        /// <summary>
        /// The tool's idle state; the shared states return to it.
        /// </summary>
        internal abstract IState DefaultState { get; }

        protected abstract Cursor DefaultCursor { get; }

        protected abstract IPlanElement CreateElement();

        protected abstract string AddMarker { get; }

        protected abstract string MoveMarker { get; }

        /// <summary>
        /// Recomputes one of the element's edit elements after its placement changed.
        /// </summary>
        protected abstract void UpdatePosition(IEditElement editElement);

        public override void Activate()
        {
            PlanningView.Cursor = DefaultCursor;
            GotoState(DefaultState);
        }

        public override void Deactivate()
        {
            GotoState(null);
            if (newElement != null)
            {
                CancelNewElement();
            }
            selectedElement = null;
            SetCurrentLine(null, -1);
        }

        public override void Reset()
        {
            if (suppressReset)
            {
                suppressReset = false;
                return;
            }
            if (newElement != null)
            {
                CancelNewElement();
            }
            // The element may have gone with an undo.
            if (selectedElement != null && !PlanningView.PVDomTree.Contains(selectedElement))
            {
                selectedElement = null;
            }
            GotoState(DefaultState);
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

        #region New element

        public void StartNewElement(RoomEditElement roomEditElement, int lineIndex, double position)
        {
            IRoom room = roomEditElement.Room;
            position = Clamp(position);
            newElement = CreateElement();
            newElement.Placement = new RoomDoorPlacement(room.Placement.Building, room.Placement.Floor, room,
                lineIndex, position, position, RoomDoorOrientation.LeftIn);
            dragStartPosition = position;
            currentRoomEditElement = roomEditElement;
            currentLineIndex = lineIndex;

            PlanningView.PVDomTree.CreateAndAddEditElementsForPlanElement(newElement, PlanningView);
            PlanningView.LockContextMenu();
            Refresh(newElement);
        }

        public void UpdateNewElement(Vec2 logicalPosition)
        {
            RoomDoorPlacement placement = (RoomDoorPlacement)newElement.Placement;
            double position = Clamp(currentRoomEditElement.GetPositionAlongLine(logicalPosition, placement.LineIndex));
            newElement.Placement = new RoomDoorPlacement(placement.Building, placement.Floor, placement.Room, placement.LineIndex,
                Math.Min(dragStartPosition, position), Math.Max(dragStartPosition, position), placement.Orientation);
            Refresh(newElement);
        }

        public void EndNewElement()
        {
            IPlanElement element = newElement;
            RemovePreview();

            RoomDoorPlacement placement = (RoomDoorPlacement)element.Placement;
            // A press without a drag along the wall gives no opening and is dropped.
            if (placement.End > placement.Start)
            {
                using (new UpdateLock(PlanningView))
                {
                    suppressReset = true;
                    AddPlanElementCommand addCommand = new AddPlanElementCommand();
                    addCommand.NewPlanElement = element;
                    addCommand.ParentBuilding = placement.Building;
                    CommandManager.Instance.Add(addCommand);

                    SetPlanElementPlacementCommand placementCommand = new SetPlanElementPlacementCommand();
                    placementCommand.PlanElement = element;
                    placementCommand.NewPlacement = placement.Clone() as Placement;
                    CommandManager.Instance.Add(placementCommand);

                    Select(element);
                    CommandManager.Instance.SetMarker(AddMarker);
                }
            }
            PlanningView.UpdateDrawing();
        }

        public void CancelNewElement()
        {
            RemovePreview();
            PlanningView.UpdateDrawing();
        }

        private void RemovePreview()
        {
            foreach (IEditElement editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(newElement))
            {
                editElement.Invalidate();
            }
            PlanningView.PVDomTree.Remove(newElement);
            newElement = null;
            PlanningView.UnlockContextMenu();
        }

        #endregion

        #region Selecting and handles

        /// <summary>
        /// Makes the element the only one of the "Default" selection.
        /// </summary>
        public void Select(IPlanElement element)
        {
            selectedElement = element;
            ClearSelectionCommand clearCommand = new ClearSelectionCommand();
            clearCommand.Selection = SelectionManager.Instance.Get("Default");
            CommandManager.Instance.Add(clearCommand);

            AddToSelectionCommand addCommand = new AddToSelectionCommand();
            addCommand.Selection = SelectionManager.Instance.Get("Default");
            addCommand.Selectables = new ISelectable[] { element };
            CommandManager.Instance.Add(addCommand);
        }

        protected void BeginHandleDrag(IPlanElement element, RoomEditElement roomEditElement, HandleDrag handleDrag, Vec2 logicalPosition)
        {
            selectedElement = element;
            this.handleDrag = handleDrag;
            dragStartPlacement = (RoomDoorPlacement)element.Placement;
            currentRoomEditElement = roomEditElement;
            dragStartPosition = currentRoomEditElement.GetPositionAlongLine(logicalPosition, dragStartPlacement.LineIndex);
        }

        public void UpdateHandleDrag(Vec2 logicalPosition)
        {
            RoomDoorPlacement p = dragStartPlacement;
            double position = Clamp(currentRoomEditElement.GetPositionAlongLine(logicalPosition, p.LineIndex));
            double start = p.Start, end = p.End;
            switch (handleDrag)
            {
                case HandleDrag.Start:
                    start = Math.Min(position, end);
                    break;
                case HandleDrag.End:
                    end = Math.Max(position, start);
                    break;
                case HandleDrag.Move:
                    // The opening keeps its width and stays on the wall.
                    double delta = Math.Max(-start, Math.Min(1 - end, position - dragStartPosition));
                    start += delta;
                    end += delta;
                    break;
                default:
                    return;
            }
            selectedElement.Placement = new RoomDoorPlacement(p.Building, p.Floor, p.Room, p.LineIndex, start, end, p.Orientation);
            Refresh(selectedElement);
        }

        public virtual void EndHandleDrag()
        {
            CommitHandleDrag((RoomDoorPlacement)selectedElement.Placement, MoveMarker);
        }

        /// <summary>
        /// Puts the start placement back and adds the placement reached as an undoable command.
        /// </summary>
        protected void CommitHandleDrag(RoomDoorPlacement p, string marker)
        {
            selectedElement.Placement = dragStartPlacement;
            Refresh(selectedElement);
            if (p == dragStartPlacement || p.End <= p.Start)
            {
                return;
            }
            using (new UpdateLock(PlanningView))
            {
                suppressReset = true;
                SetPlanElementPlacementCommand command = new SetPlanElementPlacementCommand();
                command.PlanElement = selectedElement;
                command.NewPlacement = p;
                CommandManager.Instance.Add(command);
                CommandManager.Instance.SetMarker(marker);
            }
        }

        public void CancelHandleDrag()
        {
            selectedElement.Placement = dragStartPlacement;
            Refresh(selectedElement);
        }

        #endregion

        /// <summary>
        /// Recomputes the element's symbol and handles after its placement changed and repaints them.
        /// </summary>
        private void Refresh(IPlanElement element)
        {
            foreach (IEditElement editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(element))
            {
                editElement.Invalidate();
                UpdatePosition(editElement);
                editElement.Invalidate();
            }
            PlanningView.UpdateDrawing();
        }

        private static double Clamp(double position)
        {
            return Math.Max(0, Math.Min(1, position));
        }

        protected IPlanElement SelectedElement
        {
            get { return selectedElement; }
        }

        protected IPlanElement NewElement
        {
            get { return newElement; }
        }
    }
}
