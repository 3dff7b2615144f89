/*
 * A physical bus device in the bus topology tree, shown with its individual address.
 */
using DaliControl.Core.Common;
using DaliControl.Core.Devices;
using DaliControl.Core.Names;

namespace DaliControl.Core.StructureTrees.Nodes
{
    public class DeviceStructureTreeNode : BaseStructureTreeNode
    {
        public DeviceStructureTreeNode(IDevice device)
            : base(device)
        {
        }

        public IDevice Device
        {
            get { return (IDevice)Data; }
        }

        /// <summary>
        /// The individual (bus) address of the device as text.
        /// </summary>
        public string IA
        {
            get { return Device.IndividualAddress; }
        }

        public override bool IsValidName(string s)
        {
            return Device.CheckName(s) && (s == Device.Name || NamingService.IsNameAvailable(s, Device));
        }

        public override string DisplayText
        {
            get { return Device.Name; }
        }

        public override string SortText
        {
            get { return Device.SortText; }
        }

        public override bool CanEditName
        {
            get { return Device.CanRename; }
        }

        public override string SymbolID
        {
            get { return ((ICommon)Device).SymbolId; }
        }
    }
}
