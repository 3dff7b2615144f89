/*
 * Base for the nodes of a small layout tree used to draw the selector. Each node owns a child list
 * that sets a child's Parent when it is added and clears it when it is removed. A node takes its
 * font from the nearest ancestor that has one and hands layout to a Layouter. Layout runs in two
 * passes: Measure goes bottom-up and fills DesiredSize, then Arrange goes top-down and gives each
 * child its OuterBounds. Draw paints a node before its children, so children cover their parent.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Core.Collections;

namespace DaliControl.Controls.FunctionElementSelector
{
    internal abstract class BaseElement : IElement
    {
        Rectangle outerBounds;
        IElement parent;
        Font font;
        Size desiredSize;

        #region Constructors

        public BaseElement()
        {
            // Keeps Parent in step with list membership, so font inheritance follows the current
            // tree.
            children.Added += delegate(object sender, ListWithEventsAddedEventArg<IElement> e)
            {
                (e.Value as BaseElement).Parent = this;
            };
            children.Removed += delegate(object sender, ListWithEventsEventArg<IElement> e)
            {
                (e.Value as BaseElement).Parent = null;
            };

            // The default is a vertical stack; subclasses may replace it.
            Layouter = new StackPanelLayouter(false);
        }

        #endregion Constructors

        #region Virtual Methods

        /// <summary>
        /// Returns the element's own content size, before children, margin and padding are combined
        /// in.
        /// </summary>
        protected abstract Size MeasureCore();

        protected virtual void DrawCore(Graphics g)
        {
        }

        #endregion Virtual Methods

        #region IElement Implementation

        ListWithEvents<IElement> children = new ListWithEvents<IElement>();
        public IList<IElement> Children
        {
            get { return children; }
        }

        public IElement Parent
        {
            get
            {
                return parent;
            }
            private set
            {
                parent = value;
            }
        }

        public bool IsHovered { get; set; }

        public bool IsFocused { get; set; }

        public void Draw(Rectangle clipRect, Graphics g)
        {
            // An element outside the clip rectangle is skipped together with its whole subtree.
            if (!OuterBounds.IntersectsWith(clipRect))
            {
                return;
            }

            DrawCore(g);

            foreach (IElement element in Children)
            {
                element.Draw(clipRect, g);
            }
        }

        public Font Font
        {
            get
            {
                // An element's own font wins; the root returns its own value even when that is
                // null.
                if ((font != null) || (Parent == null))
                {
                    return font;
                }
                return Parent.Font;
            }
            set
            {
                font = value;
            }
        }

        public Rectangle OuterBounds
        {
            get
            {
                return outerBounds;
            }
            set
            {
                outerBounds = value;
            }
        }

        /// <summary>
        /// OuterBounds shrunk by Margin. Example: outer (0,0,100,40) with Margin 4 on every side
        /// gives (4,4,92,32).
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                return new Rectangle(
                    outerBounds.X + Margin.Left,
                    outerBounds.Y + Margin.Top,
                    outerBounds.Width - Margin.Left - Margin.Right,
                    outerBounds.Height - Margin.Top - Margin.Bottom
                    );
            }
        }

        /// <summary>
        /// Bounds further shrunk by Padding. This is the rectangle the layouter shares out among
        /// the children.
        /// </summary>
        public Rectangle InnerBounds
        {
            get
            {
                return new Rectangle(
                    outerBounds.X + Margin.Left + Padding.Left,
                    outerBounds.Y + Margin.Top + Padding.Top,
                    outerBounds.Width - Margin.Left - Margin.Right - Padding.Left - Padding.Right,
                    outerBounds.Height - Margin.Top - Margin.Bottom - Padding.Top - Padding.Bottom
                    );
            }
        }

        public Layouter Layouter { get; set; }

        public Padding Margin { get; set; }

        public Padding Padding { get; set; }

        public void Measure()
        {
            // Children are measured first because the layouter reads their DesiredSize.
            for (int i = 0; i < children.Count; i++)
            {
                children[i].Measure();
            }

            // MeasureCore's result is stored before the layouter runs because
            // CalcCombinedDesiredSize uses element.DesiredSize as a lower bound. Margin and
            // padding are added only after that. Example: content 16x16, no children, Margin 4 and
            // Padding 0 give 24x24.
            desiredSize = MeasureCore();
            desiredSize = Layouter.CalcCombinedDesiredSize(this);
            desiredSize = new Size(
                desiredSize.Width + Margin.Left + Margin.Right + Padding.Left + Padding.Right,
                desiredSize.Height + Margin.Top + Margin.Bottom + Padding.Top + Padding.Bottom
                );
        }

        public void Arrange()
        {
            // Own children are placed before they arrange theirs, since their InnerBounds derive
            // from the OuterBounds set here.
            Layouter.SetChildrenOuterBounds(this);
            foreach (IElement child in children)
            {
                child.Arrange();
            }
        }

        public Size DesiredSize
        {
            get
            {
                return desiredSize;
            }
        }

        /// <summary>
        /// Applied by the layouter to the content size, before margin and padding are added.
        /// </summary>
        public virtual Size MinSize
        {
            get
            {
                return new Size(0, 0);
            }
        }

        public virtual Size MaxSize
        {
            get
            {
                return new Size(int.MaxValue, int.MaxValue);
            }
        }

        #endregion IElement Implementation
    }
}
