/*
 * Holds an attribute that limits how a shape may move: None, HorizontalOnly or VerticalOnly. The
 * enum value is stored directly and converted through a string array in the same order as the
 * members. The constructor parses a non-empty default, and the overrides supply the text of the
 * current and the default value to the base.
 */
using XmlLib;

namespace XmlLibraryProject
{
	/// <summary>
	/// Generated from schema enumeration ShapeMovementConstraint_t containing None, HorizontalOnly, VerticalOnly.
	/// </summary>
	public class XmlAttribShapeMovementConstraint_tEnum: XmlAttribBase
	{
		#region Enumerations
		/// <summary>
		/// Enumerated members.
		/// </summary>
		public enum ShapeMovementConstraint_tEnumeration
		{
			None,
			HorizontalOnly,
			VerticalOnly
		};
		#endregion

		/// <summary>
		/// If the default string is empty, both this field and the default stay at None, the enum's
		/// zero value.
		/// </summary>
		private ShapeMovementConstraint_tEnumeration _eShapeMovementConstraint_t;
		private readonly ShapeMovementConstraint_tEnumeration _eShapeMovementConstraint_tDefault;

		#region Methods
		/// <summary>
		/// Returns an array containing the list of possible values. Read-only.
		/// </summary>
		public override string[] GetEnumeration()
		{
			// Returns the array itself rather than a copy, and the string conversions read this
			// same array.
			return ShapeMovementConstraint_tString;
		}

		private string ConvertToString(ShapeMovementConstraint_tEnumeration e)
		{
			// Depends on the members and strings sharing order. HorizontalOnly is 1 and yields
			// "HorizontalOnly".
			return ShapeMovementConstraint_tString[(int)e];
		}

		private ShapeMovementConstraint_tEnumeration ConvertToEnum(string s)
		{
			// The match is exact and ordinal. "VerticalOnly" gives index 2, while "verticalonly"
			// or text not in the array returns None.
			for (int i=0; i<ShapeMovementConstraint_tString.GetLength(0); i++)
			{
				if (s == ShapeMovementConstraint_tString[i])
					return (ShapeMovementConstraint_tEnumeration) i;
			}
			return ShapeMovementConstraint_tEnumeration.None; // in case insert singular value
		}
		#endregion

		/// <summary>
		/// As an instance field initializer, it is set before the base constructor runs, so the
		/// constructor below can already parse with it.
		/// </summary>
		private readonly string[] ShapeMovementConstraint_tString = 
			new string[] { "None", "HorizontalOnly", "VerticalOnly" };

		/// <summary>
		/// Initializes a new instance of the XmlAttribShapeMovementConstraint_tEnum class
		/// containing None, HorizontalOnly, VerticalOnly.
		/// </summary>
		public XmlAttribShapeMovementConstraint_tEnum(ElementBase parent, string sName, 
			string sDefaultValue, XmlElementUsage tUsage, string sSchemaTypeString):
			base(parent, sName, sDefaultValue, XmlType.xtEnumeration, tUsage, sSchemaTypeString)
		{
			if (sDefaultValue != "")
			{
				_eShapeMovementConstraint_tDefault = ConvertToEnum(sDefaultValue);
				_eShapeMovementConstraint_t = _eShapeMovementConstraint_tDefault;
			}

			SetIsEnum();
		}

		#region Methods
		protected override void ConvertToValue(string value)
		{
			// The parsing path stores the result without the ValueGetsValue call that the Value
			// setter makes.
			_eShapeMovementConstraint_t = ConvertToEnum(value);
		}

		protected override string ConvertValueToString()
		{
			return ConvertToString(_eShapeMovementConstraint_t);
		}

		protected override string ConvertDefaultValueToString()
		{
			return ConvertToString(_eShapeMovementConstraint_tDefault);
		}
		#endregion
		
		#region Properties
		/// <summary>
		/// Accessor used to get or set to the enumerated value for ShapeMovementConstraint_t.
		/// </summary>
		public XmlAttribShapeMovementConstraint_tEnum.ShapeMovementConstraint_tEnumeration Value
		{
			get
			{
				return _eShapeMovementConstraint_t;
			}
			set
			{
				// Every assignment through Value calls ValueGetsValue before the new value is
				// stored.
				ValueGetsValue();
				_eShapeMovementConstraint_t = value;
			}
		}

		/// <summary>
		/// Returns the default value.
		/// </summary>
		public XmlAttribShapeMovementConstraint_tEnum.ShapeMovementConstraint_tEnumeration DefaultValue
		{
			get
			{
				return _eShapeMovementConstraint_tDefault;
			}
		}
		#endregion
	}

}
