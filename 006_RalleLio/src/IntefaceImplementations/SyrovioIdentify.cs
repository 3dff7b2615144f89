/*
 * Serves live commissioning requests against the simulated device. It looks up a ballast or
 * coupler by the caller's id, reads or applies the lamp level or sensor LED, and reports the
 * outcome in the status object's Error field instead of throwing. Level and LED are read or
 * written only when the port is Ok and the element reports no error of its own. Sensor events are
 * routed through static Coupler members, so starting and stopping them affects all couplers at
 * once.
 */
using System;
using System.Threading;
using RenteLor;
using RalleLio.Devices;
using RalleLio.Properties;

namespace RalleLio.IntefaceImplementations
{
    /// <summary>
    /// Anschluss, um die Events für Lichtsensoren und Taster zu versorgen.
    /// </summary>
    class SyrovioIdentify : ISyrovioIdentify
    {
        /// <summary>
        /// Verwendetes Gerät.
        /// </summary>
        private BaseControllerDevice _device;

        /// <summary>
        /// Konstruktor.
        /// Soll die Schnittstelle sich das Gerät merken, um die Events
        /// abgreifen zu können.
        /// </summary>
        /// <param name="device">das Messgerät</param>
        public SyrovioIdentify(BaseControllerDevice device)
        {
            _device = device;
        }

        /// <summary>
        /// ReadCurrentLevel.
        /// Liest aktuelle Ausgangsleistung (ACB,CCB,TAB) ein.
        /// Ruft vom übergebenen Ballast Id den Wert für Current-Level ab.
        /// </summary>
        /// <param name="device">Ballastsummary</param>
        public void ReadCurrentLevel(ISyrovioBallastStatus device)
        {
            // Ballast auf dem Koppler suchen.
            Ballast ball = _device.FindBallast(device.Id);
            // Daten beschaffen
            if (ball != null)
            {   // Existierender Ballast wurde gefunden.
                // Checks run in order: a missing ballast gives Missing, a port that is not Ok
                // gives DeviceCommunication, and otherwise the ballast's own error is copied.
                // Level is written only when that error is OK; in every other case the caller's
                // value is left unchanged.
                if (ball.Deviceport.Status == SolrodorPortStatus.On)
                {   // Ballast ist am Netz.
                    device.Error = ball.BallastError;
                    if (device.Error == SolrodorBallastError.NoError)
                    {   // Wert lesen.
                        device.Level = ball.Status;
                    }

                }
                else // Ballast nicht am Netz.
                    device.Error = SolrodorBallastError.DeviceCommunication;

            }
            else // Ballast nicht vorhanden.
                device.Error = SolrodorBallastError.Missing;
        }

        /// <summary>
        /// SetLevel.
        /// Setzt die Ausgangsleistung (aktuelle Leistung, nicht Standby Leistung).
        /// (ACB,CCB,TAB)
        /// Ruft für das übergebene Ballast Id Current-Level.
        ///   
        /// </summary>
        /// <param name="device">Ballastsummary</param>
        public void SetLevel(ISyrovioBallastStatus device)
        {
            // Ballast auf dem Koppler suchen.
            Ballast ball = _device.FindBallast(device.Id);
            // Same checks as ReadCurrentLevel, but the level flows from the caller into the
            // ballast.
            if (ball != null)
            {
                // The 40 ms pause delays every set, including failing ones. Any exception in this
                // block, including one from RefreshView, is reported as DeviceCommunication
                // instead of propagating.
                try
                {
                    Thread.Sleep(40);
                    // Ballast ist am Netz.
                    if (ball.Deviceport.Status == SolrodorPortStatus.On)
                    {
                        // Wenn der Ballast nicht existiert, kommt hier nicht hin.
                        // Ein defekter Ballast mit Status != Ok, wird ja noch gefunden.
                        device.Error = ball.BallastError;
                        if (device.Error == SolrodorBallastError.NoError)
                        {   // Wert setzen.
                            // The view refresh below runs for every ballast that was found,
                            // whether or not a value was written.
                            ball.Status = device.Level;
                        }
                    }
                    else // Ballast nicht am Netz.
                        device.Error = SolrodorBallastError.DeviceCommunication;
                    // Leucht-LED im Graphen blinkt bei Aenderung.
                    _device.RefreshView();
                }
                catch (Exception)
                {
                    // Einen Kommunikationsfehler simulieren.
                    device.Error = SolrodorBallastError.DeviceCommunication;
                }
            }
            else // Ballast nicht da.
                device.Error = SolrodorBallastError.Missing;
        }

