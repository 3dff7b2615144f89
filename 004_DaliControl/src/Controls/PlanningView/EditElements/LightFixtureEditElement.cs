/*
 * Represents a light fixture in the planning view and computes where its light points go.
 * ShapeUtils supplies free grid spots inside the fixture shape that avoid the room's other
 * devices. Candidates whose device footprints do not overlap each other are then kept greedily.
 * The list is cached and rebuilt when the fixture's light points are resized or an update method
 * is called. Drawing uses two lazily created LightFixtureDrawElement instances, hit testing checks
 * either the outline or the filled shape, and RGB fixtures repaint whenever the animation time
 * advances.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GeometryLib;
using DaliControl.Controls.PlanningView.DrawElements;
using DaliControl.Core;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Shapes;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Controls.PlanningView.EditElements
{
	/// <summary>
	/// Wraps a lightFixture.
	/// </summary>
	internal class LightFixtureEditElement : PlanElementEditElement
	{
		#region Construction

		/// <summary>
		/// Creates a new LightFixtureEditElement instance.
		/// </summary>
		/// <param name="planningView">the planning view control that owns the lightFixture</param>
		/// <param name="lightFixture">the lightFixture record</param>
		public LightFixtureEditElement(PlanningViewControl planningView, ILightFixture lightFixture)
			: base(planningView)
		{
			this.lightFixture = lightFixture;
			// The handler is subscribed here so any change to the light point count rebuilds the
			// cached positions; the initial positions are computed right after.
			lightFixture.LightPoints.Resized += new EventHandler<LightPointsResizedEventArgs>(lightFixture_LightPoints_Resized);
            UpdateLightPointPositions();
		}

		#endregion

		#region Event Handlers

        private void lightFixture_LightPoints_Resized(object sender, LightPointsResizedEventArgs e)
        {
            UpdateLightPointPositions();
        }

		#endregion
		#region IEditElement Implementation

		/// <summary>
		/// Gets a draw element representing this edit element. The draw element allows applying
		/// an individual offset to the drawing. The offset can used to suppress drawing the element.
		/// </summary>
		/// <returns>the new draw element</returns>
		public override IDrawElement GetOffsetDrawElement()
		{
			if (this.offsetDrawElement == null)
			{
				// The draw element is created once; only its offset is refreshed on later calls.
				this.offsetDrawElement = new LightFixtureDrawElement(this.PlanningView, this, this.Offset, false);
			}
			offsetDrawElement.Offset = this.Offset;
            return this.Visible ? offsetDrawElement : null;
		}

		public override IDrawElement GetNonOffsetDrawElement()
		{
			if (this.nonOffsetDrawElement == null)
			{
                this.nonOffsetDrawElement = new LightFixtureDrawElement(this.PlanningView, this, new System.Drawing.Point(0,0), true);
			}
            // The unshifted copy is returned only while an offset is set.
            return (this.Visible  && (this.Offset.X != 0 || this.Offset.Y != 0)) ? nonOffsetDrawElement : null;
		}

		/// <summary>
		/// Determines wether a rectangle hits an edit element.
		/// </summary>
		/// <param name="clickRect">The rectangle</param>
		/// <param name="tolerance">The amount by which the rectangle is inflated</param>
		/// <returns>true, if the rectangle hits the edit element, false otherwise</returns>
		public override bool IsHitByRect(RectangleD clickRect, float tolerance)
		{
			// RectangleD is a struct (it is used as RectangleD?), so inflating the parameter does
			// not change the caller's rectangle.
			clickRect.Inflate(tolerance, tolerance);
			return ShapeUtils.IntersectsBoundary(lightFixture.Shape, clickRect);
		}

		public override bool IsHitByRect(RectangleD clickRect, float tolerance, bool filledRooms)
		{
			clickRect.Inflate(tolerance, tolerance);
            // By default only the outline counts as a hit; with filledRooms, a rectangle lying
            // inside the fixture also hits.
            if (!filledRooms)
            {
                return ShapeUtils.IntersectsBoundary(lightFixture.Shape, clickRect);
            }
            else
            {
                return ShapeUtils.Intersects(lightFixture.Shape, clickRect);
            }
		}

        public override RectangleD GetNonOffsetBounds()
        {
            double addedTextLineDistance = lightFixture.LineWidth;
            RectangleD result = lightFixture.Shape.Bounds;
            // Returns the shape bounds plus 10 logical units on every side.
            result.Inflate(10, 10);
            return result;
        }

        public bool GetLightPointPosition(ILightFixture lightFix, int index, out Vec2 position)
        {
            // Positions are computed lazily on first use.
            if (cachedLightPointPositions == null)
            {
                RecalcLightPointPositions();
            }
            // An index outside the cached list returns false, with position set to Vec2.Zero.
            if (cachedLightPointPositions == null || index < 0 || index >= cachedLightPointPositions.Count)
            {
                position = Vec2.Zero;
                return false;
            }
            position = cachedLightPointPositions[index];
            return true;
        }

        public bool GetLightPointWasPlaced(int index)
        {
            if (cachedLightPointPositions == null)
            {
                RecalcLightPointPositions();
            }
            if (cachedLightPointPositions == null || index < 0 || index >= cachedLightPointPositions.Count)
            {
                return false;
            }
            // True whenever the index falls within the cached positions, meaning a position was
            // found for that light point.
            return true;
        }

        public bool UpdateLightPointPositions()
        {
            return RecalcLightPointPositions();
        }

        public bool UpdateLightPointPositions(int numLightPoints)
        {
            return RecalcLightPointPositions(numLightPoints);
        }

        public override void UpdateAnimation(int currentAnimationTime)
        {
            // Repaints only when the time has advanced. For example, with a last time of 100, a
            // current time of 100 does nothing, while 140 repaints and stores 140.
            if ((currentAnimationTime - lastUpdatedAnimationTime) > 0)
            {
                lastUpdatedAnimationTime = currentAnimationTime;
                Invalidate();
            }
        }
        protected override void OnFlagsChanged()
        {
            base.OnFlagsChanged();
            Invalidate();
            // Flag changes are repainted right away.
            this.PlanningView.UpdateDrawing();
        }

        #endregion

        #region BaseEditElement Overrides

        protected override GeometryLib.RectangleD CalcNonOffsetBounds()
        {
            return GetNonOffsetBounds();
        }
        #endregion

        #region Private Methods

        private bool RecalcLightPointPositions()
        {
            return RecalcLightPointPositions(lightFixture.LightPoints.Count);
        }

        private bool RecalcLightPointPositions(int numLightPoints)
        {
            IShape lightFixShape = this.lightFixture.Shape;
            // The device bounds are enlarged by 1.2 and shifted back by half the enlarged size,
            // and serve as the footprint each light point needs. For example, 10 x 10 becomes 12 x
            // 12, moved by (-6, -6).
            RectangleD deviceRectLog = DeviceEditElement.CalcLogicalDeviceBounds();

            const double magnify = 1.2;
            deviceRectLog.Width *= magnify;
            deviceRectLog.Height *= magnify;
            deviceRectLog.Offset(new Vec2 ( deviceRectLog.Width, deviceRectLog.Height ) * -0.5);

            // Occupied spots are the point positions of the virtual devices returned for this
            // fixture's floor, room and fixture. Strip and extruder strip fixture types are left
            // out, and other plan elements are dropped.
            Vec2[] occupiedPositions = lightFixture.Placement.Building.GetPlanElementsForFloorRoomAndLightFixture(lightFixture.Placement.Floor, lightFixture.Placement.Room, lightFixture).
                Cast<IPlanElement> ( ).
                Select ( planElement => new { planElement = planElement, device = planElement as IVirtualDevice } ).
                Where ( entry => entry.device != null && entry.device.VirtualDeviceTemplate.LightFixtureType != XmlLibraryMappingFunctions.LightFixtureType.Strip && entry.device.VirtualDeviceTemplate.LightFixtureType != XmlLibraryMappingFunctions.LightFixtureType.ExtruderStrip ).
                Select ( entry => ( entry.device.Shape as IPointShape ).Position ).
                ToArray();
            // Candidates are free points on the placement raster, inside the fixture shape and its
            // bounds, that keep a footprint's distance from the occupied spots.
            Vec2[] _candidates = ShapeUtils.FindFreeRasterPositions ( new[] { lightFixShape }, null, lightFixShape.Bounds, PlacementRaster.RasterGridSize, occupiedPositions.ToArray(), deviceRectLog, null, 500 ).ToArray();
            Vec2[] candidates = _candidates.ToArray ( );
            // The candidates and the examined points are also handed to the planning view's debug
            // visualisation properties.
            this.PlanningView.DebugFreePointsVisualization = candidates;
            this.PlanningView.DebugExaminedPointsVisualization = ShapeUtils.ExaminedPoints;
            // The list is replaced on each run, so earlier positions are discarded.
            cachedLightPointPositions = new List<Vec2>();
            for (int i = 0; i < candidates.Length; i++)
            {
                // Stops once numLightPoints + 1 positions are kept; for example, 3 light points
                // stop at 4.
                if (cachedLightPointPositions.Count == numLightPoints + 1)
                {
                    break;
                }
                Vec2 candidatePos = candidates[i];
                RectangleD deviceRectAtCandidatePlacement = deviceRectLog;
                deviceRectAtCandidatePlacement.Offset ( candidatePos );
                bool intersects = false;
                // The selection is greedy: a candidate is kept only if its footprint does not
                // intersect any already kept footprint, so candidate order decides the outcome.
                foreach ( Vec2 occupiedPos in cachedLightPointPositions )
                {
                    RectangleD otherDeviceRect = deviceRectLog;
                    otherDeviceRect.Offset ( occupiedPos );
                    if (deviceRectAtCandidatePlacement.IntersectsWith (otherDeviceRect ) )
                    {
                        intersects = true;
                        break;
                    }
                }

                if ( !intersects )
                {
                    cachedLightPointPositions.Add(candidatePos);
                }

            }
            // Returns true only if exactly numLightPoints + 1 positions were found; on a
            // shortfall, the partial list still stays cached.
            return cachedLightPointPositions.Count == numLightPoints + 1;
        }

        #endregion



        #region Properties

        /// <summary>
        /// Gets the light fixture represented by this edit element.
        /// </summary>
        public ILightFixture LightFixture
        {
            get { return lightFixture; }
        }


		/// <summary>
		/// Gets the plan element represented by this edit element.
		/// </summary>
		public override IPlanElement PlanElement
		{
			get { return lightFixture; }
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


        public int ClosingLineIndex
        {
            get { return closingLineIndex; }
            set 
            {
                if (closingLineIndex != value)
                {
                    // Invalidated before and after the change, so both the old and new
                    // closing-line drawing are repainted.
                    this.Invalidate();
                    closingLineIndex = value;
                    this.Invalidate();
                    this.PlanningView.UpdateDrawing();
                }
            }
        }

        public int? NumLightPointsOverride
        {
            get { return numLightPointsOverride; }
            set 
            {
                // Changing the override repaints but does not recalculate the cached positions.
                if (numLightPointsOverride != value)
                {
                    numLightPointsOverride = value;
                    this.Invalidate();
                    this.PlanningView.UpdateDrawing();
                }
            }
        }

        public override bool IsAnimated
        {
            // Only RGB fixtures are animated.
            get { return lightFixture.IsRGB; }
        }

		#endregion

		#region Data Members

		private const float maxLogicalLineWidth = 10;
		private readonly ILightFixture lightFixture;
		private LightFixtureDrawElement offsetDrawElement;
        private LightFixtureDrawElement nonOffsetDrawElement;
        private List<Vec2> cachedLightPointPositions = null;
        private int lastUpdatedAnimationTime = 0;
        private int closingLineIndex = -1;
        private int? numLightPointsOverride = null;
		#endregion

	}
}
