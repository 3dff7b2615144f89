/*
 * Checks that a project written to a file and read back is the same project, and how loading copes
 * with a file that cannot be written, an extra package part, an older file version, edited content
 * and a KNX project. Sameness is judged by Describe, which flattens buildings, floors, plan
 * elements, devices with their attribute values, groups and function stubs into text, so the
 * Describe result taken before saving must match the one after loading line for line. Each test
 * starts from SampleProject.Build or New, which reset the one shared project and command history.
 */
using System;
using System.IO;
using System.Linq;
using DaliControl.Core;
using DaliControl.Core.Attributes;
using DaliControl.Core.Project;
using DaliControl.Core.Repository;
using DaliControl.Core.Shapes;
using DaliControl.Core.Util;
using DaliControl.Core.VirtualDevices;
using Xunit;

namespace DaliControl.Tests.Core
{
    /// <summary>
    /// Runs in the CoreProject collection, whose tests never run in parallel, because
    /// Project.Instance, the repositories and the command history are shared by all tests.
    /// </summary>
    [Collection("CoreProject")]
    public class ProjectFileTests
    {
        /// <summary>Everything the project file keeps, as text, so two projects can be compared.</summary>
        static string Describe()
        {
            var lines = new System.Collections.Generic.List<string>();
            // Project type first, then each building as id:name in repository order.
            lines.Add(Project.Instance.ProjectType + " " + string.Join(",", RepositoryService.GetBuildingRepository().Select(b => b.Id + ":" + b.Name)));
            lines.AddRange(RepositoryService.GetFloorRepository().Select(f => "floor " + f.Id + " " + f.Name + " in " + f.Building.Name));
            // Plan elements are sorted by id so the text does not depend on repository order; each
            // line carries type, id, name, shape vertices (none when there is no shape), placement
            // as floor/room/fixture or '-' without one, and the placement's own text when it is a
            // RoomDoorPlacement.
            lines.AddRange(RepositoryService.GetPlanElementRepository().OrderBy(pe => pe.Id).Select(pe =>
                pe.GetType().Name + " " + pe.Id + " " + pe.Name + " " + string.Join(";", ((pe.Shape == null ? null : pe.Shape.GetVertices()) ?? new ShapeVertex[0]).Select(v => v.Position.X + "/" + v.Position.Y))
                + " in " + (ReferenceEquals(pe.Placement, null) ? "-" : pe.Placement.Floor.Name + "/" + (pe.Placement.Room == null ? "" : pe.Placement.Room.Name) + "/" + (pe.Placement.LightFixture == null ? "" : pe.Placement.LightFixture.Name)) + " " + (pe.Placement as RoomDoorPlacement)));
            // Devices are also sorted by id and list their template, their parent stub as owner
            // name.stub template id, and every attribute as template id=value, so a changed
            // parameter such as LevelMax alters the text.
            lines.AddRange(RepositoryService.GetVirtualDeviceRepository().OrderBy(d => d.Id).Select(d =>
                "device " + d.Id + " " + d.VirtualDeviceTemplate.Id + " under " + (d.Parent == null ? "-" : d.Parent.Parent.Name + "." + d.Parent.StubTypeTemplate.Id)
                + " " + string.Join(",", d.GetAttributes().Cast<IAttribute>().Select(a => a.ParameterTemplate.Id + "=" + d.GetAttributeValue(a)))));
            // Member names are sorted, so the order members were added in does not affect the
            // comparison.
            lines.AddRange(RepositoryService.GetGroupRepository().Select(g => "group " + g.Id + " " + g.Name + ": " + string.Join(",", g.Children.Select(c => c.Name).OrderBy(n => n))));
            lines.AddRange(RepositoryService.GetFunctionRepository().SelectMany(f => f.Stubs.Select(s =>
                "function " + f.Id + " " + f.Name + " " + s.StubTemplate.Id + ": " + string.Join(",", s.Groups.Select(g => g.Name).Concat(s.VirtualDevices.Select(v => v.Name))))));
            return string.Join(Environment.NewLine, lines);
        }

