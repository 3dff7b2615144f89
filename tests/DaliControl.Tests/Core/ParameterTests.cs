using System.Collections.Generic;
using DaliControl.Core;
using DaliControl.Core.Attributes.Commands;
using DaliControl.Core.PlanElements.Commands;
using Xunit;

namespace DaliControl.Tests.Core
{
    [Collection("CoreProject")]
    public class ParameterTests
    {
        // P16: a device's parameter is set and reset by undo.
        [Fact]
        public void DeviceParameterIsSetUndoably()
        {
            var p = SampleProject.Build();
            var levelMax = p.Ballast1.GetAttributes().GetAttributeByName("LevelMax");
            object before = p.Ballast1.GetAttributeValue(levelMax);
            SampleProject.Commands.Add(new SetAttributeValueCommand { Subject = p.Ballast1, Attribute = levelMax, Value = 200 });
            SampleProject.Commands.SetMarker("parameter");
            Assert.Equal(200, p.Ballast1.GetAttributeValue(levelMax));

            SampleProject.Commands.Undo();
            Assert.Equal(before, p.Ballast1.GetAttributeValue(levelMax));
        }

        // P14/P16: a group's parameter, edited through its proxy as the parameters panel does, is
        // set on every member in one undoable step.
        [Fact]
        public void GroupParameterIsSetOnAllMembers()
        {
            var p = SampleProject.Build();
            var proxy = p.Group.GroupDeviceParamProxy;
            proxy.UpdateProxy();
            var levelMin = proxy.GetAttributes().GetAttributeByName("LevelMin");
            foreach (var command in proxy.CreateSetAttributeValueCommands(levelMin, 50))
            {
                SampleProject.Commands.Add(command);
            }
            SampleProject.Commands.SetMarker("group parameter");
            Assert.Equal(50, p.Ballast1.GetAttributeValue(p.Ballast1.GetAttributes().GetAttributeByName("LevelMin")));
            Assert.Equal(50, p.Ballast2.GetAttributeValue(p.Ballast2.GetAttributes().GetAttributeByName("LevelMin")));

            SampleProject.Commands.Undo();
            Assert.NotEqual(50, p.Ballast2.GetAttributeValue(p.Ballast2.GetAttributes().GetAttributeByName("LevelMin")));
        }

        // P12: deleting a device takes it out of its group and off the function stubs; undo puts
        // it back into both.
        [Fact]
        public void DeletedDeviceLeavesGroupAndStubUntilUndone()
        {
            var p = SampleProject.Build();
            var channel = p.Sensor.Stubs[0].Children[0];
            SampleProject.Commands.Add(new DeletePlanElementProxyCommand { PlanElements = new List<IPlanElement> { p.Ballast1, p.Sensor }, PlanningView = new PlanningViewStandIn(p), Silent = true });
            Assert.Equal(new[] { p.Ballast2 }, p.Group.Children);
            Assert.Empty(p.Stub("SensorStubOnOff").VirtualDevices);

            SampleProject.Commands.Undo();
            Assert.Contains(p.Ballast1, p.Group.Children);
            Assert.Contains(channel, p.Stub("SensorStubOnOff").VirtualDevices);
        }
    }
}
