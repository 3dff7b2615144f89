/*
 * Stores the PlanElementType attribute as one of eight enum values and converts it to and from
 * text by position in a parallel string array. The array order must match the enum declaration
 * order. For example, "Door" is at index 3, which converts to the value 3, Door, and Door converts
 * back through PlanElementType_tString[3]. Any text not found in the array becomes Point.
 */
#pragma warning disable 1591
namespace XmlLibraryProject
{
    using System;
    using System.ComponentModel;
	using XmlLib;


	/// <summary>
	/// Class generated for the enumeration 'PlanElementType_tEnum' declared for the attribute "PlanElementType" in  element 'PlanElement'. 
	/// </summary>
    public class XmlAttribPlanElementType_tEnum : XmlLib.XmlAttribBase
    {
        /// <summary>
        /// The position of each name must equal the numeric value of the matching enum member,
        /// because both conversions below index by that number.
        /// </summary>
        private readonly string[] PlanElementType_tString = {"Point" , "Rectangle" , "Polygon" , "Door" , "Window" , "HelperLine" , "Circle" , "Ellipse" };


		private PlanElementType_tEnumeration _ePlanElementType_t;
		private readonly PlanElementType_tEnumeration _ePlanElementType_tDefault;

		public enum PlanElementType_tEnumeration {
			Point,
			Rectangle,
			Polygon,
			Door,
			Window,
			HelperLine,
			Circle,
			Ellipse,
		}

		public override string[] GetEnumeration( )
		{
			return PlanElementType_tString;
		}

		private string ConvertToString(PlanElementType_tEnumeration e)
		{
			// Casts the enum to its index. This relies on the members keeping their implicit
			// values 0 through 7.
			return PlanElementType_tString[(int)e];
		}

		/// <summary>
		/// Compares with ==, which is exact and case-sensitive. "door", an empty string or null
		/// matches nothing and falls through to Point.
		/// </summary>
		private PlanElementType_tEnumeration ConvertToEnum(string s)
		{
			for (int i = 0; i < PlanElementType_tString.GetLength(0); i++) 
			{
				if ( s == PlanElementType_tString[i] )
				{
				return (PlanElementType_tEnumeration)i;
				}
			}
			return PlanElementType_tEnumeration.Point;
		}

		public XmlAttribPlanElementType_tEnum(XmlLib.ElementBase parent, string sName, string sDefaultValue
												,XmlLib.XmlElementUsage tUsage, string sSchemaTypeString):base(parent, sName, sDefaultValue, XmlType.xtEnumeration, tUsage, sSchemaTypeString)
		{
			// With an empty default, both fields keep their zero value, which is Point. The
			// readonly default can only be assigned here in the constructor.
			if (sDefaultValue != "")
			{
				_ePlanElementType_tDefault = ConvertToEnum(sDefaultValue);
				_ePlanElementType_t = _ePlanElementType_tDefault;
			}
			SetIsEnum(); // this enumeration is an enumeration
		}

		protected override void ConvertToValue(string value)
		{
			// Text that matches no name becomes Point rather than raising an error.
			_ePlanElementType_t = ConvertToEnum(value);
		}

		protected override string ConvertValueToString()
		{
			return ConvertToString(_ePlanElementType_t);
		}

		/// <summary>
		/// With no default given, this returns "Point", the name at index 0.
		/// </summary>
		protected override string ConvertDefaultValueToString()
		{
			return ConvertToString(_ePlanElementType_tDefault);
		}


		public XmlAttribPlanElementType_tEnum.PlanElementType_tEnumeration Value
		{
			get { return _ePlanElementType_t; }
			// Every assignment calls ValueGetsValue before storing, even when the new value equals
			// the current one.
			set
			{
				ValueGetsValue();
				_ePlanElementType_t = value;
			}
		}
		public XmlAttribPlanElementType_tEnum.PlanElementType_tEnumeration DefaultValue
		{
			get { return _ePlanElementType_tDefault; }
		}
	}
}
#pragma warning restore 1591