        [Fact]
        public void SavedProjectOpensAsTheSameProject()
        {
            var p = SampleProject.Build();
            var levelMax = p.Ballast1.GetAttributes().GetAttributeByParameterTemplate("id-Solrodor-VirtDev-Ballast-DevType0-LevelMax");
            // Set directly, outside the command history; after the round trip it must show up as
            // LevelMax=200.
            p.Ballast1.SetAttributeValue(levelMax, 200);
            string image = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            // A four-byte file is the background image; the dummy environment returns its path to
            // SetBackgroundImageCommand as the answer to its file request.
            File.WriteAllBytes(image, new byte[] { 137, 80, 78, 71 });
            ((DaliControl.Core.CommandInfrastructure.DummyCommandEnvironment)SampleProject.Commands.Environment).RequestFilenameResult = image;
            SampleProject.Commands.Add(new DaliControl.Core.Groups.Commands.SetBackgroundImageCommand { Floor = p.Floor });
            // The file name the floor keeps for the image, read after the command ran; the image
            // is looked up under Info.ImageTempPath below.
            string imageName = p.Floor.BackgroundImageFilename;
            string before = Describe();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".obvilin");

            Project.Instance.Save(file);
            SampleProject.New();
            // Deleting the temporary copy before loading makes the byte check below prove that
            // loading restores the image from the saved file.
            File.Delete(Path.Combine(Info.ImageTempPath, imageName));
            Project.Instance.Load(file);

