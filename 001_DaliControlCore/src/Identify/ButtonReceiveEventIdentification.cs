/*
 * Provides the single identification session for button presses. It accepts push-button, up, down
 * and area events, and its device list holds every enabled, found DaliDevice whose template allows
 * identification by push button. InitDeviceList rebuilds that list and must run while no session
 * is started.
 */
using System.Linq;
using DaliControl.Core.Devices;
using DaliControl.Core.Repository;

namespace DaliControl.Core.Identify
{
    public class ButtonReceiveEventIdentification : ReceiveEventIdentification
    {

        private static ButtonReceiveEventIdentification _instance;

        /// <summary>
        /// The constructor is private, so Instance is the only way to get an object; the allowed
        /// events are fixed here.
        /// </summary>
        private ButtonReceiveEventIdentification() :
            base()
        {
            _listOfAllowedEvents.Add((int)RenteLor.SensorEvent.ShortPress);
            _listOfAllowedEvents.Add((int)RenteLor.SensorEvent.LongPress);
            _listOfAllowedEvents.Add((int)RenteLor.SensorEvent.DoublePress);
            _listOfAllowedEvents.Add((int)RenteLor.SensorEvent.Area);
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static ButtonReceiveEventIdentification Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new ButtonReceiveEventIdentification();
                return _instance;
            }
        }

        public static void InitDeviceList()
        {
            // While a session is started, the list is left as it is and the call does nothing.
            if (Instance.IsStarted)   // init is currently not possible
                return;

            // The query is deferred, so the repository is read again each time the list is
            // enumerated, and later changes to devices show up then.
            Instance._baseDeviceList = RepositoryService.GetDeviceRepository().
                                                    Cast<IDevice>().
                                                    Select(device => new { device, dd = device as DaliDevice }).
                                                    Where(a => a.dd != null && !a.dd.Disabled &&
                                                               a.dd.DeviceFound &&
                                                               a.dd.VirtualDeviceTemplate.IdentMethodReceivePushButton).
                                                    Select(a => a.device);
            Instance.SetFilteredDeviceList();
        }
    }
}
