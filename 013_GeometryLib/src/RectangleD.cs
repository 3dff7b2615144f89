/*
 * An axis-aligned rectangle of doubles given by its corner (X, Y) and its size. Empty is a value
 * apart from every real rectangle, including 0×0 ones: it lies at +∞ with a size of -∞, so moving
 * or inflating it keeps it empty, Union skips it, and nothing intersects or contains it. The other
 * members expect a non-negative size; Normalize makes one.
 */
namespace GeometryLib
{
    using System;

    public struct RectangleD
    {
        public static readonly RectangleD Empty =
            new RectangleD(double.PositiveInfinity, double.PositiveInfinity, double.NegativeInfinity, double.NegativeInfinity);

        private double x;

        private double y;

        private double width;

        private double height;

        public RectangleD(double x, double y, double width, double height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Spans the two corners in whatever order they are given: (4,1) and (0,3) give X 0, Y 1,
        /// width 4 and height 2.
        /// </summary>
        public RectangleD(Vec2 corner1, Vec2 corner2)
            : this(
                Math.Min(corner1.X, corner2.X),
                Math.Min(corner1.Y, corner2.Y),
                Math.Abs(corner2.X - corner1.X),
                Math.Abs(corner2.Y - corner1.Y))
        {
        }

        public RectangleD(RectangleD other)
            : this(other.x, other.y, other.width, other.height)
        {
        }

        public double X
        {
            get { return this.x; }
            set { this.x = value; }
        }

        public double Y
        {
            get { return this.y; }
            set { this.y = value; }
        }

        public double Width
        {
            get { return this.width; }
            set { this.width = value; }
        }

        public double Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        public bool IsEmpty
        {
            get { return double.IsNegativeInfinity(this.width) || double.IsNegativeInfinity(this.height); }
        }

        /// <summary>
        /// Edges count as inside, so a rectangle contains itself.
        /// </summary>
        public bool Contains(RectangleD rect)
        {
            return !this.IsEmpty && !rect.IsEmpty
                   && rect.x >= this.x && rect.y >= this.y
                   && rect.x + rect.width <= this.x + this.width
                   && rect.y + rect.height <= this.y + this.height;
        }

        public bool Contains(Vec2 point)
        {
            return !this.IsEmpty
                   && point.X >= this.x && point.Y >= this.y
                   && point.X <= this.x + this.width && point.Y <= this.y + this.height;
        }

        /// <summary>
        /// Touching edges count, so the zero-width or zero-height bounds of an axis-parallel
        /// segment meet every box they touch.
        /// </summary>
        public bool IntersectsWith(RectangleD rect)
        {
            return this.IntersectsWith(rect, true);
        }

        /// <summary>
        /// With inclusive false the two must overlap by more than a shared edge or corner.
        /// </summary>
        public bool IntersectsWith(RectangleD rect, bool inclusive)
        {
            if (this.IsEmpty || rect.IsEmpty)
            {
                return false;
            }

            if (inclusive)
            {
                return rect.x <= this.x + this.width && this.x <= rect.x + rect.width
                       && rect.y <= this.y + this.height && this.y <= rect.y + rect.height;
            }

            return rect.x < this.x + this.width && this.x < rect.x + rect.width
                   && rect.y < this.y + this.height && this.y < rect.y + rect.height;
        }

        /// <summary>
        /// Grows the rectangle by dx on the left and on the right and by dy at the top and the
        /// bottom; negative values shrink it.
        /// </summary>
        public void Inflate(double dx, double dy)
        {
            this.x -= dx;
            this.y -= dy;
            this.width += 2 * dx;
            this.height += 2 * dy;
        }

        public void Offset(Vec2 offset)
        {
            this.x += offset.X;
            this.y += offset.Y;
        }

        /// <summary>
        /// Returns the same area with a non-negative size: X 10 with width -4 becomes X 6 with
        /// width 4. Empty stays Empty.
        /// </summary>
        public RectangleD Normalize()
        {
            if (this.IsEmpty)
            {
                return this;
            }

            return new RectangleD(new Vec2(this.x, this.y), new Vec2(this.x + this.width, this.y + this.height));
        }

        public Vec2 GetCenter()
        {
            return new Vec2(this.x + this.width / 2, this.y + this.height / 2);
        }

        /// <summary>
        /// The smallest rectangle holding both; an Empty operand gives the other one back, so
        /// unions can be collected starting from Empty.
        /// </summary>
        public static RectangleD Union(RectangleD a, RectangleD b)
        {
            if (a.IsEmpty)
            {
                return b;
            }

            if (b.IsEmpty)
            {
                return a;
            }

            var x1 = Math.Min(a.x, b.x);
            var y1 = Math.Min(a.y, b.y);
            var x2 = Math.Max(a.x + a.width, b.x + b.width);
            var y2 = Math.Max(a.y + a.height, b.y + b.height);
            return new RectangleD(x1, y1, x2 - x1, y2 - y1);
        }

        /// <summary>
        /// The area both share, or Empty when they do not meet. Rectangles that only touch give a
        /// rectangle of zero width or height.
        /// </summary>
        public static RectangleD Intersection(RectangleD a, RectangleD b)
        {
            if (!a.IntersectsWith(b))
            {
                return Empty;
            }

            var x1 = Math.Max(a.x, b.x);
            var y1 = Math.Max(a.y, b.y);
            var x2 = Math.Min(a.x + a.width, b.x + b.width);
            var y2 = Math.Min(a.y + a.height, b.y + b.height);
            return new RectangleD(x1, y1, x2 - x1, y2 - y1);
        }

        public static bool operator ==(RectangleD a, RectangleD b)
        {
            return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height;
        }

        public static bool operator !=(RectangleD a, RectangleD b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is RectangleD && this == (RectangleD)obj;
        }

        public override int GetHashCode()
        {
            return this.x.GetHashCode() ^ (this.y.GetHashCode() * 397) ^ (this.width.GetHashCode() * 31) ^ this.height.GetHashCode();
        }
    }
}
