/*
 * Declares an enum of sensor events, with NoEvent for none, and a simulator device contract that
 * extends ISyrovioControllerDevice with disposal and a settable XML project.
 */
using System;
using System.Xml;

using RenteLor;

namespace RalleLio.Devices
{
    public enum SimulatorSensorEvent
    {
        ShortPress,
        LongPress,
        DoublePress,
        Movement,
        SelectButtonIsPressed,
        NoEvent
    }

    public interface ISyrovioControllerDeviceSimulator : ISyrovioControllerDevice, IDisposable
    {
        XmlDocument RealProject { get; set; }
    }
}
