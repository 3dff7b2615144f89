// Jobs P0-P5, P18 and P23-P25: the main window as it opens, and its menu and toolbar items clicked
// the way a user clicks them, each reaching its command and its form; dialogs answered as a user
// answers them.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Project;
using DaliControl.Core.Repository;
using DaliControl.Core.StructureTrees;
using DaliControl.Core.VirtualDevices;
using DaliControl.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using Xunit;
using Xunit.Abstractions;
using static DaliControl.Tests.Controls.ProgramWindow;
using static DaliControl.Tests.Shell.Dialogs;

[assembly: TestCollectionOrderer("DaliControl.Tests.Shell.ProgramMenusCollection", "DaliControl.Tests")]
// One collection at a time: Mono 6.8 crashes its test host now and then when several threads
// compile their first test methods at once (native crash in RuntimeMethodInfo.InternalInvoke).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DaliControl.Tests.Shell
{
    /// <summary>
    /// A collection of their own, run alone like CoreProject and after it: the core tests change
    /// the one project from the test thread, and the open window would paint it at the same time.
    /// </summary>
    [CollectionDefinition("ProgramMenus", DisableParallelization = true)]
    public class ProgramMenusCollection : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName == "ProgramMenus");
        }
    }

    [Collection("ProgramMenus")]
    public class MenuTests : IDisposable
    {
        /// <summary>
        /// Each test leaves the window on a new project without the program's dialogs: a window
        /// closed at the end of the run on a modified project would ask to save it and wait.
        /// </summary>
        public void Dispose()
        {
            New();
        }

        static BarItem Item(string name)
        {
            return Field<BarItem>(Form, name);
        }

        static void Click(string name)
        {
            Dialogs.Click(Item(name));
        }

        /// <summary>The window on a new project, with the program's own dialogs in place.</summary>
        static void NewWithDialogs()
        {
            New();
            On(() => Commands.Environment = Field<ICommandEnvironment>(Form, "commandEnvironment"));
        }

        static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "shell-" + Guid.NewGuid() + extension);
        }

        [Fact]
        public void MainWindowOpensOnANewProjectWithItsTreesPlanAndStatus()
        {
            NewWithDialogs();
            Assert.True(On(() => Form.Visible));
            Assert.Equal("DaliControl - Unnamed", On(() => Form.Text));
            Assert.Equal("Not modified", On(() => Item("barStaticItemStatusModified").Caption));
            Assert.Equal("File", On(() => Item("barSubItemFile").Caption));
            foreach (TreeType type in new[] { TreeType.Rooms, TreeType.DeviceSelection, TreeType.Groups, TreeType.Functions, TreeType.BusTopology })
                Assert.NotNull(On(() => Trees.GetTreeControl(type)));
            Assert.Same(RepositoryService.GetFloorRepository().Single(), On(() => PlanView.CurrentFloor));
        }

        [Fact]
        public void SaveAsNewAndOpenRunFromTheFileMenu()
        {
            NewWithDialogs();
            string file = TempFile(".obvilin");
            var saved = Answer("Save", file);
            Click("barButtonItemFileSaveProjectAs");
            Assert.NotNull(saved());
            Assert.True(File.Exists(file));
            Assert.Equal(file, Project.Instance.Filename);

            var named = Answer("OK");
            Dialogs.Click(Field<BarItem>(PlanView, "barButtonItemAddFloor"));
            Assert.Equal("FormRenameCommon", named());
            Assert.True(Project.Instance.Modified);
            // Exit asks whether to save the change; Cancel keeps the window open.
            var kept = Answer("Cancel");
            Click("barButtonItemFileExit");
            Assert.NotNull(kept());
            Assert.True(On(() => Form.Visible));
            // New asks whether to save the change; No drops it.
            var asked = Answer("No");
            Click("barButtonItemFileNewProject");
            Assert.NotNull(asked());
            Assert.Equal(string.Empty, Project.Instance.Filename);
            Assert.Single(RepositoryService.GetFloorRepository());

            var opened = Answer("Open", file);
            Click("barButtonItemFileOpenProject");
            Assert.NotNull(opened());
            Assert.Equal(file, Project.Instance.Filename);
            Assert.Equal("DaliControl - " + file, On(() => Form.Text));
        }

        [Fact]
        public void UndoAndRedoItemsFollowTheHistory()
        {
            New();
            BarItem undo = Item("barButtonItemEditUndo"), redo = Item("barButtonItemEditRedo");
            Assert.False(On(() => undo.Enabled));
            ClickItem(Field<BarItem>(PlanView, "barButtonItemAddFloor"));
            Assert.True(On(() => undo.Enabled));
            // The item's tip tells what Undo would take back.
            Assert.NotEmpty(Commands.UndoDescription);
            Assert.Contains(Commands.UndoDescription, On(() => undo.SuperTip.Items.OfType<DevExpress.Utils.ToolTipItem>().Last().Text));
            Click("barButtonItemEditUndo");
            Assert.Single(RepositoryService.GetFloorRepository());
            Assert.True(On(() => redo.Enabled));
            Click("barButtonItemEditRedo");
            Assert.Equal(2, RepositoryService.GetFloorRepository().Count());
        }

        [Fact]
        public void WorkflowItemsChooseTreeAndPanels()
        {
            New();
            Click("barButtonItemWorkflowPlaceDevices");
            Assert.Equal(TreeType.DeviceSelection, On(() => Trees.CurrentTreeType));
            Assert.Equal(DockVisibility.Visible, On(() => Field<DockPanel>(Form, "dockPanelParametersContainer").Visibility));
            Click("barButtonItemWorkflowSetFunctions");
            Assert.Equal(TreeType.Functions, On(() => Trees.CurrentTreeType));
            Assert.Equal(DockVisibility.Visible, On(() => Field<DockPanel>(Form, "dockPanelFunctionElementsSelector").Visibility));
            Click("barButtonItemWorkflowGrouping");
            Assert.Equal(TreeType.Groups, On(() => Trees.CurrentTreeType));
            Assert.Equal(DockVisibility.Hidden, On(() => Field<DockPanel>(Form, "dockPanelParametersContainer").Visibility));
            Click("barButtonItemWorkflowCreatePlan");
            Assert.Equal(TreeType.Rooms, On(() => Trees.CurrentTreeType));
        }

        [Fact]
        public void LoginAsDeveloperShowsTheDevelopMenuAndLogoutHidesIt()
        {
            NewWithDialogs();
            // The user picks the second level and types its password before pressing Login.
            var login = Answer("Login", fill: dialog =>
            {
                Field<DevExpress.XtraEditors.RadioGroup>(dialog, "radioGroup1").SelectedIndex = 1;
                Field<DevExpress.XtraEditors.TextEdit>(dialog, "txtPwd").Text = "Developer";
                return true;
            });
            Click("barButtonItemOptionsLogin");
            Assert.Equal("FormChangeUserRole", login());
            Assert.Equal(CommandUserLevel.Developer, Globals.CurrentUserLevel);
            Assert.Equal(BarItemVisibility.Always, On(() => Item("barSubItemDevelop").Visibility));
            // Set log level, open at this level, leaves its choice in the logger.
            var logLevel = Answer("OK", fill: dialog =>
            {
                Field<DevExpress.XtraEditors.ComboBoxEdit>(dialog, "_cbxLogLevel").SelectedIndex = 1;
                return true;
            });
            Click("_barButtonItemSetLogLevel");
            Assert.Equal("SetLoglevelForm", logLevel());
            Assert.Equal(System.Diagnostics.TraceLevel.Verbose, global::Log.Logger.TraceLevelToLog);

            Click("barButtonItemOptionsLogout");
            Assert.Equal(CommandUserLevel.Standard, Globals.CurrentUserLevel);
            Assert.Equal(BarItemVisibility.Never, On(() => Item("barSubItemDevelop").Visibility));
        }

        [Fact]
        public void ConfigureBusConnectionMakesTheChosenControllerThePrimaryOne()
        {
            NewWithDialogs();
            object chosen = null;
            var used = Answer("Use", fill: dialog =>
            {
                var tree = Field<DevExpress.XtraTreeList.TreeList>(dialog, "treeList1");
                if (tree.Nodes.Count == 0)
                    return false;
                tree.FocusedNode = tree.Nodes[tree.Nodes.Count - 1];
                chosen = tree.GetDataRecordByNode(tree.FocusedNode);
                return true;
            });
            var told = Answer("OK");
            Click("barButtonItemOptionsConfigureBusConnection");
            Assert.Equal("FormSelectDevice", used());
            Assert.NotNull(told());
            Assert.Same(chosen, DaliControl.Core.Util.DeviceReader.Instance.GetPrimaryDevice());
        }

        [Fact]
        public void DevelopTestProjectThenDeviceListExportWritesOneRowPerPlannedDevice()
        {
            NewWithDialogs();
            Click("_barButtonItem_CreateDaliProfTestProject1");
            IVirtualDevice[] listed = RepositoryService.GetVirtualDeviceRepository().Where(d => d.VirtualDeviceTemplate.PartlistExport).ToArray();
            Assert.NotEmpty(listed);

            string file = TempFile(".xlsx");
            var saved = Answer("Save", file);
            var told = Answer("OK");
            Click("barButtonItemExportDeviceList");
            Assert.NotNull(saved());
            Assert.Equal("MessageBoxForm", told());
            using (Package package = Package.Open(file, FileMode.Open, FileAccess.Read))
            {
                var sheet = new System.Xml.XmlDocument();
                sheet.Load(package.GetPart(new Uri("/xl/worksheets/sheet1.xml", UriKind.Relative)).GetStream());
                Assert.Equal(listed.Length + 1, sheet.GetElementsByTagName("row").Count);
            }
        }
    }
}
