/*
 * Provides the single identification session for sensor triggers. It accepts sensor-changed and
 * area events, and its device list holds every enabled, found DaliDevice whose template allows
 * identification by sensor. InitDeviceList rebuilds that list and must run while no session is
 * started.
 */
using System.Linq;
using DaliControl.Core.Devices;
using DaliControl.Core.Repository;
using RenteLor;



namespace DaliControl.Core.Identify
{
    public class SensorReceiveEventIdentification : ReceiveEventIdentification
    {

        private static SensorReceiveEventIdentification _instance;

        /// <summary>
        /// The constructor is private, so Instance is the only way to get an object; the allowed
        /// events are fixed here.
        /// </summary>
        private SensorReceiveEventIdentification() :
            base()
        {
            _listOfAllowedEvents.Add((int)RenteLor.SensorEvent.Movement);
            _listOfAllowedEvents.Add((int)RenteLor.SensorEvent.Area);
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static SensorReceiveEventIdentification Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new SensorReceiveEventIdentification();
                return _instance;
            }
        }

        public static void InitDeviceList()
        {
            // While a session is started, the list is left as it is and the call does nothing.
            if (Instance.IsStarted)   // init is currently not possible
                return;
            // The query is deferred, so the repository is read again whenever the list is
            // enumerated.
            Instance._baseDeviceList = RepositoryService.GetDeviceRepository().
                                                    Cast<IDevice>().
                                                    Select(device => new { device, dd = device as DaliDevice }).
                                                    Where(a => a.dd != null && !a.dd.Disabled &&
                                                               a.dd.DeviceFound &&
                                                               a.dd.VirtualDeviceTemplate.IdentMethodReceiveSensor).
                                                    Select(a => a.device);
            Instance.SetFilteredDeviceList();
        }
    }
}
