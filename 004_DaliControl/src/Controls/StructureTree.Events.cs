/*
 * Event argument types that pair a structure-tree node with the data each tree event needs.
 * Selection and focus changes, drag targets and key presses are fixed when constructed. The
 * popup-menu and can-drag arguments expose settable flags, so a handler can pass a decision back
 * through the same object. The drag and key types extend the Windows Forms argument classes, so
 * handlers also get position, effects and key data.
 */
using System;
using System.Windows.Forms;
using DaliControl.Core.StructureTrees;
using DaliControl.Core.StructureTrees.Nodes;

namespace DaliControl.Controls
{
    /// <summary>
    /// Both nodes are kept exactly as passed, with no null check, and the readonly fields mean they
    /// cannot change after construction.
    /// </summary>
    public class StructureTreeSelectedNodeChangedArgs : EventArgs
    {
        private readonly BaseStructureTreeNode fromTreeNode;
        private readonly BaseStructureTreeNode toTreeNode;

        public StructureTreeSelectedNodeChangedArgs(BaseStructureTreeNode fromTreeNode, BaseStructureTreeNode toTreeNode)
        {
            this.fromTreeNode = fromTreeNode;
            this.toTreeNode = toTreeNode;
        }

        public BaseStructureTreeNode FromTreeNode
        {
            get
            {
                return fromTreeNode;
            }
        }

        public BaseStructureTreeNode ToTreeNode
        {
            get
            {
                return toTreeNode;
            }
        }
    }

    public class StructureTreeFocusedNodeChanged : EventArgs
    {
        private readonly BaseStructureTreeNode focusedNode;
        /// <summary>
        /// The tree type travels with the focused node so one handler can tell which tree the focus
        /// change came from.
        /// </summary>
        private readonly TreeType treeType;

        public StructureTreeFocusedNodeChanged(BaseStructureTreeNode focusedNode, TreeType treeType)
        {
            this.focusedNode = focusedNode;
            this.treeType = treeType;
        }

        public BaseStructureTreeNode FocusedNode
        {
            get { return focusedNode; }
        }

        public TreeType TreeType
        {
            get { return treeType; }
        }
    }

    public class PreparePopupMenuEventArgs : EventArgs
    {
        private readonly BaseStructureTreeNode treeNode;
        /// <summary>
        /// This is the only writable state here; it starts false and stays false unless a handler
        /// sets it, and the code that raised the event can then read it back.
        /// </summary>
        private bool disableEntireMenu;

        public PreparePopupMenuEventArgs(BaseStructureTreeNode treeNode)
        {
            this.treeNode = treeNode;
        }

        public BaseStructureTreeNode TreeNode
        {
            get { return treeNode; }
        }

        public bool DisableEntireMenu
        {
            get { return disableEntireMenu; }
            set { disableEntireMenu = value; }
        }
    }

    public class StructureTreeDragEventArgs : DragEventArgs
    {
        private readonly BaseStructureTreeNode targetNode;

        /// <summary>
        /// Builds the standard drag data from raw values, then attaches the node the drag is over.
        /// </summary>
        public StructureTreeDragEventArgs(IDataObject data, int keyState, int x, int y, DragDropEffects allowedEffects, DragDropEffects effect, BaseStructureTreeNode targetNode)
            : base(data, keyState, x, y, allowedEffects, effect)
        {
            this.targetNode = targetNode;
        }

        /// <summary>
        /// Copies data, key state, position and both effects from e. Setting Effect later on this
        /// object changes only the copy, not e.
        /// </summary>
        public StructureTreeDragEventArgs(DragEventArgs e, BaseStructureTreeNode targetNode)
            : base(e.Data, e.KeyState, e.X, e.Y, e.AllowedEffect, e.Effect)
        {
            this.targetNode = targetNode;
        }

        public BaseStructureTreeNode TargetNode
        {
            get { return targetNode; }
        }
    }

    public class StructureTreeCanDragEventArgs : EventArgs 
    {
        public StructureTreeCanDragEventArgs(BaseStructureTreeNode treeNode)
        {
            TreeNode = treeNode;
        }

        public BaseStructureTreeNode TreeNode { get;  set;}
        /// <summary>
        /// A bool defaults to false, so dragging is refused unless some handler sets CanDrag to
        /// true.
        /// </summary>
        public bool CanDrag {get; set;}
    }

    public class StructureTreeKeyEventArgs : KeyEventArgs
    {
        private readonly BaseStructureTreeNode node;

        /// <summary>
        /// Only KeyData reaches the base constructor, and KeyCode and Modifiers are derived from
        /// it. Handled or SuppressKeyPress set on the original are not copied, and setting them
        /// here does not change the original.
        /// </summary>
        public StructureTreeKeyEventArgs(KeyEventArgs keyEventArgs, BaseStructureTreeNode node) :
            base(keyEventArgs.KeyData)
        {
            this.node = node;
        }

        public BaseStructureTreeNode Node
        {
            get { return node; }
        }
   }
}
