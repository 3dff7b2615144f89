/*
 * Holds the project-wide attributes of the root element: version, creation text, description, the
 * three password strings, the multiple-groups flag, the DALI controller id, the manufacturer name
 * and the project type, plus the two schema-instance attributes. Each attribute is created once in
 * the constructor, bound to the owning element and added to ListOfAttributes. The typed properties
 * expose the same objects, so callers read and write values through them.
 */
using System;
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject
{
    public class ProjectRootAttributeList : AttributeList
    {
        #region Declarations

        /// <summary>
        /// These two carry the xmlns:xsi declaration and xsi:noNamespaceSchemaLocation, built with
        /// the XML namespaces namespace and the XML Schema instance namespace respectively.
        /// </summary>
        private XmlAttribNamespaceString _attrxsi;
        private XmlAttribNamespaceString _attrnoNamespaceSchemaLocation;
        /// <summary>
        /// Version is the only integer attribute and ProjectType the only enumerated one; the rest
        /// are strings apart from the boolean flag.
        /// </summary>
        private XmlAttribInteger _attrVersion;
        private XmlAttribString _attrCreated;
        private XmlAttribString _attrDescription;
        private XmlAttribString _attrPwdAdmin;
        private XmlAttribString _attrPwdDeveloper;
        private XmlAttribString _attrPwdService;
        private XmlAttribBoolean _attrAllowMultipleGroupsPerEvg;
        private XmlAttribString _attrIdDaliController;
        private XmlAttribString _attrManufacturerName;
        private XmlAttribProjectTypeEnum _attrProjectType;

        #endregion Declarations

        public ProjectRootAttributeList(ElementBase parent)
            : base(parent)
        {
            #region Init Attributes
            // Every attribute is bound to parent, the owning ProjectRoot, not to this list.
            _attrxsi = new XmlAttribNamespaceString(parent,"xmlns", "http://www.w3.org/2000/xmlns/", "xsi", "", XmlElementUsage.xuOptional, "xs:string");
            _attrnoNamespaceSchemaLocation = new XmlAttribNamespaceString(parent,"xsi", "http://www.w3.org/2001/XMLSchema-instance", "noNamespaceSchemaLocation", "", XmlElementUsage.xuOptional, "xs:string");
            // Optional attributes get empty defaults, while the three Defaulted ones carry their
            // own: Version 0, AllowMultipleGroupsPerEvg false and ProjectType IxteTia.
            _attrVersion = new XmlAttribInteger(parent,"Version", "0", XmlElementUsage.xuOptionalWithDefaultValue, "xs:int");
            _attrCreated = new XmlAttribString(parent,"Created", "", XmlElementUsage.xuOptional, "xs:string");
            _attrDescription = new XmlAttribString(parent,"Description", "", XmlElementUsage.xuOptional, "xs:string");
            _attrPwdAdmin = new XmlAttribString(parent,"PwdAdmin", "", XmlElementUsage.xuOptional, "xs:string");
            _attrPwdDeveloper = new XmlAttribString(parent,"PwdDeveloper", "", XmlElementUsage.xuOptional, "xs:string");
            _attrPwdService = new XmlAttribString(parent,"PwdService", "", XmlElementUsage.xuOptional, "xs:string");
            _attrAllowMultipleGroupsPerEvg = new XmlAttribBoolean(parent,"AllowMultipleGroupsPerEvg", "false", XmlElementUsage.xuOptionalWithDefaultValue, "xs:boolean");
            _attrIdDaliController = new XmlAttribString(parent,"IdDaliController", "", XmlElementUsage.xuOptional, "xs:string");
            _attrManufacturerName = new XmlAttribString(parent,"ManufacturerName", "", XmlElementUsage.xuOptional, "xs:string");
            // XmlAttribProjectTypeEnum's constructor turns the default string IxteTia into the
            // enum value; a default that matches no entry of its string table would also end up as
            // IxteTia.
            _attrProjectType = new XmlAttribProjectTypeEnum(parent,"ProjectType", "IxteTia", XmlElementUsage.xuOptionalWithDefaultValue, "");

            #endregion Init Attributes


            // The list order differs from the declaration order: the two schema-instance
            // attributes are added last, after the ten project attributes.
            ListOfAttributes = new List<XmlAttribBase>(12);

            ListOfAttributes.Add(_attrVersion);
            ListOfAttributes.Add(_attrCreated);
            ListOfAttributes.Add(_attrDescription);
            ListOfAttributes.Add(_attrPwdAdmin);
            ListOfAttributes.Add(_attrPwdDeveloper);
            ListOfAttributes.Add(_attrPwdService);
            ListOfAttributes.Add(_attrAllowMultipleGroupsPerEvg);
            ListOfAttributes.Add(_attrIdDaliController);
            ListOfAttributes.Add(_attrManufacturerName);
            ListOfAttributes.Add(_attrProjectType);
            ListOfAttributes.Add(_attrxsi);
            ListOfAttributes.Add(_attrnoNamespaceSchemaLocation);
        }

        #region Attributes
        /// <summary>
        /// Setters replace only the field, so an attribute swapped in here is not the one held in
        /// ListOfAttributes.
        /// </summary>
        public XmlAttribNamespaceString xsi
        {
            get { return _attrxsi; }
            set { _attrxsi = value; }
        }
        public XmlAttribNamespaceString noNamespaceSchemaLocation
        {
            get { return _attrnoNamespaceSchemaLocation; }
            set { _attrnoNamespaceSchemaLocation = value; }
        }
        public XmlAttribInteger Version
        {
            get { return _attrVersion; }
            set { _attrVersion = value; }
        }
        public XmlAttribString Created
        {
            get { return _attrCreated; }
            set { _attrCreated = value; }
        }
        public XmlAttribString Description
        {
            get { return _attrDescription; }
            set { _attrDescription = value; }
        }
        public XmlAttribString PwdAdmin
        {
            get { return _attrPwdAdmin; }
            set { _attrPwdAdmin = value; }
        }
        public XmlAttribString PwdDeveloper
        {
            get { return _attrPwdDeveloper; }
            set { _attrPwdDeveloper = value; }
        }
        public XmlAttribString PwdService
        {
            get { return _attrPwdService; }
            set { _attrPwdService = value; }
        }
        public XmlAttribBoolean AllowMultipleGroupsPerEvg
        {
            get { return _attrAllowMultipleGroupsPerEvg; }
            set { _attrAllowMultipleGroupsPerEvg = value; }
        }
        public XmlAttribString IdDaliController
        {
            get { return _attrIdDaliController; }
            set { _attrIdDaliController = value; }
        }
        public XmlAttribString ManufacturerName
        {
            get { return _attrManufacturerName; }
            set { _attrManufacturerName = value; }
        }
        /// <summary>
        /// ProjectType exposes the enum wrapper; its Value property gives IxteTia or Knx rather
        /// than a string.
        /// </summary>
        public XmlAttribProjectTypeEnum ProjectType
        {
            get { return _attrProjectType; }
            set { _attrProjectType = value; }
        }
        #endregion Attributes
    }
}
