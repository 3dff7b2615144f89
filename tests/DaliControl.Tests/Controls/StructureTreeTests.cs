// Jobs P13 to P15 and P17: the context menus and keys of the structure trees change the model
// through undoable commands, "new device" hands placing over to the planning view, and a click in
// the plan focuses the element's tree node.
using System.Linq;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.Tools.ArrowTool;
using DaliControl.Controls.PlanningView.Tools.NewDeviceTool;
using DaliControl.Controls.PlanningView.Tools.RectangleRoomTool;
using DaliControl.Core.Functions;
using DaliControl.Core.Groups;
using DaliControl.Core.Repository;
using DaliControl.Core.Rooms;
using DaliControl.Core.StructureTrees;
using DaliControl.Core.StructureTrees.Nodes;
using DaliControl.Core.VirtualDevices;
using DaliControl.Forms;
using DevExpress.XtraBars;
using Xunit;
using static DaliControl.Tests.Controls.ProgramWindow;

namespace DaliControl.Tests.Controls
{
    /// <summary>
    /// Runs in the CoreProject collection with the other window tests, never in parallel with them.
    /// </summary>
    [Collection("CoreProject")]
    public class StructureTreeTests
    {
        /// <summary>
        /// Switches the structure trees to the given type and returns the first root child of type
        /// T. First() throws if that tree has no such node.
        /// </summary>
        private static T Node<T>(TreeType treeType) where T : BaseStructureTreeNode
        {
            return On(() =>
            {
                Trees.CurrentTreeType = treeType;
                return Trees.GetTreeControl(treeType).RootNode.Children.OfType<T>().First();
            });
        }

        /// <summary>
        /// Clicks the first entry of a named submenu. RightClick must run before this so the node
        /// is focused and its context menu commands are updated.
        /// </summary>
        private static void ClickFirst(string subItem)
        {
            BarSubItem menu = Field<BarSubItem>(Trees, subItem);
            ClickItem(menu.ItemLinks[0].Item);
        }

        [Fact]
        public void NewGroupFromTheGroupTreesMenuAddsAGroup()
        {
            New();
            // The right click on the group folder node prepares the menu that ClickFirst then
            // uses.
            RightClick(Trees.GetTreeControl(TreeType.Groups), Node<GroupGroupStructureTreeNode>(TreeType.Groups));
            ClickFirst("barSubItemNewGroup");
            Assert.Single(RepositoryService.GetGroupRepository().OfType<IGroup>());
            Undo();
            Assert.Empty(RepositoryService.GetGroupRepository().OfType<IGroup>());
        }

        [Fact]
        public void AddFunctionFromTheFunctionTreesMenuAddsAFunction()
        {
            New();
            // The function template folder node is the target for adding a function.
            RightClick(Trees.GetTreeControl(TreeType.Functions), Node<FunctionTemplateGroupStructureTreeNode>(TreeType.Functions));
            ClickFirst("barFunctionTreeAddFunctionSubItem");
            Assert.Single(RepositoryService.GetFunctionRepository());
            Undo();
            Assert.Empty(RepositoryService.GetFunctionRepository());
        }

        [Fact]
        public void NewDevicePushesTheNewDeviceToolWhichPlacesTheDeviceWhereClicked()
        {
            New();
            RightClick(Trees.GetTreeControl(TreeType.DeviceSelection), Node<VirtualDeviceGroupStructureTreeNode>(TreeType.DeviceSelection));
            // The confirmer is queued before the click. ClickItem's Invoke waits until the modal
            // dialog closes, and the confirmer's own Invoke calls run inside the dialog's message
            // loop.
            ConfirmWhenOpen<FormAddDevice>();
            ClickFirst("barSubItemNewDevice");
            // Confirming the dialog leaves placement to the planning view's new-device tool.
            Assert.Same(NewDeviceTool.Instance, On(() => PlanView.CurrentTool));
            int before = All<IVirtualDevice>().Length;
            // One click places the device(s), and the tool then gives way again.
            Click(200, 200);
            Assert.True(All<IVirtualDevice>().Length > before);
            Assert.NotSame(NewDeviceTool.Instance, On(() => PlanView.CurrentTool));
            // On the ballasts of a line, a count typed into the dialog places that many ballasts, one per click.
            var tree = Trees.GetTreeControl(TreeType.DeviceSelection);
            // The first device that has a parent supplies its first stub. That stub's tree node is
            // the target for the second, counted add.
            var ballasts = All<IVirtualDevice>().First(d => d.Parent != null).Stubs[0];
            RightClick(tree, On(() => tree.RootNode.FindNodeByData(ballasts, true)));
            // The count is typed into the text box nested in spinEditCount's first child control,
            // as a user's entry would be.
            ConfirmWhenOpen<FormAddDevice>(dialog => Field<Control>(dialog, "spinEditCount").Controls[0].Controls.OfType<TextBox>().Single().Text = "2");
            ClickFirst("barSubItemNewDevice");
            // After the first of two clicks the tool stays current, waiting for the second
            // placement.
            Click(300, 200);
            Assert.Same(NewDeviceTool.Instance, On(() => PlanView.CurrentTool));
            Click(400, 200);
            Assert.Equal(2, All<IVirtualDevice>().Count(d => d.Parent == ballasts));
            Assert.NotSame(NewDeviceTool.Instance, On(() => PlanView.CurrentTool));
            // Three undos, one per placing click, bring the device count back to its value before
            // the first click.
            Undo();
            Undo();
            Undo();
            Assert.Equal(before, All<IVirtualDevice>().Length);
        }

        [Fact]
        public void DeleteKeyInTheRoomsTreeDeletesTheRoomClickedInThePlan()
        {
            New();
            Use(RectangleRoomTool.Instance);
            Drag(96, 96, 304, 304);
            Drag(400, 96, 600, 304);
            Use(ArrowTool.Instance);
            IRoom[] rooms = All<IRoom>();
            var tree = Trees.GetTreeControl(TreeType.Rooms);
            // The rooms tree must be current for the plan click to move its focus.
            On(() => Trees.CurrentTreeType = TreeType.Rooms);
            Click(96, 200);
            // Clicking the left room's wall in the plan focuses that room's node in the rooms
            // tree.
            Assert.Same(rooms[0], On(() => tree.FocusedNode.DataAsPlanElement()));
            // Delete goes to the tree's key-up handler, which deletes the focused node's room.
            TreeKey(tree, System.Windows.Forms.Keys.Delete);
            Assert.Equal(new[] { rooms[1] }, All<IRoom>());
            Undo();
            Assert.Equal(2, All<IRoom>().Length);
        }

        [Fact]
        public void DeleteKeyInTheRoomsTreeDeletesNothingWhileIdentifyIsLocked()
        {
            New();
            Use(RectangleRoomTool.Instance);
            Drag(96, 96, 304, 304);
            Use(ArrowTool.Instance);
            var tree = Trees.GetTreeControl(TreeType.Rooms);
            On(() => Trees.CurrentTreeType = TreeType.Rooms);
            Click(96, 200);
            // The lock is ended in finally so that later tests on the shared window do not start
            // locked.
            On(() => ProgramWindow.Form.BeginIdentifyLock());
            try
            {
                TreeKey(tree, System.Windows.Forms.Keys.Delete);
            }
            finally
            {
                On(() => ProgramWindow.Form.EndIdentifyLock());
            }
            // With identify locked, the Delete key leaves the one room in place.
            Assert.Single(All<IRoom>());
        }
    }
}
