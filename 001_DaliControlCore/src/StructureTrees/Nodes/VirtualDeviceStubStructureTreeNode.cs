/*
 * Read-only tree node for a virtual device stub kept in Data. Its label, symbol and sort key come
 * from the stub, renaming is refused and IsValidName accepts any string.
 */
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Core.StructureTrees.Nodes
{
    public class VirtualDeviceStubStructureTreeNode : BaseStructureTreeNode
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public VirtualDeviceStubStructureTreeNode(IVirtualDeviceStub virtualDevice)
            : base(virtualDevice)
        {
        }

        public override bool IsValidName(string s)
        {
            return true;
        }

        public IVirtualDeviceStub VirtualDeviceStub
        {
            // Throws InvalidCastException if Data holds a non-null object that is not a stub.
            get { return  (IVirtualDeviceStub)Data; }
        }

        public override string DisplayText
        {
            get { return VirtualDeviceStub.Name; }
        }

        public override bool CanEditName
        {
            get { return false; }
        }

        public override string SymbolID
        {
            get { return VirtualDeviceStub.SymbolId; }
        }

        public override string SortText
        {
            get { return VirtualDeviceStub.SortText; }
        }

        public override object IdentifyingData
        {
            get { return Data; }
        }
    }
}
