/*
 * Read-only tree node for a virtual-device group element kept in Data. It takes its label, symbol
 * and sort key from that element, refuses renaming and accepts any name in IsValidName.
 */
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.StructureTrees.Nodes
{
    public class VirtualDeviceGroupStructureTreeNode : BaseStructureTreeNode
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public VirtualDeviceGroupStructureTreeNode(IVirtualDeviceGroupTreeElement virtualDeviceTemplate)
            : base(virtualDeviceTemplate)
        {
        }

        public override bool IsValidName(string s)
        {
            return true;
        }

        /// <summary>
        /// VirtualDeviceGroup and Template cast the same Data object to two different interfaces,
        /// so each works only if Data implements that interface.
        /// </summary>
        public IVirtualDeviceGroupTreeElement VirtualDeviceGroup
        {
            get { return  (IVirtualDeviceGroupTreeElement)Data; }
        }

        public IVirtualDeviceGroup Template
        {
            get { return (IVirtualDeviceGroup)Data; }
        }

        public override string DisplayText
        {
            get { return VirtualDeviceGroup.Name; }
        }

        public override bool CanEditName
        {
            get { return false; }
        }

        public override string SymbolID
        {
            get { return VirtualDeviceGroup.SymbolId; }
        }

        public override string SortText
        {
            get { return VirtualDeviceGroup.SortText; }
        }

        public override object IdentifyingData
        {
            get { return Data; }
        }
    }
}
