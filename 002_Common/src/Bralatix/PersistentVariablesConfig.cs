/*
 * Describes one stored variable with a title, a 16-bit address and a value, as data items that the
 * element framework can display and save. A static descriptor list, built once by InitClass, is
 * shared by all instances, and Init builds each instance's three items from it.
 */
using Common;
using System;
using System.Text;

namespace Bralatix
{
    public class PersistentVariablesConfig : ElementDataItems
    {
        static DataItemDiscriptorList dataItemList;

        static PersistentVariablesConfig()
        {
        }
        public ValidString titel;
        public ValidUInt16 address;
        public ValidInt32 wert;

        /// <summary>
        /// Builds the shared descriptor list only once; the toString entry has no data item of its
        /// own and appears only in the full list.
        /// </summary>
        public static void InitClass()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();
                dataItemList.list.Add(new DataItemDiscriptor("titel", 150));
                dataItemList.list.Add(new DataItemDiscriptor("toString", 150));
                dataItemList.list.Add(new DataItemDiscriptor("address", 100));
                dataItemList.list.Add(new DataItemDiscriptor("wert", 75));
            }
        }

        /// <summary>
        /// Builds the list first if needed, because each item is created from its named descriptor.
        /// </summary>
        public void Init()
        {
            if (dataItemList == null)
            {
                InitClass();
            }
            xmlName = "PersistentVariablesConfig";
            name = "Persistent Variable";

            titel = new ValidString(dataItemList.GetDataItemByName("titel"),this);
            dataItems.Add(titel);
            address = new ValidUInt16(dataItemList.GetDataItemByName("address"), this);
            dataItems.Add(address);
            wert = new ValidInt32(dataItemList.GetDataItemByName("wert"), this);
            dataItems.Add(wert);
        }

        public PersistentVariablesConfig()
        {
            Init();
        }

        /// <summary>
        /// The value arrives as Int16 and is stored in the 32-bit item.
        /// </summary>
        public PersistentVariablesConfig(String titel, UInt16 address, Int16 wert)
        {
            Init();
            this.titel.ValidText = titel;
            this.address.ValidWert = address;
            this.wert.ValidWert = wert;
        }

        /// <summary>
        /// Adds descriptors only for depths 1 to deepMax: the three item descriptors when
        /// onlyDefault is set, otherwise the whole list; the base class is always asked as well.
        /// </summary>
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            if (deep <= deepMax)
            {
                if (deep > 0)
                {
                    if (onlyDefault == true)
                    {
                        list.AddItem(dataItemList.GetDataItemByName("titel"));
                        list.AddItem(dataItemList.GetDataItemByName("address"));
                        list.AddItem(dataItemList.GetDataItemByName("wert"));
                    }
                    else
                    {
                        list.AddList(dataItemList);
                    }
                }
            }

            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        /// <summary>
        /// Produces "titel [address]: wert", for example "Level [16]: 200".
        /// </summary>
        public override String ToString()
        {
            StringBuilder text = new StringBuilder();
            text.Append(titel.Text);
            text.Append(" [");
            text.Append(address.Wert.ToString());
            text.Append("]: ");
            text.Append(wert.Wert.ToString());

            return text.ToString();
        }
    }
}
