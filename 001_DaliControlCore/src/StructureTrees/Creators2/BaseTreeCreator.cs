/*
 * Common part of the tree creators: keeping the expanded state of the nodes across a rebuild of the
 * tree, matched by each node's IdentifyingData.
 */
using System.Linq;
using DaliControl.Core.StructureTrees.Nodes;

namespace DaliControl.Core.StructureTrees.Creators2
{
    abstract class BaseTreeCreator : ITreeCreator
    {
        public abstract void Update();

        public abstract BaseStructureTreeNode GetRootNode();

        public abstract TreeType TreeType { get; }

        protected ExpandedMemento CreateExpandedMemento(BaseStructureTreeNode root)
        {
            ExpandedMemento memento = new ExpandedMemento();
            SaveExpanded(memento, root);
            return memento;
        }

        /// <summary>
        /// Nodes whose identifying data was in the old tree get its state; new nodes keep theirs.
        /// </summary>
        protected void RestoreExpandedMemento(ExpandedMemento memento, BaseStructureTreeNode root)
        {
            object identifyingData = root.IdentifyingData;
            if (identifyingData != null && memento.GetIdentifyingDatas().Contains(identifyingData))
            {
                root.Expanded = memento.Get(identifyingData);
            }
            foreach (BaseStructureTreeNode child in root.Children)
            {
                RestoreExpandedMemento(memento, child);
            }
        }

        private static void SaveExpanded(ExpandedMemento memento, BaseStructureTreeNode node)
        {
            if (node.IdentifyingData != null)
            {
                memento.Set(node.IdentifyingData, node.Expanded);
            }
            foreach (BaseStructureTreeNode child in node.Children)
            {
                SaveExpanded(memento, child);
            }
        }
    }
}
