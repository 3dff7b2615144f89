/*
 * Shows a plan element's name as a label centred on the bounds of its room or light fixture edit
 * element, shifted by the element's LabelOffset. The label size comes from measuring the name with
 * the view font scaled by zoom. The resulting rectangle is cached in logical units until
 * ClearCachedBounds or UpdatePosition drops it. Hit testing is a plain intersection with those
 * bounds, and the selection state is read from the default selection set. Changing Offset repaints
 * the label at once, and MakeRoundedRectPath builds a rounded outline path for a rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GeometryLib;
using DaliControl.Controls.PlanningView.DrawElements;
using DaliControl.Core;
using DaliControl.Core.Common;
using DaliControl.Core.Shapes;
using DaliControl.Core.Selections;

namespace DaliControl.Controls.PlanningView.EditElements
{
	/// <summary>
	/// Wraps a edit element's label.
	/// </summary>
	internal class LabelEditElement : BaseEditElement
	{
		#region Constructors

		/// <summary>
		/// Creates a new LabelEditElement instance.
		/// </summary>
		/// <param name="planningView">the planning view control that owns the edit element</param>
		/// <param name="planElement">the plan element on which this label is attached</param>
		public LabelEditElement(PlanningViewControl planningView, IPlanElement planElement)
			: base(planningView)
		{
			this.planElement = planElement;
		}

		#endregion

		#region IHitTestable Implementation

        public override bool IsHitByRect(RectangleD rect, float tolerance)
        {
            return IsHitByRect(rect, tolerance, false);
        }

		public override bool IsHitByRect(RectangleD rect, float tolerance, bool filledRooms)
		{
            // A hidden label never reports a hit.
            if (!Visible)
            {
                return false;
            }
            return Bounds.IntersectsWith(rect);
		}

		#endregion

		#region IEditElement members

        /// <summary>
        /// Invalidates the old label area, drops the cached rectangle, reads Bounds again and
        /// invalidates once more, so both the old and new areas are repainted before the immediate
        /// redraw.
        /// </summary>
        public void UpdatePosition()
        {
            this.Invalidate();
            ClearCachedBounds();
            lastDrawnRect = null;
            RectangleD rd = this.Bounds;
            this.Invalidate();
            PlanningView.UpdateDrawing();
        }

        public override IDrawElement GetOffsetDrawElement()
        {
            if ( offsetDrawElement == null )
            {
                // The draw element is created once and reused; only its offset is refreshed.
                offsetDrawElement = new LabelDrawElement ( this.PlanningView, this, this.Offset,false );
            }
            offsetDrawElement.Offset = this.Offset;
            return this.Visible ? offsetDrawElement : null;
        }

        public override IDrawElement GetNonOffsetDrawElement()
        {
            if ( nonOffsetDrawElement == null )
            {
                nonOffsetDrawElement = new LabelDrawElement ( this.PlanningView, this, new System.Drawing.Point( 0, 0 ), true );
            }
            // The unshifted copy is returned only while an offset is set.
            return (this.Visible && (this.Offset.X != 0 || this.Offset.Y != 0)) ? nonOffsetDrawElement : null;
        }
		
		public GraphicsPath MakeRoundedRectPath(RectangleF rect, float radius)
        {
            // An empty rectangle yields null rather than a path, so callers must handle null.
            if (rect.IsEmpty)
            {
                return null;
            }

            GraphicsPath result = new GraphicsPath();

            // The half-pixel shift lines the path up with GDI+ pixel centres.
            rect.Offset(0.5f, 0.5f);

            // Segments run clockwise from the top-left arc, and the -1 keeps the right and bottom
            // edges inside the last pixel column and row. For example, with rect 0,0,20,10 and
            // radius 3, the top edge runs from x=3.5 to x=16.5 after the shift, and the top-right
            // arc starts at x=13.5.
            result.AddArc(rect.X, rect.Y, 2 * radius, 2 * radius, 180, 90);
            result.AddLine(rect.X + radius, rect.Y, rect.X + rect.Width - 1 - radius, rect.Y);
            result.AddArc(rect.X + rect.Width - 1 - 2 * radius, rect.Y, 2 * radius, 2 * radius, 270, 90);
            result.AddLine(rect.X + rect.Width - 1, rect.Y + radius, rect.X + rect.Width - 1, rect.Y + rect.Height - 1 - radius);

            result.AddArc(rect.X + rect.Width - 1 - 2 * radius, rect.Y + rect.Height - 1 - 2 * radius, 2 * radius, 2 * radius, 0, 90);
            result.AddLine(rect.X + rect.Width - 1 - radius, rect.Y + rect.Height - 1, rect.X + radius, rect.Y + rect.Height - 1);
            result.AddArc(rect.X, rect.Y + rect.Height - 1 - 2 * radius, 2 * radius, 2 * radius, 90, 90);

            result.AddLine(rect.X, rect.Y + rect.Height - 1 - radius, rect.X, rect.Y + radius);

            return result;
        }

		/// <summary>
		/// Always ignores the offset, the same as CalcNonOffsetBounds.
		/// </summary>
		public override RectangleD GetNonOffsetBounds()
		{
			return CalcBounds( true );
		}
		#endregion

		#region BaseEditElement Overrides

        public override void ClearCachedBounds()
        {
            // The label's own cache must be dropped too; otherwise CalcBounds would keep returning
            // the old rectangle.
            lastDrawnRect = null;
            base.ClearCachedBounds();
        }

        protected override GeometryLib.RectangleD CalcNonOffsetBounds()
        {
			return CalcBounds( true );
        }

		/// <summary>
		/// Calculates the position of the label based on the position of the building
		/// element and calculates a new size based on the text length.
		/// </summary>
		private RectangleD CalcBounds( bool ignoreOffset )
		{
			if (!Visible)
            {
                return RectangleD.Empty;
            }

            // A null or empty name gives empty bounds, and that result is not cached.
            if (planElement.Name == null || planElement.Name.Length == 0)
            {
                return RectangleD.Empty;
            }
            // The cached value is returned as is, whatever ignoreOffset is passed.
            if ( lastDrawnRect != null )
            {
                return lastDrawnRect.Value;
            }
			RectangleF labelBoundsPhys = CalcLabelBounds( ignoreOffset );
			// Stores the result in logical units so later calls can reuse it.
			lastDrawnRect = PhysicalToLogical( labelBoundsPhys );
			return lastDrawnRect.Value;
		}


		/// <summary>
		/// Gets the outline rect of the plan element of this label.
		/// </summary>
		private RectangleD GetPlanElementBounds(bool ignoreOffset)
		{
			// Find the edit element for the plan element of this label.
			PlanElementEditElement planEditElement = null;
			// Takes the first room or light fixture edit element found for the plan element; any
			// other kind of edit element is passed over.
			foreach (IEditElement editElement in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(planElement))
			{
				if (editElement is RoomEditElement)
				{
					planEditElement = editElement as RoomEditElement;
					break;
				}
				if ( editElement is LightFixtureEditElement )
				{
					planEditElement = editElement as LightFixtureEditElement;
					break;
				}				
			}

			// Calc the outline rect.
            if (planEditElement != null)
            {
                // The bounds come straight from the shape; the drag offset is added only when it
                // is not ignored.
                if (ignoreOffset)
                {
                    return planEditElement.PlanElement.Shape.Bounds;
                }
                RectangleD rect = planEditElement.PlanElement.Shape.Bounds;
                // The edit element's offset is in pixels, so it is converted to logical units
                // before the rectangle is shifted.
                PointF offset = new PointF(planEditElement.Offset.X, planEditElement.Offset.Y);
                Vec2 offsetVec = new Vec2(this.PlanningView.PhysicalToLogical(offset));
                rect.Offset(offsetVec);
                return rect;
            }
            else
            {
                // With no room or light fixture edit element found, the label is placed relative
                // to an empty rectangle.
                return RectangleD.Empty;
            }
        }

		/// <summary>
		/// Calculates the physical outline rectangle of the label.
		/// </summary>
		private RectangleF CalcLabelBounds( bool ignoreOffset )
		{
			// Calc the rectangle of the plan element.
			RectangleD rect = GetPlanElementBounds(ignoreOffset);
			// Add the label offset.
			rect.Offset(planElement.LabelOffset);
			// Map the rect to physical space.
			RectangleF rectPhys = this.LogicalToPhysical(rect);
			PointF centerPoint = new PointF(rectPhys.X + rectPhys.Width / 2, rectPhys.Y + rectPhys.Height / 2);
			// The font scale follows zoom but is clamped to 0.25 through 4. For example, zoom 8
			// gives 4 and zoom 0.1 gives 0.25.
			float fontScaling = Math.Max(0.25f, Math.Min(4, PlanningView.ZoomFactor.Factor));
			SizeF stringSize;
			using (Font font = new Font(this.PlanningView.Font.Name, this.PlanningView.Font.SizeInPoints * fontScaling, PlanningView.Font.Style))
			using (Graphics graphics = PlanningView.CreateGraphics())
			{
				// A leading space widens the measured text by one space.
				SizeF roughStringSize = graphics.MeasureString(" " + planElement.Name, font);
				// Snap the string size to integer values (avoids rounding issues).
				stringSize = new SizeF((float)(int)roughStringSize.Width, (float)(int)roughStringSize.Height);                
			}
			
			// Inflate rectangle.
			RectangleF resultRect = new RectangleF(centerPoint.X-stringSize.Width/2,centerPoint.Y-stringSize.Height/2,stringSize.Width,stringSize.Height);
			// Adds 4 pixels on each side. For example, a measured 53.7 x 14.2 is cut to 53 x 14
			// and inflated to 61 x 22, centred on the element's centre.
			resultRect.Inflate(2*2, 2*2);
			resultRect = this.PlanningView.SnapToIntCoords(resultRect);
			return resultRect;
		}

		#endregion

		#region Properties

        public override HitTestType HitTestType
		{
			get
			{
                return HitTestType.Label;
			}
		}

        /// <summary>
        /// Gets the plan element associated with this label.
        /// </summary>
        public IPlanElement PlanElement
        {
            get 
            { 
                return planElement;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the label is selected.
        /// </summary>
        public override bool Selected
        {
            get
            {
                // The label counts as selected when its plan element is in the "Default" selection
                // set.
                return SelectionManager.Instance.Get("Default").Contains(planElement);
            }
        }

		public override System.Windows.Forms.Cursor Cursor
		{
			get { return Cursors.Hand; }
		}

        public override Point Offset
        {
            get
            {
                return base.Offset;
            }
            set
            {
                base.Offset = value;
                // The label is repositioned and repainted immediately on every offset change.
                UpdatePosition();
            }
        }
		#endregion

		#region Data Members

		private IPlanElement planElement;
		private LabelDrawElement offsetDrawElement;
        private LabelDrawElement nonOffsetDrawElement;
		/// <summary>
		/// Holds the cached logical label bounds; null means they are recomputed on the next
		/// request.
		/// </summary>
		private RectangleD? lastDrawnRect = null;

		#endregion

	}
}
