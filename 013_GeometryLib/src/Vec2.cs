/*
 * A two-dimensional vector of doubles, used for points and directions alike. It is a value type,
 * so copies are independent and Vec2? can stand for "no point". The arithmetic operators work
 * component by component; DistanceToLine is signed, positive on the side that Normal2D points to.
 */
namespace GeometryLib
{
    using System;
    using System.Globalization;

    public struct Vec2
    {
        public static readonly Vec2 Zero = new Vec2(0, 0);

        private double x;

        private double y;

        public Vec2(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public Vec2(Vec2 other)
        {
            this.x = other.x;
            this.y = other.y;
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

        public double Length()
        {
            return Math.Sqrt(this.x * this.x + this.y * this.y);
        }

        /// <summary>
        /// Returns a new vector of length 1 in the same direction; this vector is left unchanged.
        /// A zero vector gives NaN components.
        /// </summary>
        public Vec2 Normalize()
        {
            return this / this.Length();
        }

        /// <summary>
        /// Signed distance to the infinite line through a and b: positive on the side that
        /// Normal2D(a, b) points to, so that this - Normal2D(a, b) * distance is the foot of the
        /// perpendicular. Example: (1, 2) against the line (0,0)-(4,0) gives 2, and (1, -2) gives -2.
        /// </summary>
        public double DistanceToLine(Vec2 a, Vec2 b)
        {
            return Dot(this - a, Normal2D(a, b));
        }

        public static double Dot(Vec2 a, Vec2 b)
        {
            return a.x * b.x + a.y * b.y;
        }

        /// <summary>
        /// The unit vector perpendicular to b - a, turned +90 degrees from it: (0,0)-(4,0) gives
        /// (0, 1). Swapping a and b gives the opposite normal.
        /// </summary>
        public static Vec2 Normal2D(Vec2 a, Vec2 b)
        {
            var direction = b - a;
            return new Vec2(-direction.y, direction.x).Normalize();
        }

        /// <summary>
        /// Turns p about origin onto the nearest of divisions directions spaced evenly from the
        /// positive x axis, keeping its distance from origin. With 8 divisions, (10, 1) from (0,0)
        /// becomes about (10.05, 0).
        /// </summary>
        public static Vec2 SnapToNearestAngle(Vec2 origin, Vec2 p, int divisions)
        {
            var v = p - origin;
            var step = 2 * Math.PI / divisions;
            var angle = Math.Round(Math.Atan2(v.y, v.x) / step) * step;
            return origin + new Vec2(Math.Cos(angle), Math.Sin(angle)) * v.Length();
        }

        /// <summary>
        /// The angle is Math.Atan2's, in radians from -π to π.
        /// </summary>
        public static void ToPolar(Vec2 v, out double radius, out double angle)
        {
            radius = v.Length();
            angle = Math.Atan2(v.y, v.x);
        }

        public static Vec2 operator +(Vec2 a, Vec2 b)
        {
            return new Vec2(a.x + b.x, a.y + b.y);
        }

        public static Vec2 operator -(Vec2 a, Vec2 b)
        {
            return new Vec2(a.x - b.x, a.y - b.y);
        }

        public static Vec2 operator *(Vec2 v, double factor)
        {
            return new Vec2(v.x * factor, v.y * factor);
        }

        /// <summary>
        /// Component-wise product, e.g. a grid index times the raster size.
        /// </summary>
        public static Vec2 operator *(Vec2 a, Vec2 b)
        {
            return new Vec2(a.x * b.x, a.y * b.y);
        }

        public static Vec2 operator /(Vec2 v, double divisor)
        {
            return new Vec2(v.x / divisor, v.y / divisor);
        }

        /// <summary>
        /// Exact comparison of both components.
        /// </summary>
        public static bool operator ==(Vec2 a, Vec2 b)
        {
            return a.x == b.x && a.y == b.y;
        }

        public static bool operator !=(Vec2 a, Vec2 b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is Vec2 && this == (Vec2)obj;
        }

        public override int GetHashCode()
        {
            return this.x.GetHashCode() ^ (this.y.GetHashCode() * 397);
        }

        /// <summary>
        /// "x, y" in the invariant culture, as the shapes' ToString texts show it: "1.5, 2".
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}, {1}", this.x, this.y);
        }
    }
}
