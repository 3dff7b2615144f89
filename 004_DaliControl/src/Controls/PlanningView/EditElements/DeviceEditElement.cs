/*
 * Edit element for a virtual device icon on the plan. The icon sits at the device's light point on
 * its light fixture when the device is placed on a fixture that has an edit element in the view.
 * Otherwise it sits at the device's own point shape. Its bounds are a 16 by 16 logical square
 * scaled by zoom, centered on that location and snapped to whole pixels; repaints use those bounds
 * widened by 4 pixels. On animation ticks it repaints only while the view highlights the device or
 * the device is a possible drag target.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DaliControl.Controls.PlanningView.DrawElements;
using DaliControl.Core;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.VirtualDevices;

using GeometryLib;

namespace DaliControl.Controls.PlanningView.EditElements
{        
    internal class DeviceEditElement : PlanElementEditElement
    {
        private const float extPadding = 4.0f;
        /// <summary>
        /// The last animation tick handled; ticks that are not newer than it are ignored.
        /// </summary>
        private int lastUpdatedAnimationTime;
        private IVirtualDevice device;

        /// <summary>
        /// Cached draw elements: one follows the current Offset, the other stays at a zero offset
        /// and is returned only during a drag.
        /// </summary>
        private DeviceDrawElement offsetDrawElement;
        private DeviceDrawElement nonOffsetDrawElement;

        public DeviceEditElement(PlanningViewControl planningView, IVirtualDevice virtualDevice) : base(planningView)
        {
            device = virtualDevice;
        }
        
        public override bool IsHitByRect(RectangleD rect, float tolerance)
        {
            return IsHitByRect(rect, tolerance, false);
        }

        public override bool IsHitByRect(RectangleD rect, float tolerance, bool filledRooms)
        {
            if (!Visible) return false;
            return Bounds.IntersectsWith(rect);
        }

        public override void UpdateAnimation(int currentAnimationTime)
        {
            // E.g. with a last tick of 100, a tick of 100 does nothing, while a tick of 140 is
            // recorded and may trigger a repaint.
            if (currentAnimationTime - lastUpdatedAnimationTime > 0)
            {
                lastUpdatedAnimationTime = currentAnimationTime;
                if (PlanningView.IsInFunctionHighlightSelection(Device) || BlinkLinkableDevicesHelper.IsPossibleDragTarget(Device))
                {
                    Invalidate();
                }
            }
        }

        public override void Invalidate()
        {
            base.Invalidate();
            if (Visible)
            {
                // Besides the base invalidation, this repaints the padded icon area, so the 4 px
                // margin around the icon is refreshed too.
                PlanningView.InvalidateDrawing(PlanningView.RectangleFToRectangle(CalcExtendedBounds()));
            }
        }

        public override IDrawElement GetOffsetDrawElement()
        {
            if (offsetDrawElement == null) offsetDrawElement = new DeviceDrawElement(PlanningView, this, Offset, false );
            // The offset is copied on every call because the cached instance outlives each drag.
            offsetDrawElement.Offset = Offset;
            if (!Visible) return null;
            return offsetDrawElement;
        }

        public override IDrawElement GetNonOffsetDrawElement()
        {
            if (nonOffsetDrawElement == null) nonOffsetDrawElement = new DeviceDrawElement(PlanningView, this, new Point(0,0), true);
            // Returned only while visible and actually displaced; at a zero offset the moved copy
            // already covers the original spot.
            if (Visible && (Offset.X != 0 || Offset.Y != 0))
            {
                return nonOffsetDrawElement;
            }
            else
            {
                return null;
            }
        }

        internal Vec2 GetLogicalDeviceLocation()
        {
            if (device.Placement != null && device.Placement.LightFixture != null)
            {
                ILightFixture lightFixture = device.Placement.LightFixture;
                // Takes the first LightFixtureEditElement among the fixture's edit elements; other
                // element types for the same fixture are skipped.
                LightFixtureEditElement lightFixtureEditElement = (from editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(lightFixture).Cast<IEditElement>() select new { editElement, lightFixtureEditElement2 = editElement is LightFixtureEditElement ? editElement as LightFixtureEditElement : null } into s where s.lightFixtureEditElement2 != null select s.lightFixtureEditElement2).FirstOrDefault();
                if (lightFixtureEditElement != null)
                {
                    // Finds the light point whose associated EVG is this device.
                    ILightPoint lightPoint = lightFixture.LightPoints.Cast<ILightPoint>().Where(lightPoint2 => lightPoint2.AssociatedEvg == device).FirstOrDefault();
                    int lightPointIndex = lightFixture.LightPoints.IndexOf(lightPoint);
                    // A device not found among the light points gets the index Count, one past the
                    // last point, e.g. 3 for a fixture with points 0 to 2. GetLightPointPosition
                    // decides what that index yields.
                    if (lightPointIndex == -1) lightPointIndex = lightFixture.LightPoints.Count;
                    Vec2 position;
                    if (lightFixtureEditElement.GetLightPointPosition(lightFixture, lightPointIndex, out position))
                    {
                        return position;
                    }
                }
            }
            
            // Used when the device has no fixture placement, the fixture has no edit element or no
            // position comes back; the device shape is taken as a point shape.
            return (device.Shape as Core.Shapes.IPointShape).Position;
        }

        public RectangleF CalcDeviceBounds()
        {
            Vec2 location = GetLogicalDeviceLocation();
            PointF pt = LogicalToPhysical(location);            
            RectangleD logicalBounds = CalcLogicalDeviceBounds();
            // The physical size is truncated to whole pixels, and the half size below uses integer
            // division; e.g. zoom 1.6 gives 25.6 → 25, offset by 12 to the left and up.
            int extWidth = (int)(PlanningView.ZoomFactor.Factor * logicalBounds.Width);
            int extHeight = (int)(PlanningView.ZoomFactor.Factor * logicalBounds.Height);
            float left = pt.X - (extWidth / 2);
            float top = pt.Y - (extHeight / 2);
            float snapLeft = PlanningView.SnapToIntCoord(left);
            float snapTop = PlanningView.SnapToIntCoord(top);
            // The right and bottom edges are snapped from the snapped corner plus the size, and
            // the width and height are measured from the snapped left and top.
            float width = PlanningView.SnapToIntCoord(snapLeft + extWidth) - snapLeft;
            float height = PlanningView.SnapToIntCoord(snapTop + extHeight) - snapTop;
            return new RectangleF(snapLeft, snapTop, width, height);
        }

        public static RectangleD CalcLogicalDeviceBounds()
        {
            return new RectangleD(0, 0, 16, 16);
        }

        /// <summary>
        /// Grows the rectangle by 4 on every side, e.g. 24 wide becomes 32 wide.
        /// </summary>
        public RectangleF CalcExtendedBounds(RectangleF extBounds)
        {
            extBounds.Inflate(extPadding, extPadding);
            return extBounds;
        }

        public RectangleF CalcExtendedBounds()
        {
            RectangleF extBounds = CalcDeviceBounds();
            return CalcExtendedBounds(extBounds);
        }

        protected override RectangleD CalcNonOffsetBounds()
        {
            // A hidden device has empty bounds; otherwise the pixel box is mapped back to logical
            // units.
            if (!Visible) return RectangleD.Empty;
            var iBounds = CalcDeviceBounds();
            return PhysicalToLogical(iBounds);
        }
        
        public Core.VirtualDevices.IVirtualDevice Device
        {
            get
            {
                return device;
            }
        }

        public override HitTestType HitTestType
        {
            get { return HitTestType.PlanElement; }
        }

        public override IPlanElement PlanElement
        {
            get { return device; }
        }

        public override System.Windows.Forms.Cursor Cursor
        {
            get { return System.Windows.Forms.Cursors.Cross; }
        }

        public override bool IsAnimated
        {
            // Always true; UpdateAnimation decides which ticks actually cause a repaint.
            get { return true; }
        }

        public int LastUpdatedAnimationTime
        {
            get { return lastUpdatedAnimationTime; }
        }
    }
}
