/*
 * Models a coupler device element whose attributes come from CouplerDeviceTypeAttributeList and
 * whose one child list holds CouplerType entries. SolrodorConfigType builds a key from
 * "CouplerDevice" followed by each coupler's own key, ordered by DeviceIndex and then
 * ChannelIndex. Because of that ordering, the key does not depend on the order in which couplers
 * appear in the element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using XmlLib;

namespace XMLSolrodorConfig
{
    public class CouplerDeviceType : CustomElementBase
    {
        protected CouplerTypeList _listCouplerType;

        public CouplerDeviceType()
            : base("", "CouplerDevice", "", ClassNameEnumeration.CouplerDeviceType)
        {
            _attributeList = new CouplerDeviceTypeAttributeList(this);
            // The coupler list gets minOccurs 1 and maxOccurs 1 for its base; its own element info
            // allows 0 to 127 entries.
            _listCouplerType = new CouplerTypeList("", "Coupler", "", "", XmlElementUsage.xuOptional, this, 1, 1);

            _alElementList = new List<ListBase>(1);
            _alElementList.Add(_listCouplerType);
        }

        public CouplerDeviceType(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.CouplerDeviceType)
        {
            _attributeList = new CouplerDeviceTypeAttributeList(this);
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
            _listCouplerType = new CouplerTypeList("", "Coupler", "", "", XmlElementUsage.xuOptional, this, 1, 1);

            _alElementList = new List<ListBase>(1);
            _alElementList.Add(_listCouplerType);
        }

        public CouplerType AddNewCoupler()
        {
            return _listCouplerType.AddNewCoupler();
        }

        public CouplerTypeList Coupler { get { return _listCouplerType; } }

        public XmlAttribString Value
        {
            get
            {
                return _value as XmlAttribString;
            }
        }

        public CouplerDeviceTypeAttributeList Attributes
        {
            get
            {
                return _attributeList as CouplerDeviceTypeAttributeList;
            }
            set
            {
                _attributeList = value;
            }
        }

        public string SolrodorConfigType
        {
            get
            {
                string sRetVal = "CouplerDevice";

                // The couplers are copied into a separate List so that sorting leaves the
                // element's own child list untouched.
                List<CouplerType> lstCtrl = new List<CouplerType>();

                for (int i = 0; i < Coupler.Count; i++)
                {
                    lstCtrl.Add(Coupler[i]);
                }

                // Orders by DeviceIndex and breaks ties by ChannelIndex. For example, (device 1,
                // channel 0), (device 0, channel 2) and (device 0, channel 1) sort as (0,1),
                // (0,2), (1,0).
                lstCtrl.Sort((c1, c2) => {
                    int iRetVal = c1.Attributes.DeviceIndex.Value.CompareTo(c2.Attributes.DeviceIndex.Value);
                    if (iRetVal != 0)
                    {
                        return iRetVal;
                    }
                    return c1.Attributes.ChannelIndex.Value.CompareTo(c2.Attributes.ChannelIndex.Value);
                });


                // Appends "-" and each sorted coupler's SolrodorConfigType. Two couplers keyed A
                // and B give "CouplerDevice-A-B", and with no couplers the result is just
                // "CouplerDevice".
                for (int i = 0; i < Coupler.Count; i++)
                {
                    sRetVal = sRetVal + "-" + lstCtrl[i].SolrodorConfigType;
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
