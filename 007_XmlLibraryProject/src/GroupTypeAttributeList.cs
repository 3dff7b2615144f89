/*
 * Holds the eight attributes of a GroupType element and registers them in the base attribute list.
 * Six are required: Id, Name, GroupType, GroupTemplateId, BuildingIdRef and DisplayId. ParentGroup
 * and CurrentRoleIdRef are optional. All start from an empty default, and each typed property
 * returns the attribute object itself, so callers read and set values through it.
 */
using System;
using System.Collections.Generic;
using XmlLib;
namespace XmlLibraryProject
{
	public class GroupTypeAttributeList : XmlLib.AttributeList
	{
		#region Attribute
		private XmlLib.XmlAttribId _attrId;
		private XmlLib.XmlAttribString _attrName;
		private XmlAttribGroupTypeEnum _attrGroupType;
		private XmlLib.XmlAttribString _attrGroupTemplateId;
		private XmlLib.XmlAttribRefId _attrBuildingIdRef;
		private XmlLib.XmlAttribRefId _attrParentGroup;
		private XmlLib.XmlAttribInteger _attrDisplayId;
		private XmlLib.XmlAttribString _attrCurrentRoleIdRef;
		#endregion

		public GroupTypeAttributeList(XmlLib.ElementBase parent)
			: base(parent)
		{
			_attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
			_attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuRequired, "xs:string");
			// An empty default leaves the enum attribute at its first member, Group. Its schema
			// type string is empty, unlike those of the other attributes.
			_attrGroupType = new XmlAttribGroupTypeEnum(parent, "GroupType", "", XmlElementUsage.xuRequired, "");
			_attrGroupTemplateId = new XmlAttribString(parent, "GroupTemplateId", "", XmlElementUsage.xuRequired, "xs:string");
			// BuildingIdRef and ParentGroup are IDREF attributes that refer to Id values of other
			// elements, and only ParentGroup may be left out.
			_attrBuildingIdRef = new XmlAttribRefId(parent, "BuildingIdRef", "", XmlElementUsage.xuRequired, "IDREF");
			_attrParentGroup = new XmlAttribRefId(parent, "ParentGroup", "", XmlElementUsage.xuOptional, "IDREF");
			// DisplayId is typed xs:int through XmlAttribInteger, not a string.
			_attrDisplayId = new XmlAttribInteger(parent, "DisplayId", "", XmlElementUsage.xuRequired, "xs:int");
			// CurrentRoleIdRef is an XmlAttribString with schema type xs:string, not an
			// XmlAttribRefId.
			_attrCurrentRoleIdRef = new XmlAttribString(parent, "CurrentRoleIdRef", "", XmlElementUsage.xuOptional, "xs:string");
			// The capacity of 8 matches the attributes added below, in the same order as the
			// properties.
			base.ListOfAttributes = new List<XmlAttribBase>(8);
			base.ListOfAttributes.Add(_attrId);
			base.ListOfAttributes.Add(_attrName);
			base.ListOfAttributes.Add(_attrGroupType);
			base.ListOfAttributes.Add(_attrGroupTemplateId);
			base.ListOfAttributes.Add(_attrBuildingIdRef);
			base.ListOfAttributes.Add(_attrParentGroup);
			base.ListOfAttributes.Add(_attrDisplayId);
			base.ListOfAttributes.Add(_attrCurrentRoleIdRef);
		}
		#region Properties
		public XmlLib.XmlAttribId Id
		{
		  get { return _attrId; } 
		  set { _attrId = value; }
		}
		public XmlLib.XmlAttribString Name
		{
		  get { return _attrName; } 
		  set { _attrName = value; }
		}
		public XmlAttribGroupTypeEnum GroupType
		{
		  get { return _attrGroupType; } 
		  set { _attrGroupType = value; }
		}
		public XmlLib.XmlAttribString GroupTemplateId
		{
		  get { return _attrGroupTemplateId; } 
		  set { _attrGroupTemplateId = value; }
		}
		public XmlLib.XmlAttribRefId BuildingIdRef
		{
		  get { return _attrBuildingIdRef; } 
		  set { _attrBuildingIdRef = value; }
		}
		public XmlLib.XmlAttribRefId ParentGroup
		{
		  get { return _attrParentGroup; } 
		  set { _attrParentGroup = value; }
		}
		public XmlLib.XmlAttribInteger DisplayId
		{
		  get { return _attrDisplayId; } 
		  set { _attrDisplayId = value; }
		}
		public XmlLib.XmlAttribString CurrentRoleIdRef
		{
		  get { return _attrCurrentRoleIdRef; } 
		  set { _attrCurrentRoleIdRef = value; }
		}
		#endregion
	}
}
