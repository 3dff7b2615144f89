/*
 * Represents a helper line in the planning view for hit testing, drawing and invalidation. Hit
 * tests run in physical pixels against the line's centre line, widened by half its zoomed width.
 * Two lazily created HelperLineDrawElement instances draw the line: one at the current drag offset
 * and, while an offset is set, one at its unshifted place. Setting Offset also moves the line's
 * drag handles, which are looked up in the planning view's DOM tree. Bounds are the shape bounds
 * plus a fixed margin, and the pen helpers build error, normal and selected strokes scaled by
 * zoom.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GeometryLib;
using DaliControl.Controls.PlanningView.DrawElements;
using DaliControl.Core;
using DaliControl.Core.HelperLines;
using DaliControl.Core.Shapes;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.Selections;
using System.Drawing.Drawing2D;
using Color = System.Drawing.Color;

namespace DaliControl.Controls.PlanningView.EditElements
{
	/// <summary>
	/// Wraps a helperline.
	/// </summary>
	internal class HelperLineEditElement : PlanElementEditElement
	{
		#region Construction

		/// <summary>
		/// Creates a new HelperLineEditElement instance.
		/// </summary>
		/// <param name="planningView">the planning view control that owns the helperline</param>
		/// <param name="helperLine">the helperline</param>
		public HelperLineEditElement(PlanningViewControl planningView, IHelperLine helperLine)
			: base(planningView)
		{
			this.helperLine = helperLine;
            this.previousLineWidth = helperLine.LineWidth;
		}

		#endregion

		#region IHitTestable Implementation

        public override bool IsHitByRect(RectangleD clickRect, float tolerance)
        {
            return IsHitByRect(clickRect, tolerance, false);
        }

		public override bool IsHitByRect(RectangleD clickRect, float tolerance, bool filledRooms)
		{
			if (!this.Visible)
			{
				return false;
			}
			// The click rectangle is converted to pixels first, so the tolerance is applied in
			// screen units at every zoom level.
			System.Drawing.RectangleF clickRectPhys = this.PlanningView.LogicalToPhysical(clickRect);
			clickRectPhys.Inflate(new SizeF(tolerance, tolerance));

			ILineShape lineShape = this.helperLine.Shape as ILineShape;            
			// The hit half-width is half the line width in pixels. For example, LineWidth 4 at
			// zoom 2 gives 4 pixels on either side of the centre line.
			return (HitTestUtils.HitTestLine(clickRectPhys, this.PlanningView.LogicalToPhysical(lineShape.Start),
				this.PlanningView.LogicalToPhysical(lineShape.End), helperLine.LineWidth * 0.5f * this.PlanningView.ZoomFactor.Factor));
		}

		#endregion

		#region IEditElement Implementation

		public override IDrawElement GetOffsetDrawElement()
		{
			// The draw element is created once and reused; only its offset is refreshed on each
			// call.
			if (this.offsetDrawElement == null)
			{
				this.offsetDrawElement = new HelperLineDrawElement(this.PlanningView, this, this.Offset, false);
			}
			offsetDrawElement.Offset = this.Offset;
            // A hidden element yields no draw element.
            return this.Visible ? offsetDrawElement : null;
		}

		public override IDrawElement GetNonOffsetDrawElement()
		{
			if (this.nonOffsetDrawElement == null)
			{
                this.nonOffsetDrawElement = new HelperLineDrawElement(this.PlanningView, this, new System.Drawing.Point(0, 0), true);
			}
            // The unshifted copy is returned only while the offset is non-zero in X or Y.
            return (this.Visible && (this.Offset.X != 0 || this.Offset.Y != 0)) ? nonOffsetDrawElement : null;
		}
		#endregion

		#region BaseEditElement Overrides

        protected override GeometryLib.RectangleD CalcNonOffsetBounds()
        {
            if (!Visible)
            {
                return RectangleD.Empty;
            }
            return CalcExtendedBounds();

        }
        #endregion

        #region Private Methods

        private void InvalidateEx(float lineWidth)
        {
            base.Invalidate();
            if (Visible)
            {
                // Invalidates the padded logical bounds, mapped to pixels and rounded to an
                // integer rectangle.
                this.PlanningView.InvalidateDrawing(this.PlanningView.RectangleFToRectangle(this.PlanningView.LogicalToPhysical(CalcExtendedBounds(maxLogicalLineWidth))));
            }
        }

        private RectangleD CalcLineBounds()
        {
            return helperLine.Shape.Bounds;
        }

        private RectangleD CalcExtendedBounds()
        {
            return CalcExtendedBounds(helperLine.LineWidth);
        }

        private RectangleD CalcExtendedBounds(float lineWidth)
        {
            RectangleD rect = CalcLineBounds();
            // The margin is maxLogicalLineWidth times √2, about 14.14 logical units per side. This
            // leaves room for square caps, which can reach diagonally past the end points.
            double r = maxLogicalLineWidth;
            double l = r*Math.Sqrt(2);
            rect.Inflate(l, l);
            return rect;
        }
        private Pen CreateErrorneousLinePen(int alpha)
        {
            // The pen width is in pixels: the logical line width times the zoom factor.
            Pen pen = new Pen(Color.FromArgb(alpha, Theme.RoomLabelErrorneousColor), helperLine.LineWidth * this.PlanningView.ZoomFactor.Factor);
            pen.StartCap = System.Drawing.Drawing2D.LineCap.Square;
            pen.EndCap = System.Drawing.Drawing2D.LineCap.Square;
            pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            // GDI+ dash lengths are multiples of the pen width, so dividing 2 by the pixel width
            // gives 2-pixel dashes and gaps. For example, width 1 at zoom 4 gives a 4-pixel pen
            // and a pattern of 0.5.
            pen.DashPattern = new float[] { 2f / (helperLine.LineWidth * this.PlanningView.ZoomFactor.Factor), 2f / (helperLine.LineWidth * this.PlanningView.ZoomFactor.Factor) };
            return pen;
        }

        private Pen CreateNormalPen(int alpha, Color helperLineColor)
        {
            Pen pen = new Pen(Color.FromArgb(alpha, helperLineColor), helperLine.LineWidth * this.PlanningView.ZoomFactor.Factor);
            pen.StartCap = System.Drawing.Drawing2D.LineCap.Square;
            pen.EndCap = System.Drawing.Drawing2D.LineCap.Square;
            return pen;
        }

        private Pen CreateSelectedLinePen(int alpha)
        {
            // This pen is twice the normal width, and the caller's alpha is scaled by the theme
            // colour's alpha. For example, alpha 255 with theme alpha 128 gives 255*128/256 = 127.
            Pen pen = new Pen(Color.FromArgb(alpha * Theme.RoomLabelColorSelected.A / 256, Theme.RoomLabelColorSelected), helperLine.LineWidth * 2f * this.PlanningView.ZoomFactor.Factor);
            pen.StartCap = System.Drawing.Drawing2D.LineCap.Square;
            pen.EndCap = System.Drawing.Drawing2D.LineCap.Square;
            return pen;
        }

		private void UpdateDragHandlePositions()
		{
			// Only this line's HelperLineDragHandleEditElement instances are refreshed; other edit
			// elements for the same line are skipped.
			foreach (IEditElement editElement in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(helperLine))
			{
				if (editElement is HelperLineDragHandleEditElement)
				{
                    (editElement as HelperLineDragHandleEditElement).UpdatePosition();
				}
			}
		}


        #endregion

        #region Properties

        /// <summary>
		/// Gets the helperline.
		/// </summary>
		public IHelperLine HelperLine
		{
			get { return helperLine; }
		}

		/// <summary>
		/// Gets the plan element represented by this edit element.
		/// </summary>
		public override IPlanElement PlanElement
		{
			get { return helperLine; }
		}

		public override HitTestType HitTestType
		{
			get
			{
                return HitTestType.PlanElement;
			}
		}

		public override System.Windows.Forms.Cursor Cursor
		{
			get { return Cursors.Cross; }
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
                // The handles are repositioned only after the base offset has been stored.
                UpdateDragHandlePositions();

            }
        }

		#endregion

		#region Data Members

		private const float maxLogicalLineWidth = 10;
		private IHelperLine helperLine;
		private HelperLineDrawElement offsetDrawElement;
        private HelperLineDrawElement nonOffsetDrawElement;
        /// <summary>
        /// Holds the line width seen at construction.
        /// </summary>
        private float previousLineWidth = -1;

		#endregion

	}
}
