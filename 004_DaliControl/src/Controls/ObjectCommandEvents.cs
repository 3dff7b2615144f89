/*
 * Carries a node with its text colour and font style so handlers can override how that node's text
 * is drawn. It also provides a plain argument that carries only a node.
 */
using System;
using System.Drawing;
using DaliControl.Core.StructureTrees.Nodes;

namespace DaliControl.Controls
{
    public class StructureTreeCustomDrawDataEventArgs : EventArgs
    {
        private BaseStructureTreeNode _StructureTreeNode;
        private Color _TextColor;
        private FontStyle _FontStyle;

        /// <summary>
        /// The colour and style passed in are the starting values; handlers may replace them
        /// through the setters, while the node has no setter and stays fixed.
        /// </summary>
        public StructureTreeCustomDrawDataEventArgs(BaseStructureTreeNode node, Color textcolor, FontStyle fontstyle)
        {
            _StructureTreeNode = node;
            _TextColor = textcolor;
            _FontStyle = fontstyle;
        }

        public Color TextColor
        {
            get { return _TextColor; }
            set { _TextColor = value; }
        }

        public FontStyle Style
        {
            get { return _FontStyle; }
            set { _FontStyle = value; }
        }

        public BaseStructureTreeNode Node
        {
            get { return _StructureTreeNode; }
        }
    }

    public class StructureTreeEventArgs : EventArgs
    {
        private BaseStructureTreeNode node;

        /// <summary>
        /// The node is assigned only here and exposed read-only, so handlers cannot swap it.
        /// </summary>
        public StructureTreeEventArgs(BaseStructureTreeNode node)
        {
            this.node = node;
        }

        public BaseStructureTreeNode Node { get { return node; } }
    }
}
