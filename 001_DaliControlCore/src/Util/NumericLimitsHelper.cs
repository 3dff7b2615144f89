/*
 * Reads the MinValue and MaxValue fields of a value type by reflection and caches them for each
 * type argument. The cache works per type because each closed generic type keeps its own static
 * fields. For int, MaxValue returns 2147483647.
 */
using System;
using System.Reflection;

namespace DaliControl.Core.Util
{
    public static class NumericLimitsHelper<T> where T : struct
    {
        /// <summary>
        /// Stays null until the first successful read for this T.
        /// </summary>
        static Nullable<T> cachedMinValue = null;
        /// <summary>
        /// Gets the MinValue member defined by T's Type.
        /// </summary>
        /// <value>T's MinValue</value>
        public static T MinValue
        {
            get
            {
                if(!cachedMinValue.HasValue)
                {
                    FieldInfo minValueProperty = typeof(T).GetField("MinValue");
                    // A type without a MinValue field, such as bool, throws here on every call,
                    // because nothing is ever cached for it.
                    if (minValueProperty == null)
                    {
                    	throw new ArgumentException(
                    		"Could not get MinValue property " + 
                    		"for type parameter T: '" + typeof(T).FullName + "'");
                    }
                    cachedMinValue = (T)minValueProperty.GetValue(null); 
                }
                return cachedMinValue.Value;
            }
        }

        static Nullable<T> cachedMaxValue = null;
        /// <summary>
        /// Gets the MaxValue member defined by T's Type. 
        /// </summary>
        /// <value>T's MaxValue</value>
        public static T MaxValue
        {
            get
            {
                // Same lazy cache and failure rule as MinValue, using the MaxValue field.
                if (!cachedMaxValue.HasValue)
                {
                FieldInfo maxValueProperty = typeof(T).GetField("MaxValue");
                if (maxValueProperty == null)
                {
                	throw new ArgumentException(
                		"Could not get MaxValue property " + 
                		"for type parameter T: '" + typeof(T).FullName + "'");
                }
                    cachedMaxValue = (T)maxValueProperty.GetValue(null);
                }
                return cachedMaxValue.Value;
            }
        }
    }
}
