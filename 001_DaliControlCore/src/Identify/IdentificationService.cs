/*
 * Coordinates every identification method through its shared singleton instance. It stops all
 * running methods, reports whether any is running, rebuilds their device lists, passes on the
 * selected device and the controller, and notifies listeners when the controller changes. The
 * static flag behind DoNotInitDeviceLists blocks both list rebuilding and selection forwarding.
 */
using System;
using DaliControl.Core.Devices;

using RenteLor;
using DaliControl.Core.Repository;

namespace DaliControl.Core.Identify
{
    public class IdentificationService
    {
        #region properties

        private static bool _doNotInitDeviceLists = false;

        private static bool DoNotInitDeviceLists
        {
            get
            {
                return _doNotInitDeviceLists;
            }
            set
            {
                _doNotInitDeviceLists = value;
            }
        }

        #endregion properties

        #region static methods


        /// <summary>
        /// Each method is stopped only if it is running, so calling StopAll when nothing runs has
        /// no effect.
        /// </summary>
        public static void StopAll()
        {
            if (BinarySearchIdentifyBallast.Instance.IsStarted)
                BinarySearchIdentifyBallast.Instance.Stop();
            if (BinarySearchIdentifySensor.Instance.IsStarted)
                BinarySearchIdentifySensor.Instance.Stop();

            if (ButtonReceiveEventIdentification.Instance.IsStarted)
                ButtonReceiveEventIdentification.Instance.Stop();
            if (SensorReceiveEventIdentification.Instance.IsStarted)
                SensorReceiveEventIdentification.Instance.Stop();



            // BlinkingChain needs two Stop calls when automatic: the first only switches it to
            // manual mode, and the second ends the session.
            if (BlinkingChainIdentification.Instance.IsStarted)
            {
                if (BlinkingChainIdentification.Instance.IsAutomatic)
                    BlinkingChainIdentification.Instance.Stop();
                BlinkingChainIdentification.Instance.Stop();

            }

            if (OnOffIdentifyBallast.Instance.IsStarted)
                OnOffIdentifyBallast.Instance.Stop();
            if (OnOffIdentifySensor.Instance.IsStarted)
                OnOffIdentifySensor.Instance.Stop();



        }

        public static bool IsStarted
        {
            get
            {
                // True as soon as any single method is running.
                return BinarySearchIdentifyBallast.Instance.IsStarted
                    || BinarySearchIdentifySensor.Instance.IsStarted
                    || BlinkingChainIdentification.Instance.IsStarted
                    || ButtonReceiveEventIdentification.Instance.IsStarted 
                    || SensorReceiveEventIdentification.Instance.IsStarted 
                    || OnOffIdentifyBallast.Instance.IsStarted
                    || OnOffIdentifySensor.Instance.IsStarted;
            }
        }

        public static void InitAllDeviceLists()
        {
            // While the flag is set, lists are left as they are; the blinking-chain rebuild also
            // skips itself while that method is running.
            if (_doNotInitDeviceLists)
                return;


            BinarySearchIdentifyBallast.InitDeviceList();
            BinarySearchIdentifySensor.InitDeviceList();
            OnOffIdentifyBallast.InitDeviceList();
            OnOffIdentifySensor.InitDeviceList();
            BlinkingChainIdentification.InitDeviceList();
            ButtonReceiveEventIdentification.InitDeviceList();
            SensorReceiveEventIdentification.InitDeviceList();
        }

        public static void SetSelectedDevice(IDevice device)
        {
            if (_doNotInitDeviceLists)
                return;

            // Only the on/off methods take a selected device from outside.
            OnOffIdentifyBallast.Instance.SelectedDevice = device;
            OnOffIdentifySensor.Instance.SelectedDevice = device;
        }



        public static void SetControllerDevice(ISyrovioControllerDevice dev)
        {
            // A started method keeps the controller it is using; the new one is only assigned
            // while the method is idle.
            if (!BinarySearchIdentifyBallast.Instance.IsStarted)
                BinarySearchIdentifyBallast.Instance.SyrovioControllerDevice = dev;

            if (!BinarySearchIdentifySensor.Instance.IsStarted)
                BinarySearchIdentifySensor.Instance.SyrovioControllerDevice = dev;

            if (!ButtonReceiveEventIdentification.Instance.IsStarted)
                ButtonReceiveEventIdentification.Instance.SyrovioControllerDevice = dev;

            if (!SensorReceiveEventIdentification.Instance.IsStarted)
                SensorReceiveEventIdentification.Instance.SyrovioControllerDevice = dev;

            if (!BlinkingChainIdentification.Instance.IsStarted)
                BlinkingChainIdentification.Instance.SyrovioControllerDevice = dev;

            if (!OnOffIdentifyBallast.Instance.IsStarted)
                OnOffIdentifyBallast.Instance.SyrovioControllerDevice = dev;

            if (!OnOffIdentifySensor.Instance.IsStarted)
                OnOffIdentifySensor.Instance.SyrovioControllerDevice = dev;

            

            // Listeners are told even if no method took the new controller; the sender is null
            // because the service is static.
            if (ControllerChanged != null)
                ControllerChanged(null, EventArgs.Empty);
        }

        #endregion static methods

        #region events
        public static event EventHandler ControllerChanged;
        #endregion events
    }
}
