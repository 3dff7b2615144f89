/*
 * Debug window showing the nodes of every structure tree as the tree creators hold them, one top
 * node per tree type. UpdateTrees reads them again.
 */
using System;
using System.Windows.Forms;
using DaliControl.Core.StructureTrees;
using DaliControl.Core.StructureTrees.Creators2;
using DaliControl.Core.StructureTrees.Nodes;

namespace DaliControl.Forms.Debug
{
    public class ShowStructureTreeDebugForm : DebugWindow
    {
        private readonly TreeView treeView;

        public ShowStructureTreeDebugForm()
        {
            Text = "Structure trees";
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            treeView = new TreeView { Dock = DockStyle.Fill };
            Controls.Add(treeView);
        }

        /// <summary>
        /// The constructor does not call this, so the tree stays empty until UpdateTrees is first
        /// called. Each call clears the tree and rebuilds it from the creators' current root nodes.
        /// </summary>
        public void UpdateTrees()
        {
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            // treeTypes and names are parallel arrays: names[i] labels treeTypes[i]. A new tree
            // type needs an entry at the same position in both, or the labels shift or the loop
            // reads past the end of names.
            TreeType[] treeTypes = { TreeType.Rooms, TreeType.DeviceSelection, TreeType.Groups, TreeType.Functions, TreeType.BusTopology };
            string[] names = { "Rooms", "DeviceSelection", "Groups", "Functions", "BusTopology" };
            for (int i = 0; i < treeTypes.Length; i++)
            {
                TreeType treeType = treeTypes[i];
                TreeNode typeNode = treeView.Nodes.Add(names[i]);
                ITreeCreator creator = StructureTreeManager.Instance.GetTreeCreator(treeType);
                // A type with no creator, or with a creator that has no root node, still gets its
                // labelled top node, left empty.
                if (creator != null && creator.GetRootNode() != null)
                {
                    AddNode(typeNode.Nodes, creator.GetRootNode());
                }
                typeNode.Expand();
            }
            treeView.EndUpdate();
        }

        /// <summary>
        /// Walks the structure tree depth first and copies it node for node. Each node shows its
        /// display text followed by its runtime class name in brackets.
        /// </summary>
        private static void AddNode(TreeNodeCollection nodes, BaseStructureTreeNode structureTreeNode)
        {
            TreeNode node = nodes.Add(string.Format("{0} [{1}]", structureTreeNode.DisplayText, structureTreeNode.GetType().Name));
            foreach (BaseStructureTreeNode child in structureTreeNode.Children)
            {
                AddNode(node.Nodes, child);
            }
        }
    }
}
