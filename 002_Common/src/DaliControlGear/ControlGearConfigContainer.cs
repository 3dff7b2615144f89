/*
 * Holds every ControlGearConfig102 ballast of a project. It finds or creates a ballast by port and
 * short address, and can attach a ControlGearConfig208 part to one. It builds the reset sequences
 * for chosen ports and adds the device-type-7 reset only when some ballast has that part. It reads
 * the ballast list back from the project XML.
 */
using Common;

namespace DaliControlGear
{
    public class ControlGearConfigContainer : Element
    {
        public ControlGearConfigContainer() : base() 
        {
            xmlName = "ControlGearConfigContainer";
            name = "Ballast Confiuration";
            // Marks this element as only a container, so all of its children are taken to be
            // ControlGearConfig102 ballasts. GetGear and ExistDeviceTypeConfig cast them directly.
            isOnlyContainer = true;
        }
        /// <summary>
        /// Returns a string with the number of control gears
        /// </summary>
        /// <returns>String to identify sequences</returns>
        /// 
        public override string ToString()
        {
            // A container that has never had a child has no list yet and shows "No ballast
            // existing".
            if (container != null)
                return "Number of ballasts: " + container.Count.ToString();
            return "No ballast existing";
        }
        /// <summary>
        /// Searches the control gear with a specific port and short address and creates it if none exists
        /// </summary>
        /// <param name="port">the specific port</param>
        /// <param name="shortAddress">the specific short address</param>
        /// <returns>the control gear, or null if the short address is out of range</returns>
        /// 
        public ControlGearConfig102 GetGear(byte port, byte shortAddress)
        {
            // Valid short addresses are 0 to 63. Anything higher, including the 0xff placeholder,
            // returns null and creates nothing.
            if (shortAddress >= 64)
                return null;

            if (container != null)
                foreach (Element elem in container)
                {
                    // The cast assumes every child is a ballast. Entries whose port or address is
                    // not valid never match.
                    ControlGearConfig102 gearConfig = (ControlGearConfig102)elem;
                    if (gearConfig.port.Valid)
                        if (gearConfig.shortAddress.Valid)
                            if ((gearConfig.port.Wert == port) && (gearConfig.shortAddress.Wert == shortAddress))
                                return gearConfig;
                }
            // When nothing matches, a new ballast is created with a valid port and address and
            // added. Repeated calls with the same values therefore return the same object instead
            // of making duplicates.
            ControlGearConfig102 gear = new ControlGearConfig102();
            gear.port.ValidWert = port;
            gear.shortAddress.ValidWert = shortAddress;
            Add(gear);
            return gear;
        }
        public ControlGearConfig208 GetGearPart208(byte port, byte shortAddress)
        {
            ControlGearConfig102 gear = GetGear(port, shortAddress);
            if (gear == null)
                return null;
            // GetGear may have just created the ballast. A ControlGearConfig208 child is added
            // only if none is found, so each ballast has at most one.
            ControlGearConfig208 gear208 = (ControlGearConfig208)gear.GetElementByXmlName("ControlGearConfig208");
            if (gear208 == null)
            {
                gear208 = new ControlGearConfig208();
                gear.Add(gear208);
            }
            return gear208;
        }
        /// <summary>
        /// Searches all control gears for a configuration of a specific device type
        /// </summary>
        /// <param name="deviceType">The specific device type</param>
        /// <returns>TRUE if one control gear contains a configuration of the device type</returns>
        /// 
        public bool ExistDeviceTypeConfig(byte deviceType)
        {
            // The search stops at the first ballast that has a configuration for the device type.
            if (container != null)
                foreach (ControlGearConfig102 gear in container)
                    if (gear.ExistDeviceTypeConfig(deviceType))
                        return true;
            return false;
        }
        /// <summary>
        /// Add all existing reset sequences of all COntrolGearConfigs
        /// </summary>
        /// <param name="daliSequenceContainerPorts">Container where the sequences should be added</param>
        /// <param name="portMask">Port mask with available ports</param>
        /// <returns>TRUE always </returns>
        /// 
        public bool AddSendResetSequence(DaliCommunication.DaliSequenceContainerPorts daliSequenceContainerPorts, uint portMask)
        {
            ControlGearConfig102.AddSendResetSequence(daliSequenceContainerPorts, portMask);
            // The general reset is always added. The device-type-7 reset is added only when at
            // least one ballast has that configuration.
            if (ExistDeviceTypeConfig(7))
                ControlGearConfig208.AddSendResetSequence(daliSequenceContainerPorts, portMask);
            return true;
        }
        public override bool ReadXml(XmlReader reader)
        {
            bool done = false;
            // An empty container element has no children, so the loop is skipped.
            done = reader.Xml.IsEmptyElement;

            while (!done)
            {
                // Reading past the end of the input also ends the loop.
                done = !reader.Xml.Read();
                if (!done)
                {
                    switch (reader.Xml.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element:
                            switch (reader.Xml.Name)
                            {
                                // Each ControlGearConfig102 element becomes a new ballast that
                                // reads its own content. Other element names are passed over.
                                case "ControlGearConfig102":
                                    ControlGearConfig102 gear = new ControlGearConfig102();
                                    gear.ReadXml(reader);
                                    Add(gear);
                                    break;
                            }
                            break;
                        case System.Xml.XmlNodeType.EndElement:
                            // The loop ends at this container's own closing tag, so sibling
                            // elements after it are left for the caller.
                            if (reader.Xml.Name == xmlName)
                                done = true;
                            break;
                    }
                }
            }
            // Always returns true, even when the input ends before the closing tag.
            return true;
        }
    }
}
