/*
 * Singleton that runs the halving search over ballasts: InitDeviceList collects the candidates,
 * and CreateThread builds the worker that sets their levels. The worker first drives every device
 * in the off range to level 0, then every device in the on range to its maximum level. It raises a
 * refresh after each lit device and the on/off-finished event at the end. A ballast error marks
 * that device as failed and disabled, then ends the search with a help message and the abort
 * event.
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
    public class BinarySearchIdentifyBallast : BinarySearchIdentfication
    {
        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static BinarySearchIdentifyBallast _instance;
        private BinarySearchIdentifyBallast()
        { }
        public static BinarySearchIdentifyBallast Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new BinarySearchIdentifyBallast();
                return _instance;
            }
        }
        
        public static void InitDeviceList()
        {
            // The list is left alone while a search runs, so the indices the search holds stay
            // valid.
            if (Instance.IsStarted)
                return;
            // Keeps only DaliDevice entries that are not disabled, were found, and whose template
            // enables the actuator binary search.
            Instance._baseDeviceList =
                RepositoryService.GetDeviceRepository().Cast<IDevice>().Select(device => new { device = device, dd = device as DaliDevice })
                .Where(a => a.dd != null && !a.dd.Disabled && a.dd.DeviceFound && a.dd.VirtualDeviceTemplate.IdentMethodActuatorBinarySearch)
                .Select(a => a.device);
            Instance.SetFilteredDeviceList();
        }


        protected override Thread CreateThread()
        {
            return new Thread(new ThreadStart(() =>
            {
                Thread.CurrentThread.Name = "BinarySearchIdentifyBallastThread";
                try
                {
                    // The off range is handled first, so devices leaving the lit set go dark
                    // before new ones are lit.
                    for (int i = _firstOff; i <= _lastOff; i++)
                    {
                        DaliDevice device = CurrentDeviceList.ElementAt(i) as DaliDevice;
                        // The status starts as Ok, and its Error is read back after SetLevel to
                        // detect a failure.
                        ISyrovioBallastStatus ballastStatus = new SyrovioBallastStatus(device.SolrodorId, 0, SolrodorBallastError.NoError);
                        _ISyrovioControllerDevice.Identify.SetLevel(ballastStatus);
                        Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\Identify\\BinarySearch.cs", 261, "BinarySearchIdentifyBallast", "SetLevel", ballastStatus);
                        if (ballastStatus.Error != SolrodorBallastError.NoError)
                        {
                            device.GetDeviceState().Error_General = true;
                            device.GetDeviceState().Disabled = true;
                            // Caught below, where the user message is shown and the abort event
                            // raised; the remaining devices in both ranges are not switched.
                            throw new AlnoRa(string.Format("BallastId={0},SolrodorBallastError={1}", device.SolrodorId, ballastStatus.Error.ToString()),
                                FormatErrorMsg(ballastStatus.Error), "SolrodorBallastErrorHelpId");
                        }
                        device.GetDeviceState().Error_General = false;
                    }

                    for (int i = _firstOn; i <= _lastOn; i++)
                    {
                        DaliDevice device = CurrentDeviceList.ElementAt(i) as DaliDevice;
                        // Lit devices are set to the maximum level that
                        // IdentificationBase.GetMaxLevel gives for them.
                        int maxLevel = IdentificationBase.GetMaxLevel(device);
                        ISyrovioBallastStatus ballastStatus = new SyrovioBallastStatus(device.SolrodorId, maxLevel, SolrodorBallastError.NoError);
                        _ISyrovioControllerDevice.Identify.SetLevel(ballastStatus);
                        Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\Identify\\BinarySearch.cs", 285, "BinarySearchIdentifyBallast", "SetLevel", ballastStatus);
                        if (ballastStatus.Error != SolrodorBallastError.NoError)
                        {
                            device.GetDeviceState().Error_General = true;
                            device.GetDeviceState().Disabled = true;
                            throw new AlnoRa(string.Format("BallastId={0},SolrodorBallastError={1}", device.SolrodorId, ballastStatus.Error.ToString()),
                                FormatErrorMsg(ballastStatus.Error), "SolrodorBallastErrorHelpId");
                        }
                        device.GetDeviceState().Error_General = false;
                        // Raised after each lit device, never for devices switched off.
                        RaiseRefreshEvent();
                    }
                    RaiseOnOffFinishedEvent();
                }
                catch (ThreadAbortException)
                { }
                catch (AlnoRa solrodorEx)
                {
                    CommandManager.Instance.Environment.HelpMessage(solrodorEx.UserMessage, null, solrodorEx.HelpId);
                    Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\Identify\\BinarySearch.cs", 313, "", solrodorEx, solrodorEx.Message);
                    RaiseAbortEvent();
                }
                catch (System.Exception ex)
                {
                    Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\Identify\\BinarySearch.cs", 319, "", ex, ex.Message);
                    RaiseAbortEvent();
                }
            }));
        }
    }
}
