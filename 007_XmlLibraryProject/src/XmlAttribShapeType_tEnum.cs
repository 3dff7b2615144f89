/*
 * Maps the ShapeType_t attribute between its XML text and a ShapeType_tEnumeration value, and
 * holds both a current and a default value. The base class calls ConvertToValue when it reads text
 * and the ConvertValueToString and ConvertDefaultValueToString methods when it writes. Both
 * directions go through the ShapeType_tString table, so each string's position must equal its enum
 * member's number.
 */
using System;
using XmlLib;

namespace XmlLibraryProject {
    public class XmlAttribShapeType_tEnum : XmlAttribBase
    {
        public enum ShapeType_tEnumeration :int
        {
            Point = 0,
            Rectangle = 1,
            Polygon = 2,
            Circle = 3,
            Ellipse = 4,
            Line = 5,
            Null = 6,
        }
        
        private ShapeType_tEnumeration _eShapeType_t ;
        private readonly ShapeType_tEnumeration _eShapeType_tDefault;

        public override String[] GetEnumeration()
        {
            return ShapeType_tString;
        }

        private String ConvertToString(ShapeType_tEnumeration e)
        {
            return ShapeType_tString[(int)e];
        }
        /// <summary>
        /// A linear search over the table. Text that matches no entry, including text that differs
        /// only in case, yields Point instead of an error, so a misspelt value reads back as Point.
        /// </summary>
        private ShapeType_tEnumeration ConvertToEnum(String s)
        {
            for (int i = 0; i < ShapeType_tString.GetLength(0); i++)
            {
                if (s == ShapeType_tString[i])
                    return (ShapeType_tEnumeration)i ;
            }
            return ShapeType_tEnumeration.Point ;
        }

        readonly String[] ShapeType_tString = {
            "Point",
            "Rectangle",
            "Polygon",
            "Circle",
            "Ellipse",
            "Line",
            "Null"};

        public XmlAttribShapeType_tEnum(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage tUsage, String sSchemaTypeString)
            : base(parent, sName, sDefaultValue, XmlType.xtEnumeration, tUsage, sSchemaTypeString)
        {
            // With an empty default, both fields keep the enum's zero value, which is Point.
            if (sDefaultValue != "")
            {
                _eShapeType_tDefault = ConvertToEnum(sDefaultValue);
                _eShapeType_t = _eShapeType_tDefault;
            }
            SetIsEnum() ;
        }

        protected override void ConvertToValue(String value)
        {
            _eShapeType_t = ConvertToEnum(value);
        }
        protected override String ConvertValueToString()
        {
            return ConvertToString(_eShapeType_t);
        }
        protected override String ConvertDefaultValueToString()
        {
            return ConvertToString(_eShapeType_tDefault);
        }

        public ShapeType_tEnumeration Value
        {
            get { return _eShapeType_t; }
            set {
                // ValueGetsValue runs while the field still holds the old value.
                ValueGetsValue();
                _eShapeType_t = value;
            }
        }

        public ShapeType_tEnumeration DefaultValue
        {
            get { return _eShapeType_tDefault; }
        }


    }
}
