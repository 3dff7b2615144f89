/*
 * Identification over a list of devices, which can be narrowed to the devices not identified yet
 * and to one controller port. The narrowed list is taken as a snapshot, so indices into it stay
 * valid while a search runs.
 */
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.Devices;

namespace DaliControl.Core.Identify
{
    public abstract class MultiDeviceIdentification : IdentificationBase, IMultiDeviceIdentification
    {
        private bool _onlyUnIdentifed;
        private int _searchOnPort = -1;
        private List<IDevice> _filteredDeviceList;

        public bool OnlyUnIdentifed
        {
            get { return _onlyUnIdentifed; }
            set
            {
                _onlyUnIdentifed = value;
                SetFilteredDeviceList();
                RaiseDeviceListChangedEvent();
            }
        }

        public int SearchOnPort
        {
            get { return _searchOnPort; }
            set
            {
                _searchOnPort = value;
                SetFilteredDeviceList();
                RaiseDeviceListChangedEvent();
            }
        }

        /// <summary>
        /// The SearchOnPort value that means every port.
        /// </summary>
        public int SearchOnAllPorts
        {
            get { return -1; }
        }

        public override IEnumerable<IDevice> CurrentDeviceList
        {
            get { return _filteredDeviceList; }
        }

        protected override void SetFilteredDeviceList()
        {
            _filteredDeviceList = _baseDeviceList == null ? null : _baseDeviceList.Where(d => IsOnSearchedPort(d) && !(_onlyUnIdentifed && d.Identified)).ToList();
        }

        /// <summary>
        /// The counts cover the devices on the searched port.
        /// </summary>
        protected override int CountDevices(bool identified)
        {
            return _baseDeviceList == null ? 0 : _baseDeviceList.Count(d => IsOnSearchedPort(d) && d.Identified == identified);
        }

        private bool IsOnSearchedPort(IDevice device)
        {
            DaliDevice daliDevice = device as DaliDevice;
            return _searchOnPort == SearchOnAllPorts || (daliDevice != null && daliDevice.SolrodorPort == _searchOnPort);
        }
    }
}
