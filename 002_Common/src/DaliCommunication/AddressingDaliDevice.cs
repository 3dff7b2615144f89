/*
 * Holds one bus device's short address, the three bytes of its random address and its flags as
 * data items that the ElementDataItems base can list and display. Descriptors for these items live
 * in one static list that InitClass builds once and every instance shares; Init binds each
 * instance's items to those descriptors and adds them to dataItems. A short address of 255 means
 * unassigned and is shown as ??.
 */
using System.Text;
using Common;

namespace DaliCommunication
{
    public class AddressingDaliDevice : ElementDataItems
    {
        /// <summary>
        /// Shared by all instances and built on first use; once it exists, InitClass does nothing.
        /// </summary>
        public static DataItemDiscriptorList dataItemList;

        public ValidByte shortAddress;
        public ValidByte randomHigh;
        public ValidByte randomMid;
        public ValidByte randomLow;
        public ValidBool multi;
        public ValidBool found;
        public ValidByte state;

        public static void InitClass()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();
                dataItemList.list.Add(new DataItemDiscriptor("shortAddress", 75));
                dataItemList.list.Add(new DataItemDiscriptor("randomHigh"));
                dataItemList.list.Add(new DataItemDiscriptor("randomMid"));
                dataItemList.list.Add(new DataItemDiscriptor("randomLow"));
                dataItemList.list.Add(new DataItemDiscriptor("multi", 75));
                dataItemList.list.Add(new DataItemDiscriptor("found"));
            }
        }

        public void Init()
        {
            xmlName = "Device";
            name = "Device";

            if (dataItemList == null)
            {
                InitClass();
            }

            this.shortAddress = new ValidByte(dataItemList.GetDataItemByName("shortAddress"), this);
            // 255 marks the address as unassigned; GetDataItemStringObject and ToString show it as
            // ??.
            this.shortAddress.Wert = 255;
            dataItems.Add(this.shortAddress);

            this.randomHigh = new ValidByte(dataItemList.GetDataItemByName("randomHigh"), this);
            dataItems.Add(this.randomHigh);

            this.randomMid = new ValidByte(dataItemList.GetDataItemByName("randomMid"), this);
            dataItems.Add(this.randomMid);

            this.randomLow = new ValidByte(dataItemList.GetDataItemByName("randomLow"), this);
            dataItems.Add(this.randomLow);

            this.multi = new ValidBool(dataItemList.GetDataItemByName("multi"), this);
            dataItems.Add(this.multi);

            this.found = new ValidBool(dataItemList.GetDataItemByName("found"), this);
            dataItems.Add(this.found);

        }

        public AddressingDaliDevice() { Init(); }
        public AddressingDaliDevice(byte shortAddress)
        {
            Init();
            // Values of 64 and above are stored as 255 (unassigned): 12 is kept, while 70 becomes
            // 255.
            if (shortAddress >= 64)
                this.shortAddress.Wert = 255;
            else
                this.shortAddress.Wert = shortAddress;
        }

        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            // This class's descriptors are added only when 0 < deep <= deepMax, while the base is
            // called at every depth; with onlyDefault, five are added in the order short address,
            // multi, then the random bytes.
            if (deep <= deepMax && deep > 0)
            {
                if (onlyDefault)
                {
                    list.AddItem(dataItemList.GetDataItemByName("shortAddress"));
                    list.AddItem(dataItemList.GetDataItemByName("multi"));
                    list.AddItem(dataItemList.GetDataItemByName("randomHigh"));
                    list.AddItem(dataItemList.GetDataItemByName("randomMid"));
                    list.AddItem(dataItemList.GetDataItemByName("randomLow"));

                }
                else
                {
                    list.AddList(dataItemList);
                }
            }
            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            switch (discriptor.Name)
            {
                case "shortAddress":
                    {
                        // Only shortAddress and toString are handled here; any other descriptor
                        // name falls through to the base.
                        if (this.shortAddress.Wert == 255)
                        {
                            return new StringObject("??", true);
                        }
                        return new StringObject(this.shortAddress.ToString());
                    }
                case "toString":
                    {
                        return new StringObject(this.ToString(), true);
                    }
            }
            return base.GetDataItemStringObject(discriptor);
        }

        /// <summary>
        /// Gives Address 12 for short address 12 and Address ?? for 255.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("Address ");
            if (shortAddress.Wert == 255)
            {
                builder.Append("??");
            }
            else
            {
                builder.Append(shortAddress.ToString());
            }
            return builder.ToString();
        }
    }
}
