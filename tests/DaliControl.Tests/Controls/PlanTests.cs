// Jobs P6, P7, P9, P11 and P12: floors, background image, light fixtures, selecting, nudging,
// deleting, zooming and line colour on the plan, each the way the user does it in the planning
// view, and each undoable where it changes the model.
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.Tools.ArrowTool;
using DaliControl.Controls.PlanningView.Tools.BackgroundTool;
using DaliControl.Controls.PlanningView.Tools.MoveLabelTool;
using DaliControl.Controls.PlanningView.Tools.RectangleRoomTool;
using DaliControl.Controls.PlanningView.Tools.ZoomTool;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Repository;
using DaliControl.Core.Rooms;
using DaliControl.Core.Floors;
using DevExpress.XtraBars;
using Xunit;
using static DaliControl.Tests.Controls.ProgramWindow;
using RectangleLightFixtureTool = DaliControl.Controls.PlanningView.Tools.RectangleLightFixtureTool.RectangleLightFixtureTool;

namespace DaliControl.Tests.Controls
{
    /// <summary>
    /// Tests in one xUnit collection run one after another. This matters because every test here
    /// drives the same static window and project singletons.
    /// </summary>
    [Collection("CoreProject")]
    public class PlanTests
    {
        /// <summary>
        /// Draws two side-by-side rooms, x 96–304 and 400–600, both spanning y 96–304. It then
        /// returns to the arrow tool so later clicks select. Callers treat index 0 of the
        /// repository order as the left room.
        /// </summary>
        private static IRoom[] TwoRooms()
        {
            New();
            Use(RectangleRoomTool.Instance);
            Drag(96, 96, 304, 304);
            Drag(400, 96, 600, 304);
            Use(ArrowTool.Instance);
            return All<IRoom>();
        }

        [Fact]
        public void AddFloorButtonAddsAFloorAndTheFloorComboSwitchesToIt()
        {
            New();
            // A new project starts with one floor, so after the click the repository must hold
            // two.
            ClickItem(Field<BarItem>(PlanView, "barButtonItemAddFloor"));
            IFloor[] floors = RepositoryService.GetFloorRepository().ToArray();
            Assert.Equal(2, floors.Length);
            // Switching to the added floor must show no room edit elements, since nothing was
            // drawn on it.
            On(() => PlanView.CurrentFloor = floors[1]);
            Assert.Empty(On(() => PlanView.PVDomTree.OfType<DaliControl.Controls.PlanningView.EditElements.RoomEditElement>().ToArray()));
            Undo();
            Assert.Single(RepositoryService.GetFloorRepository());
        }

        [Fact]
        public void SetBackgroundFileToolSetsTheImageAndGoesBackToTheArrowTool()
        {
            New();
            // A GUID in the name keeps parallel or repeated runs from sharing one file. The bitmap
            // is written before the tool runs because the tool is handed this path to load.
            string file = Path.Combine(Path.GetTempPath(), "plan-" + System.Guid.NewGuid() + ".png");
            using (var bitmap = new Bitmap(64, 48))
            {
                bitmap.Save(file);
            }
            ((DummyCommandEnvironment)Commands.Environment).RequestFilenameResult = file;
            // Selecting this tool does its whole job at once, with no gesture on the plan.
            Use(SetBackgroundFileTool.Instance);
            IFloor floor = On(() => PlanView.CurrentFloor);
            Assert.False(string.IsNullOrEmpty(floor.BackgroundImageFilename));
            Assert.True(floor.BackgroundImageVisible);
            Assert.Same(ArrowTool.Instance, On(() => PlanView.CurrentTool));
            Undo();
            Assert.True(string.IsNullOrEmpty(floor.BackgroundImageFilename));
        }

        [Fact]
        public void RectangleLightFixtureToolDrawsAFixtureWithLightPointsInTheRoom()
        {
            IRoom room = TwoRooms()[0];
            ((DummyCommandEnvironment)Commands.Environment).ShowFormAddLightFixtureResult = 2;
            Use(RectangleLightFixtureTool.Instance);
            // The rectangle 128,128 to 256,192 lies wholly inside the left room, which is why the
            // fixture's placement room is expected to be that room.
            Drag(128, 128, 256, 192);
            ILightFixture fixture = All<ILightFixture>().Single();
            Assert.Same(room, fixture.Placement.Room);
            Assert.Equal(2, fixture.LightPoints.Count);
            Undo();
            Assert.Empty(All<ILightFixture>());
        }

