/*
 * Tree node that wraps a virtual device stored in Data. It takes its label, symbol, sort key, help
 * id and rename rules from the device and its template.
 */
using DaliControl.Core.Buildings;
using DaliControl.Core.Common;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Names;
using DaliControl.Core.VirtualDevices;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.StructureTrees.Nodes
{
    public class VirtualDeviceStructureTreeNode : BaseStructureTreeNode
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public VirtualDeviceStructureTreeNode(IVirtualDevice virtualDevice)
            : base(virtualDevice)
        {
        }

        /// <summary>
        /// A name is valid when the device's own CheckName accepts it and it is either the current
        /// name or free according to the naming service. For example, re-entering the current name
        /// passes even though this device already holds it.
        /// </summary>
        public override bool IsValidName(string s)
        {
            
            return  (VirtualDevice.CheckName(s)) && ((s == VirtualDevice.Name) || Core.Names.NamingService.IsNameAvailable(s, this.VirtualDevice));

        }

        public IVirtualDevice VirtualDevice
        {
            // The cast throws InvalidCastException if Data holds a non-null object of another
            // type.
            get { return (IVirtualDevice)Data; }
        }

        public override string DisplayText
        {
            get { return VirtualDevice.Name; }
        }

        public override bool CanEditName
        {
            get { return VirtualDevice.VirtualDeviceTemplate.NameIsChangeable; }
        }

        public override string SymbolID
        {
            get { return ((ICommon)VirtualDevice).SymbolId; }
        }

        public override string SortText
        {
            get { return VirtualDevice.SortText; }
        }

        public override string HelpContext
        {
            get
            {
                
                return VirtualDevice.VirtualDeviceTemplate.VirtualDevieHelpId;
            }
        }

        public override object IdentifyingData
        {
            get { return Data; }
        }
    }
}
