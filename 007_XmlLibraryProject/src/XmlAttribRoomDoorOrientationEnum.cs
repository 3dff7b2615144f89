/*
 * Holds an attribute whose value is one of four door orientations. The value is kept as an enum
 * and converted to and from text through a parallel string array indexed by the enum's integer
 * value. The constructor parses any non-empty default, and the protected overrides give the base
 * the conversions for the current and the default value.
 */
using XmlLib;

namespace XmlLibraryProject
{
	/// <summary>
	/// Generated from schema enumeration RoomDoorOrientation_t containing LeftIn, LeftOut, RightIn, RightOut.
	/// </summary>
	public class XmlAttribRoomDoorOrientationEnum: XmlAttribBase
	{
		#region Enumerations
		/// <summary>
		/// Enumerated members.
		/// </summary>
		public enum RoomDoorOrientationEnumeration
		{
			LeftIn,
			LeftOut,
			RightIn,
			RightOut
		};
		#endregion

		/// <summary>
		/// When the default string is empty, neither field is assigned, so both stay at LeftIn, the
		/// enum's zero value.
		/// </summary>
		private RoomDoorOrientationEnumeration _eRoomDoorOrientation;
		private readonly RoomDoorOrientationEnumeration _eRoomDoorOrientationDefault;

		#region Methods
		/// <summary>
		/// Returns an array containing the list of possible values. Read-only.
		/// </summary>
		public override string[] GetEnumeration()
		{
			// Returns the instance's own array, not a copy, so writing into it would change every
			// later conversion.
			return RoomDoorOrientationString;
		}

		private string ConvertToString(RoomDoorOrientationEnumeration e)
		{
			// Indexes by the enum's integer value, so the members and RoomDoorOrientationString
			// must stay in the same order. For example, RightIn is 2 and maps to the third string.
			return RoomDoorOrientationString[(int)e];
		}

		private RoomDoorOrientationEnumeration ConvertToEnum(string s)
		{
			// The comparison is ordinal and case-sensitive. "RightOut" matches at index 3, while
			// "rightout" or any unknown text matches nothing and falls through to LeftIn.
			for (int i=0; i<RoomDoorOrientationString.GetLength(0); i++)
			{
				if (s == RoomDoorOrientationString[i])
					return (RoomDoorOrientationEnumeration) i;
			}
			return RoomDoorOrientationEnumeration.LeftIn; // in case insert singular value
		}
		#endregion

		/// <summary>
		/// This is an instance field initializer, so it is filled before the base constructor runs
		/// and is ready when the constructor parses the default.
		/// </summary>
		private readonly string[] RoomDoorOrientationString = 
			new string[] { "LeftIn", "LeftOut", "RightIn", "RightOut" };

		/// <summary>
		/// Initializes a new instance of the XmlAttribRoomDoorOrientationEnum class
		/// containing LeftIn, LeftOut, RightIn, RightOut.
		/// </summary>
		public XmlAttribRoomDoorOrientationEnum(ElementBase parent, string sName, 
			string sDefaultValue, XmlElementUsage tUsage, string sSchemaTypeString):
			base(parent, sName, sDefaultValue, XmlType.xtEnumeration, tUsage, sSchemaTypeString)
		{
			if (sDefaultValue != "")
			{
				_eRoomDoorOrientationDefault = ConvertToEnum(sDefaultValue);
				_eRoomDoorOrientation = _eRoomDoorOrientationDefault;
			}

			SetIsEnum();
		}

		#region Methods
		protected override void ConvertToValue(string value)
		{
			// Unlike the Value setter, this parsing path does not call ValueGetsValue.
			_eRoomDoorOrientation = ConvertToEnum(value);
		}

		protected override string ConvertValueToString()
		{
			return ConvertToString(_eRoomDoorOrientation);
		}

		protected override string ConvertDefaultValueToString()
		{
			return ConvertToString(_eRoomDoorOrientationDefault);
		}
		#endregion
		
		#region Properties
		/// <summary>
		/// Accessor used to get or set to the enumerated value for RoomDoorOrientation_t.
		/// </summary>
		public XmlAttribRoomDoorOrientationEnum.RoomDoorOrientationEnumeration Value
		{
			get
			{
				return _eRoomDoorOrientation;
			}
			set
			{
				ValueGetsValue();
				_eRoomDoorOrientation = value;
			}
		}

		/// <summary>
		/// Returns the default value.
		/// </summary>
		public XmlAttribRoomDoorOrientationEnum.RoomDoorOrientationEnumeration DefaultValue
		{
			get
			{
				return _eRoomDoorOrientationDefault;
			}
		}
		#endregion
	}

}
