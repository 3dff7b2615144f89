/*
 * Models a ballast element whose attributes come from BallastTypeAttributeList and whose children
 * are five section lists, one per device-type section. Both constructors register those lists in
 * _alElementList in the same fixed order. The constructor that takes ListElementInfos also creates
 * a value attribute from the info's default and usage; the parameterless one does not set _value
 * here. The AddNew methods delegate to the matching list. SolrodorConfigType turns the set of
 * non-empty sections into a type key string and falls back to the generic key when every section
 * is empty.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using XmlLib;

namespace XMLSolrodorConfig
{
    public class BallastType : CustomElementBase
    {
        protected DeviceTypeGenericTypeList _listDeviceTypeGenericType;
        protected DeviceType0TypeList _listDeviceType0Type;
        protected DeviceType7TypeList _listDeviceType7Type;
        protected TestDeviceType1000TypeList _listTestDeviceType1000Type;
        protected TestDeviceType1001TypeList _listTestDeviceType1001Type;

        /// <summary>
        /// Element name "Ballast" with an empty prefix and namespace.
        /// </summary>
        public BallastType()
            : base("", "Ballast", "", ClassNameEnumeration.BallastType)
        {
            _attributeList = new BallastTypeAttributeList(this);
            // Every section list gets minOccurs 1 and maxOccurs 1 for its base, with usage
            // RECOMMENDED.
            _listDeviceTypeGenericType = new DeviceTypeGenericTypeList("", "DeviceTypeGeneric", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listDeviceType0Type = new DeviceType0TypeList("", "DeviceType0", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listDeviceType7Type = new DeviceType7TypeList("", "DeviceType7", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listTestDeviceType1000Type = new TestDeviceType1000TypeList("", "TestDeviceType1000", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listTestDeviceType1001Type = new TestDeviceType1001TypeList("", "TestDeviceType1001", "", "", XmlElementUsage.xuOptional, this, 1, 1);

            // Capacity 5, one slot per section list; the Add order below fixes the order of child
            // lists.
            _alElementList = new List<ListBase>(5);
            _alElementList.Add(_listDeviceTypeGenericType);
            _alElementList.Add(_listDeviceType0Type);
            _alElementList.Add(_listDeviceType7Type);
            _alElementList.Add(_listTestDeviceType1000Type);
            _alElementList.Add(_listTestDeviceType1001Type);
        }

        /// <summary>
        /// Builds the same five section lists as the parameterless constructor, and also sets
        /// _value from elementInfos.DefaultValue and elementInfos.XmlElementUsage.
        /// </summary>
        public BallastType(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.BallastType)
        {
            _attributeList = new BallastTypeAttributeList(this);
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
            _listDeviceTypeGenericType = new DeviceTypeGenericTypeList("", "DeviceTypeGeneric", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listDeviceType0Type = new DeviceType0TypeList("", "DeviceType0", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listDeviceType7Type = new DeviceType7TypeList("", "DeviceType7", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listTestDeviceType1000Type = new TestDeviceType1000TypeList("", "TestDeviceType1000", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listTestDeviceType1001Type = new TestDeviceType1001TypeList("", "TestDeviceType1001", "", "", XmlElementUsage.xuOptional, this, 1, 1);

            _alElementList = new List<ListBase>(5);
            _alElementList.Add(_listDeviceTypeGenericType);
            _alElementList.Add(_listDeviceType0Type);
            _alElementList.Add(_listDeviceType7Type);
            _alElementList.Add(_listTestDeviceType1000Type);
            _alElementList.Add(_listTestDeviceType1001Type);
        }

        /// <summary>
        /// Each AddNew method passes the call straight to its section list and returns that list's
        /// result unchanged.
        /// </summary>
        public DeviceTypeGenericType AddNewDeviceTypeGeneric()
        {
            return _listDeviceTypeGenericType.AddNewDeviceTypeGeneric();
        }
        public DeviceType0Type AddNewDeviceType0()
        {
            return _listDeviceType0Type.AddNewDeviceType0();
        }
        public DeviceType7Type AddNewDeviceType7()
        {
            return _listDeviceType7Type.AddNewDeviceType7();
        }
        public TestDeviceType1000Type AddNewTestDeviceType1000()
        {
            return _listTestDeviceType1000Type.AddNewTestDeviceType1000();
        }
        public TestDeviceType1001Type AddNewTestDeviceType1001()
        {
            return _listTestDeviceType1001Type.AddNewTestDeviceType1001();
        }

        public DeviceTypeGenericTypeList DeviceTypeGeneric { get { return _listDeviceTypeGenericType; } }
        public DeviceType0TypeList DeviceType0 { get { return _listDeviceType0Type; } }
        public DeviceType7TypeList DeviceType7 { get { return _listDeviceType7Type; } }
        public TestDeviceType1000TypeList TestDeviceType1000 { get { return _listTestDeviceType1000Type; } }
        public TestDeviceType1001TypeList TestDeviceType1001 { get { return _listTestDeviceType1001Type; } }

        /// <summary>
        /// The as cast yields null when _value is not an XmlAttribString.
        /// </summary>
        public XmlAttribString Value
        {
            get
            {
                return _value as XmlAttribString;
            }
        }

        /// <summary>
        /// Casts the base's attribute list back to the ballast type to give typed access to Id,
        /// Name, the levels and the rest; the setter swaps the whole list object.
        /// </summary>
        public BallastTypeAttributeList Attributes
        {
            get
            {
                return _attributeList as BallastTypeAttributeList;
            }
            set
            {
                _attributeList = value;
            }
        }

        /// <summary>
        /// Appends the enum member name for each section that is non-null and has entries, in the
        /// fixed order generic, 0, 7, 1000, 1001, with no separator. For example, one DeviceType0
        /// entry and one DeviceType7 entry give "BallastDeviceType0BallastDeviceType7".
        /// </summary>
        public string SolrodorConfigType
        {
            get
            {
                // Starts empty so that the final IsNullOrEmpty check can tell whether any section
                // matched.
                string sRetVal = "";

                // GenericDevice
                if (DeviceTypeGeneric != null && DeviceTypeGeneric.Count > 0)
                {
                    sRetVal += SolrodorBallastType.BallastGenericDeviceType.ToString();
                }

                // DaliDevicetype 0
                if (DeviceType0 != null && DeviceType0.Count > 0)
                {
                    sRetVal += SolrodorBallastType.BallastDeviceType0.ToString();
                }

                // DaliDevicetype 7
                if (DeviceType7 != null && DeviceType7.Count > 0)
                {
                    sRetVal += SolrodorBallastType.BallastDeviceType7.ToString();
                }

                // TestDevicetype 1000
                if (TestDeviceType1000 != null && TestDeviceType1000.Count > 0)
                {
                    sRetVal += SolrodorBallastType.BallastDeviceType1000.ToString();
                }

                // TestDevicetype 1001
                if (TestDeviceType1001 != null && TestDeviceType1001.Count > 0)
                {
                    sRetVal += SolrodorBallastType.BallastDeviceType1001.ToString();
                }

                // In this case the configuration can not be read from the converter. Enable Generic that configuration can be written
                if (String.IsNullOrEmpty(sRetVal))
                {
                    // Reached only when all five sections are null or empty, so the returned key
                    // is never empty.
                    sRetVal = SolrodorBallastType.BallastGenericDeviceType.ToString();
                }
                return sRetVal;
            }
        }

        /// <summary>
        /// Shortcut to the Value of the mandatory Id attribute.
        /// </summary>
        public string ID
        { get { return Attributes.Id.Value; } }
    }
}
