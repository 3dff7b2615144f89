/*
 * An enum-valued XML attribute that holds one of four directions and converts between the enum and
 * its text for the shared attribute framework. The string table and the enum share index order, so
 * conversion in either direction is a lookup by position. The framework calls ConvertToValue when
 * reading, and ConvertValueToString or ConvertDefaultValueToString when writing. Callers use Value
 * and DefaultValue.
 */
namespace XmlLibraryMappingFunctions {
    using System;
    using XmlLib;

    #region Class XmlAttribParameterDirection_tEnum

    public class XmlAttribParameterDirection_tEnum : XmlAttribBase {
        #region Vars

        /// <summary>
        /// The enum order must match ParameterDirection_tString entry for entry, because both
        /// conversions use the numeric enum value as an array index.
        /// </summary>
        public enum ParameterDirection_tEnumeration { top, bottom, left, right };
        private ParameterDirection_tEnumeration _eParameterDirection_t;
        private readonly ParameterDirection_tEnumeration _eParameterDirection_tDefault;
        /// <summary>
        /// The exact text written to and read from XML. Matching is case-sensitive, so "Top" does
        /// not match "top".
        /// </summary>
        private readonly string[] ParameterDirection_tString = new string[] { "top", "bottom", "left", "right" };

        #endregion

        #region Member Functions

        #region Overrides

        /// <summary>
        /// Makes the string values available.
        /// Overrides XmlAttribBase.GetEnumeration.
        /// </summary>
        /// <returns>the enumarations as string</returns>
        public override string[] GetEnumeration() {
            // Gives the framework the permitted values in enum order.
            return ParameterDirection_tString;
        }
        #endregion

        // private functions.
        #region ConvertToString, ConvertToEnum

        /// <summary>
        /// Converts an ParameterDirection_tEnumeration to string.
        /// </summary>
        /// <param name="e">Enum which should be converted to a string</param>
        /// <returns>String corresponding to the value of ParameterDirection_tEnumeration</returns>
        private string ConvertToString(ParameterDirection_tEnumeration e) {
            // Example: right has the value 3, which gives ParameterDirection_tString[3], "right".
            return ParameterDirection_tString[(int)e];
        }

        /// <summary>
        /// Converts a string to a ParameterDirection_tEnumeration.
        /// </summary>
        /// <param name="s">String that should be converted to a enumarator</param>
        /// <returns>Enum corrsponding to the &lt;s&gt; value of ParameterDirection_tEnumeration</returns>
        private ParameterDirection_tEnumeration ConvertToEnum(string s) {
            // Linear search over the four entries: for example, "left" matches at i = 2 and yields
            // left. Any other text, including an empty string, falls through to top.
            for (int i = 0; i < ParameterDirection_tString.GetLength(0); i++) {
                if (s == ParameterDirection_tString[i])
                    return (ParameterDirection_tEnumeration)i;
            }
            // default
            return ParameterDirection_tEnumeration.top;
        }
        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the XmlAttribParameterDirection_tEnum class.
        /// </summary>
        public XmlAttribParameterDirection_tEnum(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage tUsage, string sSchemaTypeString)
            : base(parent, sName, sDefaultValue, XmlType.xtEnumeration, tUsage, sSchemaTypeString) {
            // With an empty default, both fields keep the enum's zero value, top. Otherwise the
            // default string is converted and also becomes the starting value, so "bottom" gives
            // bottom for both fields.
            if (sDefaultValue != "") {
                _eParameterDirection_tDefault = ConvertToEnum(sDefaultValue);
                _eParameterDirection_t = _eParameterDirection_tDefault;
            }
            SetIsEnum();
        }
        #endregion

        #region implemenatation of XmlLibGen interface

        /// <summary>
        /// Convert a string into the value of this attribute.
        /// </summary>
        /// <param name="value">The string value to be converted.</param>
        protected override void ConvertToValue(string value) {
            // Unknown text read from XML becomes top through ConvertToEnum rather than raising an
            // error.
            _eParameterDirection_t = ConvertToEnum(value);
        }

        /// <summary>
        /// Converts tAttribute value to the corresponding string and returns it.
        /// </summary>
        /// <returns>String corresponding to the current value of tAttribute.</returns>
        protected override string ConvertValueToString() {
            // Writes the current value through the shared index lookup.
            return ConvertToString(_eParameterDirection_t);
        }

        /// <summary>
        /// Returns string corresponding to tAttributeDefault.
        /// </summary>
        /// <returns>String of tAttributeDefault</returns>
        protected override string ConvertDefaultValueToString() {
            // When the constructor received an empty default, this yields "top".
            return ConvertToString(_eParameterDirection_tDefault);
        }
        #endregion

        #region XmlAttribParameterDirection_tEnum Interface exported
        /// <summary>
        /// Gets or sets the ParameterDirection_tEnumeration value.
        /// </summary>
        public ParameterDirection_tEnumeration Value {
            get { return _eParameterDirection_t; }
            // The base call ValueGetsValue runs before the field is overwritten. The default value
            // is left unchanged.
            set { ValueGetsValue(); _eParameterDirection_t = value; }
        }

        /// <summary>
        /// Fixed in the constructor and read-only afterwards.
        /// </summary>
        public ParameterDirection_tEnumeration DefaultValue {
            get { return _eParameterDirection_tDefault; }
        }

        #endregion
    }
    #endregion

}
