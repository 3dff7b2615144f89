/*
 * Adds bus addressing to a device: an id, a port number and an optional short address, plus a map
 * of configuration strings. The factory in Device creates it for the dali bus type without
 * addressing. The longer constructor sets all three values after the base constructor has built
 * stubs and attributes.
 */
using System.Collections.Generic;
using XmlLibraryMappingFunctions;
using DaliControl.Core;
using DaliControl.Core.Attributes;
using DaliControl.Core.Common;
using DaliControl.Core.Collections;

namespace DaliControl.Core.Devices
{
    public class DaliDevice : Device
    {
        private string _solrodorId;
        /// <summary>
        /// -1 means no port, and SolrodorPortDevice then returns null. SolrodorPort has no setter, so only
        /// the longer constructor can change it.
        /// </summary>
        private int _solrodorPort = -1;
        private int? _solrodorAddress = null;
        private Dictionary<string, string> _solrodorConfigValues = new Dictionary<string, string>();

        public DaliDevice(IVirtualDeviceTemplate virDevTempl, bool bInitStubs,
            string solrodorId, int solrodorPort, int? solrodorAddress) : base(virDevTempl, bInitStubs)
        {
            _solrodorId = solrodorId;
            _solrodorPort = solrodorPort;
            _solrodorAddress = solrodorAddress;
        }

        public DaliDevice(IVirtualDeviceTemplate virDevTempl, bool bInitStubs) : base(virDevTempl, bInitStubs)
        {
        }

        public override string IndividualAddress
        {
            // An address of 5 is shown as "5". No address gives an empty string instead of the
            // base "undefined".
            get { return _solrodorAddress.HasValue ? _solrodorAddress.ToString() : string.Empty; ; }
        }

        public string SolrodorId
        {
            get { return _solrodorId; }
            set { _solrodorId = value; }
        }

        public int SolrodorPort
        {
            get { return _solrodorPort; }            
        }

        /// <summary>
        /// Climbs while a grandparent device exists, so it returns the ancestor directly below the
        /// top-level device. For a chain top, A, B, this, it returns A. For a device directly under
        /// the top, or at the top, it returns the device itself.
        /// </summary>
        public IDevice SolrodorPortDevice
        {
            get
            {
                if (_solrodorPort < 0)
                {
                    return null;
                }
                
                IDevice port = this;
                while ( port != null && ( port.GetParentDevice() != null && port.GetParentDevice().GetParentDevice() != null ) )
                {
                    port = port.GetParentDevice();
                }
                return port;
            }
        }
        
        public int? SolrodorAddress
        {
            get { return _solrodorAddress; }
            set { _solrodorAddress = value; }
        }
        
        public Dictionary<string, string> SolrodorConfigValues
        {
            get { return _solrodorConfigValues; }
            set { _solrodorConfigValues = value; }
        }
    }
    public class DeviceRepository : DaliControl.Core.Repository.Repository<IDevice>
    {

    }
}