        /// <summary>
        /// SensorEvent.
        /// Wird gefeuert, wenn ein Event beim Sensor abgegriffen wird.
        /// </summary>
        public event SensorEventDelegate SensorEvent;

        /// <summary>
        /// StartEventReceiving.
        /// Bereitet das PC-Interface vor, damit im Interrupt-Modus vom PC
        /// empfangene Events an das Event SyrovioIdentify.SensorEvent geleitet wird.
        /// </summary>
        public void StartEventReceiving()
        {
            // Blocks the caller for two seconds. The current value of SensorEvent is copied at
            // this moment, so handlers added or removed afterwards do not reach Coupler until this
            // method is called again. The delegate is assigned before firing is switched on.
            Thread.Sleep(2000);
            // Feuert die Trigger für alle.
            Coupler.SensorEventDelegate = SensorEvent;
            Coupler.FireEvents = true;
        }

        /// <summary>
        /// StopEventReceiving.
        /// Bereitet das PC-Interface vor, damit an diese Klasse für das Event SensorEvent
        /// keine Events ab.
        /// </summary>
        public void StopEventReceiving()
        {
            // Blocks for three seconds, then switches firing off before clearing the delegate, the
            // reverse of the start order.
            Thread.Sleep(3000);
            // Stoppt die Fire-Events. Kein Event mehr vorhanden.
            Coupler.FireEvents = false;
            Coupler.SensorEventDelegate = null;
        }

        /// <summary>
        /// ReadSensorLed.
        /// Liest den Led-Ansteue-Durchgang für den Sensor.
        /// </summary>
        public void ReadSensorLed(ISyrovioSensorStatus device)
        {
            // Unlike the ballast methods, a missing coupler, device or port is reported as
            // DeviceCommunication, not as missing.
            Coupler coupler = _device.FindCoupler(device.Id);
            // Daten beschaffen
            if ((coupler != null) && (coupler.Couplerdevice != null) && (coupler.Couplerdevice.Port != null))
            {   // Existierender Koppler wurde gefunden.
                if (coupler.Couplerdevice.Port.Status == SolrodorPortStatus.On)
                {
                    // The LED state is copied only when the coupler reports OK; otherwise the
                    // caller's LED value stays as it was.
                    device.Error = coupler.SensorError;
                    if (device.Error == SolrodorSensorError.NoError) // Im Fehlerfalle, muaellte man so nichts auslesen.
                    {   // Wert lesen.
                        device.LED = coupler.LED;
                    }
                }
                else // Tester nicht am Netz.
                    device.Error = SolrodorSensorError.DeviceCommunication;
            }
            else // Tester nicht vorhanden.
                device.Error = SolrodorSensorError.DeviceCommunication;
        }

        /// <summary>
        /// SetSensorLed.
        /// Setzt den Led-Ansteue-Durchgang für den Sensor.
        /// </summary>
        public void SetSensorLed(ISyrovioSensorStatus device)
        {
            Coupler coupler = _device.FindCoupler(device.Id);
            // Daten beschaffen
            if ((coupler != null) && (coupler.Couplerdevice != null) && (coupler.Couplerdevice.Port != null))
            {   // Existierender Koppler wurde gefunden.
                // Exceptions from the write or from the view refresh become DeviceCommunication;
                // the refresh runs for every coupler that was found.
                try
                {
                    if (coupler.Couplerdevice.Port.Status == SolrodorPortStatus.On)
                    {
                        device.Error = coupler.SensorError;
                        if (device.Error == SolrodorSensorError.NoError)
                        {   // Wert setzen.
                            coupler.LED = device.LED;
                        }
                    }
                    else // Tester nicht am Netz.
                        device.Error = SolrodorSensorError.DeviceCommunication;
                    // Leucht-LED im Graphen blinkt bei Aenderung.
                    _device.RefreshView();
                }
                catch (Exception)
                {
                    // Einen Kommunikationsfehler simulieren.
                    device.Error = SolrodorSensorError.DeviceCommunication;
                }
            }
            else // Koppler nicht vorhanden.
                device.Error = SolrodorSensorError.DeviceCommunication;
        }

        /// <summary>
        /// StartIdentify.
        /// Wechselt in den Innentest.
        /// </summary>
        public void StartIdentify()
        {
        }

        /// <summary>
        /// StopIdentify.
        /// Verlässt den Innentest.
        /// </summary>
        public void StopIdentify()
        {
        }
    }
}
