/*
 * A node of a structure tree: the data object it shows, its parent and children, and whether it is
 * expanded. Subclasses say how the data is shown (text, sort text, symbol, help), whether it can be
 * renamed and which object identifies the node across rebuilds of the tree.
 */
using System;
using System.Collections.Generic;
using DaliControl.Core.Selections;

namespace DaliControl.Core.StructureTrees.Nodes
{
    public abstract class BaseStructureTreeNode
    {
        private object data;
        private BaseStructureTreeNode parent;
        private readonly List<BaseStructureTreeNode> children = new List<BaseStructureTreeNode>();

        protected BaseStructureTreeNode(object data)
        {
            this.data = data;
        }

        public object Data
        {
            get { return data; }
            set { data = value; }
        }

        public object GetData()
        {
            return data;
        }

        public IPlanElement DataAsPlanElement()
        {
            return data as IPlanElement;
        }

        public ISelectable DataAsSelectable()
        {
            return data as ISelectable;
        }

        public abstract string DisplayText { get; }

        public virtual string SortText
        {
            get { return DisplayText; }
        }

        public abstract bool CanEditName { get; }

        public abstract string SymbolID { get; }

        /// <summary>
        /// The object that identifies the node in a rebuilt tree (expanded state, focus); the data
        /// unless a node says otherwise.
        /// </summary>
        public virtual object IdentifyingData
        {
            get { return data; }
        }

        public virtual string HelpContext
        {
            get { return null; }
        }

        public abstract bool IsValidName(string s);

        public BaseStructureTreeNode Parent
        {
            get { return parent; }
        }

        public IList<BaseStructureTreeNode> Children
        {
            get { return children.AsReadOnly(); }
        }

        public void AddChild(BaseStructureTreeNode child)
        {
            child.parent = this;
            children.Add(child);
        }

        public bool Expanded { get; set; }

        /// <summary>
        /// Depth in the tree: 0 for the root.
        /// </summary>
        public int NodeLevel
        {
            get { return parent == null ? 0 : parent.NodeLevel + 1; }
        }

        /// <summary>
        /// This node or (recursive: at any depth, else only among the children) the first node below
        /// it whose data is the given object.
        /// </summary>
        public BaseStructureTreeNode FindNodeByData(object nodeData, bool recursive)
        {
            return FindNodeBy(node => Equals(node.data, nodeData), recursive);
        }

        public BaseStructureTreeNode FindNodeBy(Predicate<BaseStructureTreeNode> predicate, bool recursive)
        {
            if (predicate(this))
            {
                return this;
            }
            foreach (BaseStructureTreeNode child in children)
            {
                BaseStructureTreeNode found = recursive ? child.FindNodeBy(predicate, true) : (predicate(child) ? child : null);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public override string ToString()
        {
            return DisplayText;
        }
    }
}
