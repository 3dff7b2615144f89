/*
 * Drag handle for one of the four corners of the background image. The corner is stored in the
 * base Tag and cast back to DragHandleID. Its integer value, 0 for NorthWest up to 3 for
 * SouthWest, serves as the Index. The handle has no plan element.
 */
using System.Windows.Forms;
using DaliControl.Core;

using GeometryLib;

namespace DaliControl.Controls.PlanningView.EditElements
{
    internal class BackgroundImageDragHandleEditElement : BaseDragHandleEditElement
    {
        public enum DragHandleID
        {
            NorthWest,
            NorthEast,
            SouthEast,
            SouthWest
        }

        public BackgroundImageDragHandleEditElement(PlanningViewControl planningView, DragHandleID id) : base(planningView, id)
        {
        }

        public new Vec2 Position
        {
            get
            {
                return base.Position;
            }
            set
            {
                base.Position = value;
            }
        }

        public DragHandleID HandleID
        {
            get { return (DragHandleID) Tag; }
        }

        public override int Index
        {
            get { return (int) HandleID; }
        }   

        public override IPlanElement PlanElement
        {
            get { return null; }
        }
    }
}
