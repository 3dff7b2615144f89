/*
 * A polynomial in one variable with real coefficients, constant term first, and its real roots.
 * GetRoots works for any degree: the roots of the derivative split the line into pieces on which
 * the polynomial is monotonic, and each piece whose ends differ in sign holds one root, found by
 * bisection. A turning point where the value is zero within a relative 1e-10 counts as a (double)
 * root, so touching curves still share a point.
 */
namespace GeometryLib
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class Polynomial
    {
        private const double Tolerance = 1e-10;

        /// <summary>
        /// Constant term first; zero coefficients at the top are dropped, so a quartic whose two
        /// highest terms vanish is solved as a quadratic.
        /// </summary>
        private readonly double[] coefficients;

        public Polynomial(params double[] coefficients)
        {
            var degree = coefficients.Length - 1;
            while (degree > 0 && coefficients[degree] == 0)
            {
                --degree;
            }

            this.coefficients = coefficients.Take(Math.Max(degree, 0) + 1).ToArray();
        }

        /// <summary>
        /// The distinct real roots in ascending order. A constant, even zero, has none.
        /// Example: 2 - 3x + x² gives 1 and 2.
        /// </summary>
        public double[] GetRoots()
        {
            var degree = this.coefficients.Length - 1;
            if (degree < 1)
            {
                return new double[0];
            }

            if (degree == 1)
            {
                return new[] { -this.coefficients[0] / this.coefficients[1] };
            }

            // Every root lies strictly inside (-bound, bound) (Cauchy's bound).
            var leading = this.coefficients[degree];
            var bound = 1.0;
            for (var i = 0; i < degree; ++i)
            {
                bound = Math.Max(bound, 1 + Math.Abs(this.coefficients[i] / leading));
            }

            bound = Math.Min(bound, double.MaxValue / 4);

            var points = new List<double> { -bound };
            points.AddRange(this.Derivative().GetRoots().Where(r => r > -bound && r < bound));
            points.Add(bound);

            var values = points.Select(this.Evaluate).ToArray();
            var roots = new List<double>();
            for (var i = 0; i < points.Count; ++i)
            {
                // A turning point that touches zero is a root; its value is set to zero so that
                // the neighbouring pieces do not report it a second time.
                if (i > 0 && i < points.Count - 1 && Math.Abs(values[i]) <= Tolerance * this.Magnitude(points[i]))
                {
                    values[i] = 0;
                    roots.Add(points[i]);
                }

                if (i > 0 && values[i - 1] * values[i] < 0)
                {
                    roots.Add(this.Bisect(points[i - 1], points[i], values[i - 1]));
                }
            }

            roots.Sort();
            return roots.ToArray();
        }

        private double Evaluate(double x)
        {
            var result = 0.0;
            for (var i = this.coefficients.Length - 1; i >= 0; --i)
            {
                result = result * x + this.coefficients[i];
            }

            return result;
        }

        /// <summary>
        /// The sum of the terms' absolute values at x, the scale that a value near zero is
        /// measured against.
        /// </summary>
        private double Magnitude(double x)
        {
            var result = 0.0;
            for (var i = this.coefficients.Length - 1; i >= 0; --i)
            {
                result = result * Math.Abs(x) + Math.Abs(this.coefficients[i]);
            }

            return result;
        }

        private Polynomial Derivative()
        {
            var derivative = new double[this.coefficients.Length - 1];
            for (var i = 1; i < this.coefficients.Length; ++i)
            {
                derivative[i - 1] = i * this.coefficients[i];
            }

            return new Polynomial(derivative);
        }

        /// <summary>
        /// Halves [low, high] until the two ends meet in the last bit; the values at the ends
        /// must differ in sign.
        /// </summary>
        private double Bisect(double low, double high, double lowValue)
        {
            while (true)
            {
                var middle = low / 2 + high / 2;
                if (middle <= low || middle >= high)
                {
                    return middle;
                }

                var value = this.Evaluate(middle);
                if (value == 0)
                {
                    return middle;
                }

                if ((value < 0) == (lowValue < 0))
                {
                    low = middle;
                    lowValue = value;
                }
                else
                {
                    high = middle;
                }
            }
        }
    }
}
