using System.Linq;
using DaliControl.Core;
using DaliControl.Core.DynamicParameterItems;
using DaliControl.Core.FunctionCheck;
using DaliControl.Core.Functions.Commands;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Repository;
using DaliControl.Core.TemplateManager;
using Xunit;

namespace DaliControl.Tests.Core
{
    [Collection("CoreProject")]
    public class FunctionTests
    {
        // P15: a function gets one stub per stub of its template; a group is connected to a stub
        // once, the function check reports it while it is empty, and disconnecting is undoable.
        [Fact]
        public void GroupsAreConnectedToStubsAndChecked()
        {
            var p = SampleProject.Build();
            Assert.Equal(p.Function.FunctionTemplate.Stubs.Select(s => s.Id), p.Function.Stubs.Select(s => s.StubTemplate.Id));
            Assert.False(p.Function.FunctionCheckResults.Result.HasFlag(FunctionCheckError.ErrorEmptyGroupsConnected));
            var add = new AddGroupCommand { Building = p.Building, GroupTemplate = TemplateManager.GetGroupTemplateById("id-SolrodorGenericGroup") };
            SampleProject.Commands.Add(add);
            var stub = p.Stub("ActuatorStub");

            Assert.True(SampleProject.Commands.Add(new ConnectElementToFunctionStubCommand { FunctionStub = stub, Connectable = add.NewGroup }));
            Assert.False(SampleProject.Commands.Add(new ConnectElementToFunctionStubCommand { FunctionStub = stub, Connectable = add.NewGroup }));
            SampleProject.Commands.SetMarker("connect");
            Assert.Contains(stub, add.NewGroup.FunctionConnections);
            Assert.True(p.Function.FunctionCheckResults.Result.HasFlag(FunctionCheckError.ErrorEmptyGroupsConnected));

            SampleProject.Commands.Add(new DisconnectGroupFromFunctionStubCommand { FunctionStub = stub, Group = add.NewGroup });
            SampleProject.Commands.SetMarker("disconnect");
            Assert.DoesNotContain(add.NewGroup, stub.Groups);
            Assert.False(p.Function.FunctionCheckResults.Result.HasFlag(FunctionCheckError.ErrorEmptyGroupsConnected));

            SampleProject.Commands.Undo();
            Assert.Contains(add.NewGroup, stub.Groups);
        }

        // P15: the check passes once one of a function's inputs holds a sensor, and reports the
        // connection count when none does.
        [Fact]
        public void FunctionCheckWantsOneConnectedInput()
        {
            var p = SampleProject.Build();
            Assert.Equal(FunctionCheckError.NoError, p.Function.FunctionCheckResults.Result);
            SampleProject.Commands.Undo();
            Assert.Empty(p.Stub("SensorStubOnOff").VirtualDevices);
            Assert.True(p.Function.FunctionCheckResults.Result.HasFlag(FunctionCheckError.ErrorIncorrectNumberOfStubConnections));
        }

        // P15: deleting a function (confirmed) disconnects what its stubs held; undo restores both.
        [Fact]
        public void DeletedFunctionComesBackWithItsConnections()
        {
            var p = SampleProject.Build();
            SampleProject.Commands.Add(new DeleteFunctionProxyCommand { Building = p.Building, Function = p.Function });
            Assert.DoesNotContain(p.Function, RepositoryService.GetFunctionRepository());
            Assert.Empty(p.Group.FunctionConnections);

            SampleProject.Commands.Undo();
            Assert.Contains(p.Function, RepositoryService.GetFunctionRepository());
            Assert.Contains(p.Group, p.Stub("ActuatorStub").Groups);
        }

        // Function links enter only with their role: replacing the first one is refused and
        // leaves both ends as they were.
        [Fact]
        public void FirstFunctionLinkCannotBeReplacedWithoutItsRole()
        {
            var p = SampleProject.Build();
            var stub = p.Stub("ActuatorStub");
            Assert.Throws<System.NotImplementedException>(() => p.Group.FunctionConnections.First = p.Stub("SensorStubOnOff"));
            Assert.Same(stub, p.Group.FunctionConnections.First);
            Assert.Contains(p.Group, stub.Groups);
        }

        // P15: while a function is shown on the plan, a light fixture without light points is
        // tinted white like any fixture the function does not drive.
        [Fact]
        public void FixtureWithoutLightPointsIsWhiteWhileAFunctionIsShown()
        {
            var p = SampleProject.Build();
            var fixture = new LightFixture { Name = "Empty", Placement = new Placement(p.Building, p.Floor, p.Room), Shape = SampleProject.Rectangle(320, 96, 420, 200) };
            fixture.LightPoints.Resize(0);
            SampleProject.Commands.Add(new AddPlanElementCommand { NewPlanElement = fixture, ParentBuilding = p.Building });
            LightFixtureVisualizationUpdater.FunctionBeingVisualized = p.Function;
            LightFixtureVisualizationUpdater.Update();
            LightFixtureVisualizationUpdater.FunctionBeingVisualized = null;
            Assert.Equal(new Color(255, 255, 255), fixture.VisualizationColor);
        }
    }
}
