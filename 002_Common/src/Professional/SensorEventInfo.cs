/*
 * Holds the identity and event of a sensor report as plain read-write properties. Id starts empty,
 * and Port and Address start at -1 until a caller assigns them; Event starts at the enum's default
 * value.
 */
using System;
using RenteLor;

namespace Professional
{
    public class SensorEventInfo : ISensorEventInfo
    {
        #region attributes

        private String id = "";
        private Int32 port = -1;
        private Int32 address = -1;
        private SensorEvent sensorEvent;

        #endregion


        public String Id
        {
            get {return id;}
            set { id = value; }
        }

        public Int32 Port
        {
            get {return port;}
            set { port = value; }
        }

        public Int32 Address
        {
            get {return address;}
            set { address = value; }
        }

        public SensorEvent Event
        {
            get { return sensorEvent; }
            set { sensorEvent = value; }
        }
    }
}
