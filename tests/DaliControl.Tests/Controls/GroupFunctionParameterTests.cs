// Jobs P14 to P16 on the sample project: a device dragged out of its group in the group tree, a
// group disconnected from its function stub by the function tree's menu and dropped back on it,
// and a parameter typed into the parameters panel; each is undone.
using System.Linq;
using DaliControl.Controls.Parameters.Editors;
using DaliControl.Core.Functions;
using DaliControl.Core.StructureTrees;
using DaliControl.Core.StructureTrees.Nodes;
using DaliControl.Tests.Core;
using DevExpress.XtraBars;
using Xunit;
using static DaliControl.Tests.Controls.ProgramWindow;

namespace DaliControl.Tests.Controls
{
    [Collection("CoreProject")]
    public class GroupFunctionParameterTests
    {
        /// <summary>
        /// New runs before SampleProject.Build, so each test builds its sample in the project that
        /// New leaves in the window and finds the same devices, group and stubs.
        /// </summary>
        private static SampleProject Sample()
        {
            New();
            return On(() => SampleProject.Build());
        }

        /// <summary>
        /// Searches the root node of the given tree for the node that holds data, at any depth. The
        /// cast throws InvalidCastException if the node found is of another type. A null result
        /// stays null.
        /// </summary>
        private static T Find<T>(TreeType treeType, object data) where T : BaseStructureTreeNode
        {
            return On(() =>
            {
                // The tree type is switched before the search and nothing resets it, so this tree
                // stays the current one for the clicks, drops and selections that follow.
                Trees.CurrentTreeType = treeType;
                return (T)Trees.GetTreeControl(treeType).RootNode.FindNodeByData(data, true);
            });
        }

        [Fact]
        public void DeviceDraggedToUngroupedLeavesItsGroup()
        {
            SampleProject p = Sample();
            var tree = Trees.GetTreeControl(TreeType.Groups);
            var device = Find<VirtualDeviceStructureTreeNode>(TreeType.Groups, p.Ballast1);
            // Single throws unless the groups tree has exactly one node for ungrouped devices.
            var ungrouped = On(() => tree.RootNode.Children.OfType<UngroupedVirtualDevicesStructureTreeNode>().Single());
            // Here the dragged node itself is the drop data, under the type BaseStructureTreeNode.
            // The functions test drops the group object under IFunctionConnectable instead.
            Drop(tree, ungrouped, typeof(BaseStructureTreeNode), device);
            Assert.DoesNotContain(p.Ballast1, p.Group.Children);
            Undo();
            Assert.Contains(p.Ballast1, p.Group.Children);
        }

        [Fact]
        public void GroupDisconnectedByTheMenuAndDroppedBackOnTheStub()
        {
            SampleProject p = Sample();
            var tree = Trees.GetTreeControl(TreeType.Functions);
            IFunctionStub stub = p.Stub("ActuatorStub");
            var groupNode = On(() =>
            {
                Trees.CurrentTreeType = TreeType.Functions;
                // Single requires the stub to hold exactly one group node. The menu item then acts
                // on this node, because the right click selects it first.
                return tree.RootNode.FindNodeByData(stub, true).Children.OfType<FunctionTreeGroupStructureTreeNode>().Single();
            });
            RightClick(tree, groupNode);
            ClickItem(Field<BarItem>(Trees, "barButtonItemFunctionsTreeDisconnectGroupFromFunctionStub"));
            Assert.Empty(stub.Groups);

            var stubNode = Find<FunctionStubStructureTreeNode>(TreeType.Functions, stub);
            Drop(tree, stubNode, typeof(IFunctionConnectable), p.Group);
            Assert.Contains(p.Group, stub.Groups);
            // One Undo takes back only the drop, not the earlier disconnect, so the stub ends with
            // no groups.
            Undo();
            Assert.Empty(stub.Groups);
        }

        [Fact]
        public void ParameterTypedIntoTheParametersPanelSetsTheDevicesAttribute()
        {
            SampleProject p = Sample();
            var tree = Trees.GetTreeControl(TreeType.DeviceSelection);
            var node = Find<VirtualDeviceStructureTreeNode>(TreeType.DeviceSelection, p.Ballast1);
            On(() => tree.SetSelectedNode(node));
            // Descendants searches the panel's controls at any depth. First throws if no editor's
            // parameter id ends in LevelMax.
            IAttributeEditorControl editor = On(() => Descendants(Form.ParametersControl).OfType<IAttributeEditorControl>()
                .First(e => e.Attribute.ParameterTemplate.Id.EndsWith("LevelMax")));
            object before = p.Ballast1.GetAttributeValue(editor.Attribute);
            On(() => editor.EditValue = 200);
            // Convert.ToInt32 lets the check pass whatever numeric type the attribute stores the
            // value as.
            Assert.Equal(200, System.Convert.ToInt32(p.Ballast1.GetAttributeValue(editor.Attribute)));
            Undo();
            Assert.Equal(before, p.Ballast1.GetAttributeValue(editor.Attribute));
        }

        /// <summary>
        /// Walks depth first in pre-order: each child is yielded before its own children, and
        /// recursion goes as deep as the controls are nested.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> Descendants(System.Windows.Forms.Control control)
        {
            foreach (System.Windows.Forms.Control child in control.Controls)
            {
                yield return child;
                foreach (var grandChild in Descendants(child))
                {
                    yield return grandChild;
                }
            }
        }
    }
}
