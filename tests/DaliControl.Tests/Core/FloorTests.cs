using System.Linq;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Floors.Commands;
using Xunit;

namespace DaliControl.Tests.Core
{
    [Collection("CoreProject")]
    public class FloorTests
    {
        // P6: a new floor, named in the rename dialog, becomes the current floor; undo takes it
        // away and goes back to the floor before.
        [Fact]
        public void AddedFloorBecomesCurrentUntilUndone()
        {
            var env = SampleProject.New();
            var building = env.CurrentFloor.Building;
            var first = env.CurrentFloor;
            env.RequestRenameResult = "Upstairs";

            Assert.True(CommandManager.Instance.Add(new AddFloorCommand { ParentBuilding = building }));
            CommandManager.Instance.SetMarker("add floor");
            Assert.Equal("Upstairs", env.CurrentFloor.Name);
            Assert.Equal(2, building.GetFloors().Count());

            CommandManager.Instance.Undo();
            Assert.Same(first, env.CurrentFloor);
            Assert.Single(building.GetFloors());
        }

        // P6: deleting the current floor switches to another one; the last floor stays; undo
        // brings the floor back as the current one.
        [Fact]
        public void DeletedFloorComesBackOnUndo()
        {
            var env = SampleProject.New();
            var building = env.CurrentFloor.Building;
            var first = env.CurrentFloor;
            CommandManager.Instance.Add(new AddFloorCommand { ParentBuilding = building });
            CommandManager.Instance.SetMarker("add floor");
            var second = env.CurrentFloor;

            Assert.True(CommandManager.Instance.Add(new DeleteFloorProxyCommand { Floor = second }));
            CommandManager.Instance.SetMarker("delete floor");
            Assert.Same(first, env.CurrentFloor);
            Assert.Equal(new[] { first }, building.GetFloors());
            Assert.False(CommandManager.Instance.Add(new DeleteFloorProxyCommand { Floor = first }));

            CommandManager.Instance.Undo();
            Assert.Same(second, env.CurrentFloor);
            Assert.Equal(2, building.GetFloors().Count());
        }
    }
}
