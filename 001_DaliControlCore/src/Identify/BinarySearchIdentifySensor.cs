/*
 * Singleton that runs the halving search over sensors by switching their LEDs: InitDeviceList
 * collects the candidates, and CreateThread builds the worker. For each list entry the LED of its
 * first child device is turned off for the off range, then on for the on range. A refresh follows
 * each lit LED, and the on/off-finished event is raised at the end. An LED error marks that child
 * as failed and disabled, then ends the search with a help message and the abort event.
 */
using System.Diagnostics;
using System.Linq;
using System.Threading;
using DaliControl.Core.CommandInfrastructure;
using RenteLor;
using DaliControl.Core.Devices;
using DaliControl.Core.Repository;

namespace DaliControl.Core.Identify
{
    public class BinarySearchIdentifySensor : BinarySearchIdentfication
    {
        private static BinarySearchIdentifySensor _instance;
        private BinarySearchIdentifySensor()
        { }
        public static BinarySearchIdentifySensor Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new BinarySearchIdentifySensor();
                return _instance;
            }
        }

        public static void InitDeviceList()
        {
            // Skipped during a search, so the search's indices keep matching the list.
            if (Instance.IsStarted)
                return;
            Instance._baseDeviceList =
                RepositoryService.GetDeviceRepository().Cast<IDevice>().Select(device => new { device = device, dd = device as DaliDevice })
                .Where(a => a.dd != null && !a.dd.Disabled && a.dd.DeviceFound && a.dd.VirtualDeviceTemplate.IdentMethodSensorsBinarySearch)
                .Select(a => a.device);
            Instance.SetFilteredDeviceList();
        }

        protected override Thread CreateThread()
        {
            return new Thread(new ThreadStart(() =>
            {
                Thread.CurrentThread.Name = "BinarySearchIdentifySensorThread";
                try
                {
                    for (int i = _firstOff; i <= _lastOff; i++)
                    {
                        // The LED is addressed through the first child of the list entry, and the
                        // error state is recorded on that child as well.
                        DaliDevice device = IdentifyUtils.GetFirstChild(CurrentDeviceList.ElementAt(i));
                        ISyrovioSensorStatus sensorStatus = new SyrovioSensorStatus(device.SolrodorId, false, SolrodorSensorError.NoError);
                        // The status starts as Ok, and its Error is read back after SetSensorLed
                        // to detect a failure.
                        _ISyrovioControllerDevice.Identify.SetSensorLed(sensorStatus);
                        if (sensorStatus.Error != SolrodorSensorError.NoError)
                        {
                            device.GetDeviceState().Error_General = true;
                            device.GetDeviceState().Disabled = true;
                            // Leaves both loops; the handler below shows the message and raises
                            // the abort event.
                            throw new AlnoRa(string.Format("SensorId={0},SolrodorSensorError={1}", device.SolrodorId, sensorStatus.Error.ToString()),
                                FormatErrorMsg(sensorStatus.Error), "SolrodorSensorErrorHelpId");
                        }
                        device.GetDeviceState().Error_General = false;
                    }

                    for (int i = _firstOn; i <= _lastOn; i++)
                    {
                        DaliDevice device = IdentifyUtils.GetFirstChild(CurrentDeviceList.ElementAt(i));
                        ISyrovioSensorStatus sensorStatus = new SyrovioSensorStatus(device.SolrodorId, true, SolrodorSensorError.NoError);
                        _ISyrovioControllerDevice.Identify.SetSensorLed(sensorStatus);
                        if (sensorStatus.Error != SolrodorSensorError.NoError)
                        {
                            device.GetDeviceState().Error_General = true;
                            device.GetDeviceState().Disabled = true;
                            throw new AlnoRa(string.Format("SensorId={0},SolrodorSensorError={1}", device.SolrodorId, sensorStatus.Error.ToString()),
                                FormatErrorMsg(sensorStatus.Error), "SolrodorSensorErrorHelpId");
                        }
                        device.GetDeviceState().Error_General = false;
                        // Refresh is raised only for LEDs switched on.
                        RaiseRefreshEvent();
                    }
                    RaiseOnOffFinishedEvent();
                }
                catch (ThreadAbortException)
                { }
                catch (AlnoRa solrodorEx)
                {
                    // Unlike the ballast worker, this one logs the error before showing the help
                    // message.
                    Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\Identify\\BinarySearch.cs", 426, "", solrodorEx, solrodorEx.Message);
                    CommandManager.Instance.Environment.HelpMessage(solrodorEx.UserMessage, null, solrodorEx.HelpId);
                    RaiseAbortEvent();
                }
                catch (System.Exception ex)
                {
                    Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\Identify\\BinarySearch.cs", 434, "", ex, ex.Message);
                    RaiseAbortEvent();
                }
            }));
        }
    }
}
