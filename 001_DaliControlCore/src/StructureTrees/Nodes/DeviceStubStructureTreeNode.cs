/*
 * A stub of a physical device in the bus topology tree (a port of the controller, a channel of a
 * coupler), holding the devices connected there. Read-only.
 */
using DaliControl.Core.Devices;

namespace DaliControl.Core.StructureTrees.Nodes
{
    public class DeviceStubStructureTreeNode : BaseStructureTreeNode
    {
        public DeviceStubStructureTreeNode(IDeviceStub deviceStub)
            : base(deviceStub)
        {
        }

        public IDeviceStub DeviceStub
        {
            get { return (IDeviceStub)Data; }
        }

        public override bool IsValidName(string s)
        {
            return true;
        }

        public override string DisplayText
        {
            get { return DeviceStub.VirtualDeviceStubTemplate.Name; }
        }

        public override string SortText
        {
            get { return DeviceStub.VirtualDeviceStubTemplate.SortText; }
        }

        public override bool CanEditName
        {
            get { return false; }
        }

        public override string SymbolID
        {
            get { return DeviceStub.VirtualDeviceStubTemplate.SymbolId; }
        }
    }
}
