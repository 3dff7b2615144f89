using System.Linq;
using System.Xml;
using DaliControl.Core.FastConfigUtils;
using DaliControl.Core.Groups;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.Repository;
using DaliControl.Core.Selections;
using DaliControl.Core.VirtualDevices;
using XmlLib;
using XmlLibraryMappingFunctions;
using Xunit;

namespace DaliControl.Tests.Core
{
    [Collection("CoreProject")]
    public class GroupTests
    {
        // P14: devices join and leave a group by undoable commands.
        [Fact]
        public void MembersAreAddedAndRemovedUndoably()
        {
            var p = SampleProject.Build();
            Assert.Equal(new[] { p.Ballast1, p.Ballast2 }, p.Group.Children);

            SampleProject.Commands.Add(new RemoveElementFromGroupCommand { VirtualDevice = p.Ballast1, Group = p.Group, Silent = true });
            SampleProject.Commands.SetMarker("remove");
            Assert.Equal(new[] { p.Ballast2 }, p.Group.Children);
            Assert.Empty(p.Ballast1.Groups);

            SampleProject.Commands.Undo();
            Assert.Contains(p.Ballast1, p.Group.Children);
            Assert.Contains(p.Group, p.Ballast1.Groups);
        }

        // P14: splitting by the selection moves the selected members into a new group of the same
        // template on the same function stubs; undo merges them again.
        [Fact]
        public void SplitBySelectionMakesANewGroupOnTheSameStubs()
        {
            var p = SampleProject.Build();
            SelectionManager.Instance.Get("Default").Add(p.Ballast2);
            SampleProject.Commands.Add(new PartitionGroupCommand { CurrentSelection = new Selection(SelectionManager.Instance.Get("Default")) });
            SampleProject.Commands.SetMarker("split");

            var newGroup = (IGroup)p.Ballast2.Groups.Single();
            Assert.NotSame(p.Group, newGroup);
            Assert.Equal(new[] { p.Ballast1 }, p.Group.Children);
            Assert.Same(p.Group.GroupTemplate, newGroup.GroupTemplate);
            Assert.Contains(newGroup, p.Stub("ActuatorStub").Groups);

            SampleProject.Commands.Undo();
            Assert.Equal(new[] { p.Ballast1, p.Ballast2 }, p.Group.Children);
            Assert.DoesNotContain(newGroup, RepositoryService.GetGroupRepository());
            Assert.DoesNotContain(newGroup, p.Stub("ActuatorStub").Groups);
        }

        // P14: a deleted group lets go of its members and function stubs; undo puts it back with
        // its role on the stub.
        [Fact]
        public void DeletedGroupComesBackWithMembersAndStubs()
        {
            var p = SampleProject.Build();
            var role = p.Group.CurrentRole;
            SampleProject.Commands.Add(new DeleteGroupCommand { Building = p.Building, Group = p.Group, Silent = true });
            SampleProject.Commands.SetMarker("delete group");
            Assert.DoesNotContain(p.Group, RepositoryService.GetGroupRepository());
            Assert.Empty(p.Ballast1.Groups);
            Assert.Empty(p.Stub("ActuatorStub").Groups);

            SampleProject.Commands.Undo();
            Assert.Contains(p.Group, RepositoryService.GetGroupRepository());
            Assert.Equal(new[] { p.Ballast1, p.Ballast2 }, p.Group.Children);
            Assert.Contains(p.Group, p.Stub("ActuatorStub").Groups);
            Assert.Same(role, p.Group.CurrentRole);
        }

