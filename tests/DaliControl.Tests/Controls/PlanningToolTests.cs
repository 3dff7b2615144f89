// Jobs P8 and P10: the planning view's tools, driven with the gestures a user makes on the plan,
// change the model through undoable commands.
using System.Linq;
using DaliControl.Controls.PlanningView.Tools.DoorTool;
using DaliControl.Controls.PlanningView.Tools.HelperLineTool;
using DaliControl.Controls.PlanningView.Tools.PolygonRoomTool;
using DaliControl.Controls.PlanningView.Tools.RectangleRoomTool;
using DaliControl.Controls.PlanningView.Tools.RectangleRoomTool.States;
using DaliControl.Controls.PlanningView.Tools.WindowTool;
using DaliControl.Core;
using DaliControl.Core.HelperLines;
using DaliControl.Core.Rooms;
using DaliControl.Core.RoomWindows;
using Xunit;
using static DaliControl.Tests.Controls.ProgramWindow;

namespace DaliControl.Tests.Controls
{
    /// <summary>
    /// Shares the CoreProject collection, so these tests never overlap with others that use the
    /// static window.
    /// </summary>
    [Collection("CoreProject")]
    public class PlanningToolTests
    {
        /// <summary>
        /// Leaves the rectangle room tool current, not the arrow tool. Single() fails the test if
        /// the drag made no room or more than one.
        /// </summary>
        private static IRoom DrawRoom()
        {
            New();
            Use(RectangleRoomTool.Instance);
            Drag(96, 96, 400, 304);
            return All<IRoom>().Single();
        }

        [Fact]
        public void RectangleRoomToolDrawsARoomThatUndoRemovesAndRedoBrings()
        {
            IRoom room = DrawRoom();
            // A freshly drawn room ends up as the whole selection.
            Assert.Equal(new[] { room }, Selected());
            Undo();
            Assert.Empty(All<IRoom>());
            Redo();
            Assert.Single(All<IRoom>());
        }

        [Fact]
        public void RectangleRoomToolStaysReadyToMoveTheRoomWhileTheFirstMoveIsBelowTheDragThreshold()
        {
            // Because DrawRoom leaves the rectangle tool current, a press on the wall at x 96 goes
            // to that tool. A one-pixel move keeps it in PreMove, and the release sends it back to
            // Default without moving the room.
            DrawRoom();
            // A press on the wall, then a first move of one pixel: the press still waits for the drag.
            Press(96, 200);
            Move(97, 200);
            Assert.Same(PreMove.Instance, On(() => RectangleRoomTool.Instance.State));
            Release(97, 200);
            Assert.Same(Default.Instance, On(() => RectangleRoomTool.Instance.State));
        }

        [Fact]
        public void PolygonRoomToolClosesTheRoomOnItsFirstPoint()
        {
            New();
            Use(PolygonRoomTool.Instance);
            // The pointer is moved to each point before it is clicked. Clicking the first point
            // again closes the shape, and that closing click adds no vertex, giving 3.
            Click(96, 96);
            Move(400, 96);
            Click(400, 96);
            Move(400, 304);
            Click(400, 304);
            Move(96, 96);
            Click(96, 96);
            IRoom room = All<IRoom>().Single();
            Assert.Equal(3, room.Shape.GetVertices().Length);
            // One Undo removes the whole polygon, so drawing it counts as one command.
            Undo();
            Assert.Empty(All<IRoom>());
        }

        [Fact]
        public void DoorToolPlacesADoorAlongTheWallAndFlipsIt()
        {
            IRoom room = DrawRoom();
            Use(DoorTool.Instance);
            // The drag runs along the top wall (y 96) from x 160 to 224. The placement's Start–End
            // span must then exceed 0.15 in its own measure.
            Drag(160, 96, 224, 96);
            IRoomDoor door = All<IRoomDoor>().Single();
            var placement = (RoomDoorPlacement)door.Placement;
            Assert.Same(room, placement.Room);
            Assert.True(placement.End - placement.Start > 0.15);

            // The flip handle sits on the far end of the swing; a click turns the door.
            var flip = On(() => ProgramWindow.PlanView.PVDomTree.GetEditElementsForPlanElement(door)
                .OfType<DaliControl.Controls.PlanningView.EditElements.DoorDragHandleEditElement>()
                .Single(h => h.Id == DaliControl.Controls.PlanningView.EditElements.DoorDragHandleEditElement.DoorDragHandleId.Flip));
            var center = flip.Bounds.GetCenter();
            Click(center.X, center.Y);
            // Placing and flipping are separate commands. The first Undo returns the orientation
            // to LeftIn and the second removes the door.
            Assert.Equal(RoomDoorOrientation.LeftOut, ((RoomDoorPlacement)door.Placement).Orientation);
            Undo();
            Assert.Equal(RoomDoorOrientation.LeftIn, ((RoomDoorPlacement)door.Placement).Orientation);
            Undo();
            Assert.Empty(All<IRoomDoor>());
        }

        [Fact]
        public void WindowToolPlacesAWindowWhoseEndHandleMovesAlongTheWall()
        {
            DrawRoom();
            Use(WindowTool.Instance);
            // The window is drawn along the right wall (x 400) from y 150 to 250.
            Drag(400, 150, 400, 250);
            IRoomWindow window = All<IRoomWindow>().Single();
            double end = ((RoomDoorPlacement)window.Placement).End;

            // With the window tool still current, a press at the window's end (y 250) grabs its
            // end handle. Dragging to 280 moves End further along the wall.
            Drag(400, 250, 400, 280);
            Assert.True(((RoomDoorPlacement)window.Placement).End > end);
            // Undo reverts only the resize, leaving the window in place with its first End.
            Undo();
            Assert.Equal(end, ((RoomDoorPlacement)window.Placement).End);
        }

        [Fact]
        public void HelperLineToolDrawsALineInsideTheRoom()
        {
            IRoom room = DrawRoom();
            Use(HelperLineTool.Instance);
            // The line from x 200 to 296 at y 200 lies inside the room, which becomes its
            // placement room.
            Drag(200, 200, 296, 200);
            IHelperLine line = All<IHelperLine>().Single();
            Assert.Same(room, line.Placement.Room);
            Undo();
            Assert.Empty(All<IHelperLine>());
        }
    }
}
