/*
 * Edit element for the floor's background image. Its bounds are the current floor's
 * BackgroundImageBounds, or empty when there is no floor. It counts as hit whenever it is visible
 * and its bounds meet the query rectangle, whatever the tolerance. It is never reported as
 * selected, shows a hand cursor and draws only through one draw element with a zero offset.
 */
using System.Drawing;

using DaliControl.Controls.PlanningView.DrawElements;
using DaliControl.Core;
using DaliControl.Core.Shapes;
using GeometryLib;

namespace DaliControl.Controls.PlanningView.EditElements
{
    internal class BackgroundImageEditElement : BaseEditElement
    {
        private BackgroundImageDrawElement offsetDrawElement;

        public BackgroundImageEditElement(PlanningViewControl planningView) : base(planningView)
        {
        }

        public override bool Selected
        {
            get { return false; }
        }

        public override bool IsHitByRect(RectangleD rect, float tolerance)
        {
            return IsHitByRect(rect, tolerance, false);
        }

        public override bool IsHitByRect(RectangleD rect, float tolerance, bool filledRooms)
        {
            // The filledRooms flag plays no part here; only visibility and rectangle overlap
            // decide a hit.
            if (!Visible) return false;
            return Bounds.IntersectsWith(rect);
        }

        protected override RectangleD CalcNonOffsetBounds()
        {
            if (PlanningView.CurrentFloor == null) return RectangleD.Empty;
            return PlanningView.CurrentFloor.BackgroundImageBounds;
        }


        public override IDrawElement GetOffsetDrawElement()
        {
            // The draw element is created once and reused; a hidden image returns null but keeps
            // the instance.
            if (offsetDrawElement == null) offsetDrawElement = new BackgroundImageDrawElement(PlanningView, this, new Point(0, 0));
            if (!Visible) return null;
            return offsetDrawElement;
        }

        public override IDrawElement GetNonOffsetDrawElement()
        {
           return null;
        }

        /// <summary>
        /// Invalidate runs before the cached bounds are cleared and again afterwards, so an image
        /// that moved or was resized is repainted at both places.
        /// </summary>
        public void UpdateBounds()
        {
            Invalidate();
            ClearCachedBounds();
            CalcNonOffsetBounds();
            Invalidate();
        }

        public override HitTestType HitTestType
        {
            get { return HitTestType.BackgroundImage; }
        }
        
        public override System.Windows.Forms.Cursor Cursor
        {
            get { return System.Windows.Forms.Cursors.Hand; }
        }
    }
}
