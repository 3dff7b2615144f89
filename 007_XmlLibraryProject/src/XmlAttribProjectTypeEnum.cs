/*
 * Stores the project type attribute as an enum and converts it to and from its XML text through
 * the ProjectTypeString table. The three overrides give the base text-to-enum and enum-to-text
 * conversion, while callers use the typed Value and DefaultValue.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public class XmlAttribProjectTypeEnum : XmlAttribBase
    {
        /// <summary>
        /// Member order must match ProjectTypeString, because conversion both ways uses the enum's
        /// integer value as the array index.
        /// </summary>
        public enum ProjectTypeEnumeration
        {
            IxteTia,
            Knx,
        }

        public override string[] GetEnumeration()
        {
            return ProjectTypeString;
        }

        #region Value Property

        private readonly string[] ProjectTypeString = { "IxteTia", "Knx" };

        private ProjectTypeEnumeration _eProjectType;
        private readonly ProjectTypeEnumeration _eProjectTypeDefault;

        /// <summary>
        /// Knx has integer value 1, so ConvertToString(Knx) reads ProjectTypeString[1], giving
        /// "Knx".
        /// </summary>
        private string ConvertToString(ProjectTypeEnumeration e)
        {
            return ProjectTypeString[(int)e].ToString();
        }

        /// <summary>
        /// Matching is exact and case-sensitive; any text not in the table, such as "knx", becomes
        /// IxteTia.
        /// </summary>
        private ProjectTypeEnumeration ConvertToEnum(string s)
        {
            for (int i = 0; i < ProjectTypeString.GetLength(0); i++)
            {
                if (s == ProjectTypeString[i])
                {
                    return (ProjectTypeEnumeration)i;
                }
            }
            return ProjectTypeEnumeration.IxteTia;
        }

        public XmlAttribProjectTypeEnum(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage tUsage, string sSchemaTypeString)
            : base(parent, sName, sDefaultValue, XmlType.xtEnumeration, tUsage, sSchemaTypeString)
        {
            // With an empty default both fields stay at the enum's zero value, IxteTia, so the
            // outcome equals passing "IxteTia".
            if (sDefaultValue != "")
            {
                _eProjectTypeDefault = ConvertToEnum(sDefaultValue);
                _eProjectType = _eProjectTypeDefault;
            }
            SetIsEnum();
        }

        protected override void ConvertToValue(string value)
        {
            _eProjectType = ConvertToEnum(value);
        }

        protected override string ConvertValueToString()
        {
            return ConvertToString(_eProjectType);
        }

        protected override string ConvertDefaultValueToString()
        {
            return ConvertToString(_eProjectTypeDefault);
        }

        public ProjectTypeEnumeration Value
        {
            get
            {
                return (_eProjectType);
            }
            set
            {
                ValueGetsValue();
                _eProjectType = value;
            }
        }

        public ProjectTypeEnumeration DefaultValue
        {
            get { return (_eProjectTypeDefault); }
        }
        #endregion
    }
}