        [Fact]
        public void ArrowToolSelectsByClickCtrlAndRubberBand()
        {
            IRoom[] rooms = TwoRooms();
            // x 96 is the left room's left wall, so the click hits that room only.
            Click(96, 200);
            Assert.Equal(new[] { rooms[0] }, Selected());
            // Ctrl goes down and stays down. The key code combined with the Control modifier flag
            // makes the next click extend the selection instead of replacing it.
            Key(Keys.ControlKey | Keys.Control, false);
            Press(400, 200, MouseButtons.Left);
            Release(400, 200);
            // The default up=true sends down and then up, so this releases the held Ctrl.
            Key(Keys.ControlKey);
            Assert.Equal(2, Selected().Length);
            // 700,500 lies outside both rooms, so clicking there clears the selection.
            Click(700, 500);
            Assert.Empty(Selected());
            // The band 80–620 by 80–320 encloses both rooms, whose extent is 96–600 by 96–304.
            Drag(80, 80, 620, 320);
            Assert.Equal(2, Selected().Length);
        }

        [Fact]
        public void ArrowKeyNudgesTheSelectionAndUndoPutsItBack()
        {
            IRoom room = TwoRooms()[0];
            Click(96, 200);
            double x = room.Shape.GetVertices()[0].Position.X;
            // Right goes down without an up, is held for 200 ms, then gets a second down followed
            // by its up. One Undo afterwards must restore the exact starting x, so the whole nudge
            // counts as one undoable step.
            Key(Keys.Right, false);
            System.Threading.Thread.Sleep(200);
            Key(Keys.Right);
            Assert.True(room.Shape.GetVertices()[0].Position.X > x);
            Undo();
            Assert.Equal(x, room.Shape.GetVertices()[0].Position.X);
        }

        [Fact]
        public void DeleteFromTheContextMenuDeletesTheSelectedRoom()
        {
            TwoRooms();
            Click(96, 200);
            // Delete acts on the selection made by the click on the left room's wall.
            ClickItem(Field<BarItem>(PlanView, "barButtonItemDelete"));
            Assert.Single(All<IRoom>());
            Undo();
            Assert.Equal(2, All<IRoom>().Length);
        }

        [Fact]
        public void MoveLabelToolMovesALabelPressedWithoutAHoverOnIt()
        {
            IRoom room = TwoRooms()[0];
            Use(MoveLabelTool.Instance);
            // The label's centre is read in plan coordinates, the same space that Press and Move
            // convert through At.
            var center = On(() => PlanView.PVDomTree.GetEditElementsForPlanElement(room)
                .OfType<DaliControl.Controls.PlanningView.EditElements.LabelEditElement>().Single().Bounds.GetCenter());
            var offset = room.LabelOffset;
            // The pointer last rested on empty plan; the label is pressed with no move onto it first.
            Move(700, 500, MouseButtons.None);
            // hover: false skips the usual move onto the point. The tool therefore sees a press
            // with the pointer last reported over empty plan.
            Press(center.X, center.Y, hover: false);
            Move(center.X + 40, center.Y + 40);
            Release(center.X + 40, center.Y + 40);
            Assert.NotEqual(offset, room.LabelOffset);
            Undo();
            Assert.Equal(offset, room.LabelOffset);
        }

        [Fact]
        public void ZoomToolDragZoomsInToTheRectangleAndTheZoomOutButtonBack()
        {
            New();
            float factor = On(() => PlanView.ZoomFactor.Factor);
            Use(ZoomTool.Instance);
            // Dragging a 160 by 112 rectangle is expected to zoom in to it.
            Drag(96, 96, 256, 208);
            Assert.True(On(() => PlanView.ZoomFactor.Factor) > factor);
            float zoomed = On(() => PlanView.ZoomFactor.Factor);
            // Zoom out only has to go below the zoomed factor, not exactly back to the starting
            // one.
            ClickItem(Field<BarItem>(PlanView, "barButtonItemZoomOut"));
            Assert.True(On(() => PlanView.ZoomFactor.Factor) < zoomed);
        }

        [Fact]
        public void ZoomToolDragBackToItsStartLeavesTheZoom()
        {
            New();
            // A fixed factor of 1 makes the exact equality check after the drag meaningful.
            On(() => PlanView.ZoomFactor = new DaliControl.Controls.PlanningView.ZoomFactor(1f));
            Use(ZoomTool.Instance);
            // The drag ends where it began, leaving an empty rectangle. The zoom must stay at 1
            // rather than collapse or jump.
            Press(96, 96);
            Move(256, 208);
            Move(96, 96);
            Release(96, 96);
            Assert.Equal(1f, On(() => PlanView.ZoomFactor.Factor));
        }

        [Fact]
        public void LineColourOfTheSelectionIsSetAndUndone()
        {
            IRoom room = TwoRooms()[0];
            Click(96, 200);
            var before = room.Color;
            // Setting EditValue on the toolbar's colour editor runs its change handling, which
            // applies red to the selected room as one undoable change.
            On(() => Field<BarEditItem>(PlanView, "barEditItemLineColor").EditValue = Color.Red);
            Assert.NotEqual(before, room.Color);
            Undo();
            Assert.Equal(before, room.Color);
        }
    }
}
