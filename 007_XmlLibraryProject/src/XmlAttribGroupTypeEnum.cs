/*
 * Stores the GroupType attribute as a typed enum and converts it to and from its text form.
 * GroupTypeString and GroupTypeEnumeration are paired by position, so an enum value cast to int
 * indexes its text. For example, SubGroup is 1, and GroupTypeString[1] is "SubGroup". The base is
 * built with XmlType.xtEnumeration, and GetEnumeration hands out the text array.
 */
using System;
using XmlLib;

namespace XmlLibraryProject
{
	public class XmlAttribGroupTypeEnum : XmlAttribBase
	{
		/// <summary>
		/// The entries must stay in the same order as GroupTypeEnumeration, because both
		/// conversions rely on the index.
		/// </summary>
		private readonly string[] GroupTypeString = 
				{   
				  "Group", 
				  "SubGroup"
				};
  
	  public enum GroupTypeEnumeration
	  { 
	    Group, 
	    SubGroup
	  }; 
	
	private GroupTypeEnumeration _eGroupType;
	private readonly GroupTypeEnumeration _eGroupTypeDefault;

		#region Constructors

		public XmlAttribGroupTypeEnum(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage tUsage, string sSchemaTypeString)
			: base(parent, sName, sDefaultValue, XmlType.xtEnumeration, tUsage, sSchemaTypeString)
		{
			// With an empty default, neither field is assigned, so both keep the enum default,
			// Group.
			if(sDefaultValue != "")
			{
				_eGroupTypeDefault = ConvertToEnum(sDefaultValue);
				_eGroupType = _eGroupTypeDefault;
			}
			SetIsEnum();
		}
		#endregion
		
		public override string[] GetEnumeration()
		{
			return GroupTypeString;
		}

		/// <summary>
		/// Converts the Enum to its string representation.
		/// </summary>
		/// <param name="e">The Enum to convert.</param>
		/// <returns>The string representation of the Enum.</returns>
		private string ConvertToString(GroupTypeEnumeration e)
		{
			return GroupTypeString[(int)e];
		}
		
		/// <summary>
		/// Converts the string to its Enum representation. 
		/// If the string does not match any of the Enum values of GroupType, then the default value for GroupType is returned.
		/// </summary>
		/// <param name="s">The string to convert to its GroupType Enum representation.</param>
		/// <returns>The appropriate GroupType Enum.</returns>
		private GroupTypeEnumeration ConvertToEnum(string s)
		{
			// Matching is exact and case sensitive. "subgroup" or any other unknown text falls
			// through to Group, not to _eGroupTypeDefault.
			for(int i=0; i < GroupTypeString.GetLength(0); ++i)
			{
				if(s == GroupTypeString[i])
				{
					return (GroupTypeEnumeration)i;
				}
			}
			return GroupTypeEnumeration.Group;
		}

		protected override void ConvertToValue(string value)
		{
			_eGroupType = ConvertToEnum(value);
		}

		protected override string ConvertValueToString()
		{
			return ConvertToString(_eGroupType);
		}

		protected override string ConvertDefaultValueToString()
		{
			return ConvertToString(_eGroupTypeDefault);
		}
		
		#region Properties
		public GroupTypeEnumeration Value
		{
			get { return _eGroupType; }
			set 
			{ 
				// Calls the base hook ValueGetsValue before storing the new enum value.
				ValueGetsValue();
				_eGroupType = value; 
			}
		}

		public GroupTypeEnumeration DefaultValue
		{
			get { return _eGroupTypeDefault; }
		}
		#endregion
	}
}