            Assert.Equal(before, Describe());
            Assert.Equal(imageName, RepositoryService.GetFloorRepository().Single().BackgroundImageFilename);
            Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(Path.Combine(Info.ImageTempPath, imageName)));
            Assert.Equal(10, RepositoryService.GetVirtualDeviceRepository().Count);
            Assert.Contains("LevelMax=200", Describe());
            // A successful load records the file name and leaves the project unmodified.
            Assert.Equal(file, Project.Instance.Filename);
            Assert.False(Project.Instance.Modified);
            File.Delete(file);
        }

        [Fact]
        public void ProjectThatCouldNotBeWrittenStaysModified()
        {
            SampleProject.Build();
            ((DaliControl.Core.CommandInfrastructure.DummyCommandEnvironment)SampleProject.Commands.Environment).ExceptionOnHelpMessage = false;
            Assert.True(Project.Instance.Modified);

            // The folder is a fresh GUID that was never created, so the file cannot be written.
            Project.Instance.Save(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "missing folder.obvilin"));

            Assert.True(Project.Instance.Modified);
        }

        [Fact]
        public void ProjectWithAPartInASubfolderOpens()
        {
            SampleProject.Build();
            string before = Describe();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".obvilin");
            Project.Instance.Save(file);
            // The saved project is opened as a System.IO.Packaging package and gets an extra part
            // in a subfolder; loading must still yield the same Describe text.
            using (var package = System.IO.Packaging.Package.Open(file, FileMode.Open))
            {
                var part = package.CreatePart(new Uri("/notes/readme.txt", UriKind.Relative), "text/plain");
                using (var stream = part.GetStream()) stream.WriteByte(65);
            }
            SampleProject.New();

            Project.Instance.Load(file);

            Assert.Equal(before, Describe());
            File.Delete(file);
        }

        [Fact]
        public void NewProjectHasOneBuildingWithOneFloor()
        {
            SampleProject.New();
            Assert.Equal("Building", RepositoryService.GetBuildingRepository().Single().Name);
            Assert.Equal("Floor", RepositoryService.GetFloorRepository().Single().Name);
            Assert.Empty(RepositoryService.GetPlanElementRepository());
        }
    
        /// <summary>The projectfile part of a project, rewritten by edit and checksum-tagged again.</summary>
        static string ProjectFile(Func<string, string> edit)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            new LoadAndSave().SaveProjectFile(file);
            string text = File.ReadAllText(file);
            // Writes only the project file part, cuts its last 20 characters, applies edit and
            // writes a new checksum with HashOptions.WriteChecksum, so an edited file still passes
            // the check on load.
            File.WriteAllText(file, edit(text.Substring(0, text.Length - 20)));
            // The running checksum starts at zero for this single file.
            uint checksum = 0;
            Checksum.CalculateChecksum(file, ref checksum, HashOptions.WriteChecksum);
            return file;
        }

        [Fact]
        public void ProjectOfVersion102IsConvertedToTheCurrentTemplates()
        {
            var p = SampleProject.Build();
            // A coupler under the controller's first port's second stub gives the version
            // conversion templates to rewrite.
            var coupler = p.AddDevice("id-Solrodor-VitDev-Button-Coupler_04-MulDev", p.Controller.Stubs[0].Children[0].Stubs[1], 300, 200);
            string before = Describe();
            // Writes the older template ids and Version 102 back into the file; loading must
            // convert them to the current ids, so Describe matches the text taken before saving.
            string file = ProjectFile(text => text.Replace("Version=\"105\"", "Version=\"102\"")
                .Replace("id-Solrodor-VitDev-Button-Coupler_04-MulDev-Channel_", "id-Solrodor-Button-Coupler-Channel_")
                .Replace("id-Solrodor-VitDev-Button-Coupler_04-MulDev-PushButton-", "id-Solrodor-VirtDev-PushButton-")
                .Replace("\"id-Solrodor-VitDev-Button-Coupler_04-MulDev\"", "\"id-Solrodor-Button-Coupler\""));
            // Confirms the rewrite took effect, so the later equality really depends on the
            // conversion.
            Assert.Contains("\"id-Solrodor-Button-Coupler\"", File.ReadAllText(file));

            new LoadAndSave().LoadProjectFile(file);

            Assert.Equal(before, Describe());
            Assert.Contains("id-Solrodor-VitDev-Button-Coupler_04-MulDev-PushButton-D", Describe());
        }

        [Fact]
        public void ChangedProjectFileIsRefused()
        {
            SampleProject.Build();
            // A correctly tagged file, changed afterwards without a new checksum, so
            // LoadProjectFile must throw.
            string file = ProjectFile(text => text);
            File.WriteAllText(file, File.ReadAllText(file).Replace("Office", "Kitchen"));
            Assert.Throws<FileChecksumErrorException>(() => new LoadAndSave().LoadProjectFile(file));
        }

        [Fact]
        public void KnxProjectIsOpenedAsKnxProject()
        {
            SampleProject.New();
            // New leaves a SolrodorDali project, so it is cleared again as KNX.
            Project.Instance.Clear(ProjectType.Knx);
            var floor = RepositoryService.GetFloorRepository()[0];
            IVirtualDevice button;
            // A KNX push button with no parent stub, added through the same commands the tools
            // use.
            foreach (var command in DaliControl.Core.VirtualDevices.Commands.AddVirtualDeviceProxyCommand.CreateDeviceWithSubdevices("Button",
                DaliControl.Core.TemplateManager.TemplateManager.GetVirtualDeviceTemplateById("id-Knx-VirtDev-PushButton"), null, floor.Building, floor, new global::GeometryLib.Vec2(10, 10), out button, null))
                SampleProject.Commands.Add(command);
            string file = ProjectFile(text => text);
            SampleProject.New();
            new LoadAndSave().LoadProjectFile(file);

            // The type must come from the file, not stay as New set it before loading.
            Assert.Equal(ProjectType.Knx, Project.Instance.ProjectType);
            Assert.Equal("Button", RepositoryService.GetVirtualDeviceRepository().Single().Name);
        }
    }
}
