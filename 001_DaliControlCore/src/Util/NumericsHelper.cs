/*
 * Picks the lesser or the greater of two IComparable values by calling CompareTo on the first
 * argument, so that argument must not be null.
 */
using System;

namespace DaliControl.Core.Util
{
    public static class NumericsHelper<T> where T : IComparable
    {


        /// <summary>
        /// Determine the minimum of two objects that implement the IComparable interface.
        /// </summary>
        /// <param name="a">first object instance of a class implementing IComparable.</param>
        /// <param name="b">second object instance of a class implementing IComparable.</param>
        /// <returns>returns the lesser of a and b</returns>
        /// <typeparam name="T">Type of the object that implements IComparable.</typeparam>
        public static T Min(T a, T b)
        {
            // On a tie CompareTo returns 0 and b is returned, so Min(3, 3) yields the second
            // argument.
            return (a.CompareTo(b) < 0 ? a : b);
        }

        /// <summary>
        /// Determine the maximum of two objects that implement the IComparable interface.
        /// </summary>
        /// <param name="a">first object instance of a class implementing IComparable.</param>
        /// <param name="b">second object instance of a class implementing IComparable.</param>
        /// <returns>returns the greater of a and b</returns>
        /// <typeparam name="T">Type of the object that implements IComparable.</typeparam>
        public static T Max(T a, T b)
        {
            // Ties also return b, so Min and Max of two equal values both give b.
            return (a.CompareTo(b) > 0 ? a : b);
        }
    }
}
