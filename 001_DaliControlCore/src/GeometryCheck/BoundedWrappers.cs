/*
 * The bounds the geometry checker files a plan element under: the element's own bounds shifted by
 * the offset the mover has dragged it by (zero for elements not being moved). A device is a point;
 * its bounds are the device symbol's size centred on it.
 */
using DaliControl.Core.HelperLines;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Rooms;
using DaliControl.Core.VirtualDevices;
using GeometryLib;

namespace DaliControl.Core.GeometryCheck
{
    /// <summary>
    /// Bounds is recomputed on every read from the element's current GetBounds, so a wrapper
    /// follows later changes to the element. Only the offset is fixed at construction.
    /// </summary>
    public abstract class BoundedPlanElementWrapper : IBounded
    {
        private readonly Vec2 offset;
        private readonly IPlanElement planElement;

        protected BoundedPlanElementWrapper(Vec2 offset, IPlanElement planElement)
        {
            this.offset = offset;
            this.planElement = planElement;
        }

        public virtual RectangleD Bounds
        {
            get
            {
                RectangleD bounds = planElement.GetBounds();
                // Only the position moves; width and height are kept. For example, bounds (10, 20,
                // 5, 5) with offset (3, -2) give (13, 18, 5, 5).
                return new RectangleD(bounds.X + offset.X, bounds.Y + offset.Y, bounds.Width, bounds.Height);
            }
        }
    }

    /// <summary>
    /// Each subclass keeps the wrapped element under its own type, here the room, so the typed
    /// element can be read back from the wrapper.
    /// </summary>
    public class BoundedRoomWrapper : BoundedPlanElementWrapper
    {
        public BoundedRoomWrapper(Vec2 offset, IRoom room) : base(offset, room)
        {
            Room = room;
        }

        public IRoom Room { get; private set; }
    }

    public class BoundedLightFixtureWrapper : BoundedPlanElementWrapper
    {
        public BoundedLightFixtureWrapper(Vec2 offset, ILightFixture lightFixture) : base(offset, lightFixture)
        {
            LightFixture = lightFixture;
        }

        public ILightFixture LightFixture { get; private set; }
    }

    public class BoundedHelperLineWrapper : BoundedPlanElementWrapper
    {
        public BoundedHelperLineWrapper(Vec2 offset, IHelperLine helperLine) : base(offset, helperLine)
        {
            HelperLine = helperLine;
        }

        public IHelperLine HelperLine { get; private set; }
    }

    public class BoundedDeviceWrapper : BoundedPlanElementWrapper
    {
        /// <summary>
        /// Only Width and Height of deviceBounds are used; its X and Y are ignored.
        /// </summary>
        private readonly RectangleD deviceBounds;

        public BoundedDeviceWrapper(Vec2 offset, IVirtualDevice device, RectangleD deviceBounds) : base(offset, device)
        {
            Device2 = device;
            this.deviceBounds = deviceBounds;
        }

        public IVirtualDevice Device2 { get; private set; }

        /// <summary>
        /// The shifted X and Y from the base are taken as the device's point, and the symbol size
        /// is centred on it, replacing the base width and height. For example, point (100, 50) with
        /// a 20 by 10 symbol gives (90, 45, 20, 10).
        /// </summary>
        public override RectangleD Bounds
        {
            get
            {
                RectangleD point = base.Bounds;
                return new RectangleD(point.X - deviceBounds.Width / 2, point.Y - deviceBounds.Height / 2, deviceBounds.Width, deviceBounds.Height);
            }
        }
    }
}
