/*
 * A 3×3 matrix for 2D affine transforms in homogeneous coordinates. Points are row vectors
 * (x, y, 1) multiplied from the left, so the translation sits in the last row.
 */
namespace GeometryLib
{
    public class Mat3x3
    {
        private readonly double[,] m;

        private Mat3x3(double[,] m)
        {
            this.m = m;
        }

        /// <summary>
        /// Scales x by sx and y by sy about the origin.
        /// </summary>
        public static Mat3x3 Scale(double sx, double sy)
        {
            return new Mat3x3(new[,] { { sx, 0, 0 }, { 0, sy, 0 }, { 0, 0, 1 } });
        }

        public static Vec2 operator *(Vec2 v, Mat3x3 matrix)
        {
            var m = matrix.m;
            return new Vec2(
                v.X * m[0, 0] + v.Y * m[1, 0] + m[2, 0],
                v.X * m[0, 1] + v.Y * m[1, 1] + m[2, 1]);
        }
    }
}