        // A group template with subgroups: they are made once, so redo gives back the same ones,
        // and deleting the group deletes them with their members' links, undo restores them.
        [Fact]
        public void SubgroupsFollowTheirGroupThroughRedoAndDelete()
        {
            var p = SampleProject.Build();
            var add = new AddGroupCommand { Building = p.Building, GroupTemplate = GroupTemplateWithTwoSubgroups() };
            SampleProject.Commands.Add(add);
            SampleProject.Commands.SetMarker("group");
            var subGroups = add.NewGroup.SubGroups.ToArray();
            Assert.Equal(2, subGroups.Length);
            SampleProject.Commands.Undo();
            SampleProject.Commands.Redo();
            Assert.Equal(subGroups, add.NewGroup.SubGroups);
            Assert.All(subGroups, s => Assert.Contains(s, RepositoryService.GetGroupRepository()));

            subGroups[0].Children.Add(p.Ballast1);
            SampleProject.Commands.Add(new DeleteGroupCommand { Building = p.Building, Group = add.NewGroup, Silent = true });
            SampleProject.Commands.SetMarker("delete group");
            Assert.All(subGroups, s => Assert.DoesNotContain(s, RepositoryService.GetGroupRepository()));
            Assert.DoesNotContain(subGroups[0], p.Ballast1.Groups);

            SampleProject.Commands.Undo();
            Assert.All(subGroups, s => Assert.Contains(s, RepositoryService.GetGroupRepository()));
            Assert.Contains(p.Ballast1, subGroups[0].Children);
        }

        // A device built as a project load builds it keeps both ends of its group links in step.
        [Fact]
        public void LoadedDeviceJoinsAndLeavesTheGroupsChildren()
        {
            var p = SampleProject.Build();
            var device = new VirtualDevice(p.Ballast1.VirtualDeviceTemplate, false);
            device.Groups.Add(p.Group);
            Assert.Contains(device, p.Group.Children);
            device.Groups.Remove(p.Group);
            Assert.DoesNotContain(device, p.Group.Children);
        }

        // The fast-config helper reports the per-port groups it made along with the groups of five;
        // port 0 of a second controller, made from the same template, gets a group of its own.
        [Fact]
        public void GroupCreatorReportsThePortGroups()
        {
            var p = SampleProject.Build();
            var controller2 = p.AddDevice("id-Solrodor-VirtDev-DaliProf", null, 424, 160);
            var ballast3 = p.AddDevice("id-Solrodor-VirtDev-Ballast-DevType0", controller2.Stubs[0].Children[0].Stubs[0], 240, 112);
            CreateGroupsForAllGroupablesResult result;
            new GroupCreator { GroupTemplateId = "id-SolrodorGenericGroup" }.CreateGroupsForAllGroupables(out result);
            Assert.Equal(new[] { p.Ballast1, p.Ballast2 }, result.Groups.Single(g => g.Name == "Group Port A").Children);
            Assert.Equal(new[] { ballast3 }, result.Groups.Single(g => g.Name == "Group Port B").Children);
            Assert.All(result.Groups, g => Assert.Contains(g, RepositoryService.GetGroupRepository()));
        }

        private static IGroupTemplate GroupTemplateWithTwoSubgroups()
        {
            var xml = new XmlDocument();
            xml.LoadXml(
                "<DaliControlTemplates><ConnectionPointSets><ConnectionPointSet Id='cps' Name='Actuator'/></ConnectionPointSets>" +
                "<Groupables><Groupable Id='groupable' Name='Lights' CommonConnectionPointSet='cps'><ConnectionPointSet IdRef='cps'/></Groupable></Groupables>" +
                "<GroupGroups><GroupGroup Id='gg' Name='Rooms' SymbolId='GROUP_GROUP' SortText='01'/></GroupGroups>" +
                "<Groups><Group Id='room' Name='Room' SortText='01' GroupableIdRef='groupable' GroupGroupIdRef='gg' SymbolId='GROUP'>" +
                "<SubGroup Id='window' Name='Window side' SortText='1' SymbolId='GROUP'/><SubGroup Id='door' Name='Door side' SortText='2' SymbolId='GROUP'/>" +
                "</Group></Groups></DaliControlTemplates>");
            var templates = new DaliControlTemplates();
            templates.IdDictionary = new System.Collections.Generic.Dictionary<string, ElementBase>();
            templates.Load(xml.DocumentElement);
            return TemplatesGroup(templates);
        }

        private static IGroupTemplate TemplatesGroup(DaliControlTemplates templates)
        {
            return (IGroupTemplate)templates.IdDictionary["room"];
        }
    }
}
