/*
 * Shows a virtual device beneath a function-template node. Like the group node, it builds its
 * identity from the device together with the parent's FunctionStub, so it must sit under a
 * FunctionStubStructureTreeNode when IdentifyingData is read. Whether the name may be edited,
 * which symbol is shown and which help id applies all come from the device's template. Sorting
 * uses the device name itself, and IsValidName accepts any text.
 */
using DaliControl.Core.Functions;
using DaliControl.Core.VirtualDevices;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.StructureTrees.Nodes
{
    /// <summary>
    /// Ein Knoten für ein virtuelles Gerät in einem Funktionsknoten.
    /// </summary>
    public class FunctionTreeVirtualDeviceStructureTreeNode : BaseStructureTreeNode
    {
        ///// <summary>
        ///// Konstruktor.
        ///// </summary>
        ///// <param name="device">Das virtuelle Gerät in den Daten.</param>
        public FunctionTreeVirtualDeviceStructureTreeNode(IVirtualDevice device)
            : base(device)
        {
        }
        public override bool IsValidName(string s)
        {
            return true;
        }

        /// <summary>
        /// Das virtuelle Gerät in den Daten.
        /// </summary>
        public IVirtualDevice Device
        {
            get
            {
                // This is a direct cast: Data must be an IVirtualDevice, otherwise an
                // InvalidCastException is thrown.
                return (IVirtualDevice)Data;
            }
        }
        /// <summary>
        /// Gibt den anzuzeigenden Text zurück.
        /// </summary>
        public override string DisplayText
        {
            get
            {
                return Device.Name;
            }
        }

        public override string SortText
        {
            get { return Device.Name; }
        }

        /// <summary>
        /// Gibt zurück, ob der Name bearbeitet werden kann.
        /// </summary>
        public override bool CanEditName
        {
            get { return Device.VirtualDeviceTemplate.NameIsChangeable; }
        }

        public override string SymbolID
        {
            // The template is cast to IVirtualDeviceGenericTreeElement to reach its SymbolId, so
            // the template object has to implement that interface.
            get { return ((IVirtualDeviceGenericTreeElement)Device.VirtualDeviceTemplate).SymbolId; }
        }

        public override string HelpContext
        {
            get { return Device.VirtualDeviceTemplate.VirtualDevieHelpId; }
        }

        public override object IdentifyingData
        {
            get
            {
                // A fresh helper is created each time; equality comes from its Equals override,
                // which compares device and template by reference.
                return new IdentifyingDataHelper(Device, ((FunctionStubStructureTreeNode)Parent).FunctionStub);
            }
        }

        private class IdentifyingDataHelper
        {
            private IVirtualDevice _virtualDevice;
            private IFunctionStub _functionStub;

            public IdentifyingDataHelper(IVirtualDevice virtualDevice, IFunctionStub functionStub)
            {
                _virtualDevice = virtualDevice;
                _functionStub = functionStub;
            }

            public override bool Equals(object obj)
            {
                if(!(obj is IdentifyingDataHelper))
                {
                    return false;
                }
                var o = (IdentifyingDataHelper)obj;
                return _virtualDevice == o._virtualDevice && _functionStub == o._functionStub;
            }

            public override int GetHashCode()
            {
                // Example: the same device under two templates gives helpers that differ in
                // _functionStub, so Equals returns false even if their hash codes happen to match.
                return _virtualDevice.GetHashCode() ^ _functionStub.GetHashCode();
            }
        }
    }
}
