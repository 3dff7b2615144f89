/*
 * Wraps a class reference and splits its parameter text into whitespace-separated tokens.
 */
using System;
using System.Text.RegularExpressions;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Expressions
{
    public class ExpressionBase : IExpressionBase
    {
        #region IExpressionBase Members

        private IClassReference _classReference;

        public IClassReference ClassRef
        {
            get
            {
                return this._classReference;
            }
            set
            {
                this._classReference = value;
            }
        }

        public string[] GetParameters()
        {
            // Null or empty parameter text yields an empty array rather than null.
            if (String.IsNullOrEmpty(this._classReference.Parameter))
            {
                return new string[] { };
            }


            // Each match is a run of non-whitespace plus at most one following whitespace
            // character; the item group keeps only the run, so "a  b" gives ["a", "b"] and extra
            // spaces never produce empty tokens.
            var regEx = new Regex(@"(?<item>\S+)\s?");
            var matches = regEx.Matches(this._classReference.Parameter);

            var parameters = new string[matches.Count];
            var i = 0;

            foreach (Match match in matches)
            {
                parameters[i++] = match.Groups["item"].Value;
            }

            return parameters;


        }


        #endregion


    }
}
