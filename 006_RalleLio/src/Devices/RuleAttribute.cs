/*
 * Declares validation rules as attributes on properties or fields. A rule reports through IsValid
 * whether a value is valid and keeps the reason in ErrorMessage. MinMaxRuleAttribute accepts only
 * strings that parse to an integer within an inclusive range.
 */
using System;

namespace RalleLio.Devices
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    abstract class RuleBaseAttribute : Attribute
    {
        private String _errorMessage;
        public abstract bool IsValid(Object dataObject);
        public String ErrorMessage {get{return _errorMessage;} protected set {_errorMessage = value;}}
    }

    /// <summary>
    /// MinMaxRule Attribute
    /// </summary>
    sealed class MinMaxRuleAttribute : RuleBaseAttribute
    {
        // Get the values for min and max when the Attribute is created in the code.
        private readonly int _min;
        private readonly int _max;
        public MinMaxRuleAttribute(int min, int max)
        {
            _min = min;
            _max = max;
        }
        public int Min{get{return _min;}}
        public int Max{get{return _max;}}

        /// <summary>
        /// Check whether a dataobject value lies between Max and Min. If so return true.
        /// </summary>
        /// <param name="dataObject">The data object to check for validity. To be validit dataObject.ToString() must lie between Min and Max
        /// returns true if dataobject is valid;</param>
        /// <returns></returns>
        public override bool IsValid(Object dataObject)
        {
            // Cleared on every call, so a message from an earlier failed check never survives a
            // later passing one.
            ErrorMessage = String.Empty;
 
            // Any non-string, including a boxed int or null, falls through to false with an empty
            // ErrorMessage.
            if (dataObject is String)
            {
                String dataString = (String)dataObject;
                try
                {
                    int value = int.Parse(dataString);
                    // Both bounds are inclusive: with Min 1 and Max 64, "1" and "64" pass and "65"
                    // fails.
                    if ((_min <= value) && (value <= _max))
                    {
                        return true;
                    }
                    else
                    {
                        // Thrown so the out-of-range case shares the catch below. For "65" with
                        // bounds 1 and 64, the message reads "The value you entered: 65 is not
                        // between 1 and 64.".
                        throw new OverflowException(String.Format("The value you entered: {0} is not between {1} and {2}.", dataObject, _min, _max));
                    }
                    
                }
                catch(ArgumentNullException ex)
                {
                    ErrorMessage = ex.Message;
                    
                }
                catch(FormatException ex)
                {
                    // For text such as "abc" or "1.5", int.Parse throws FormatException, and the
                    // framework's message is kept.
                    ErrorMessage = ex.Message;
                }
                catch(OverflowException ex)
                {
                    // Also catches int.Parse's own overflow for numbers beyond the int range, such
                    // as "99999999999".
                    ErrorMessage = ex.Message;
                }
            }
            return false;
        }
    }
}
