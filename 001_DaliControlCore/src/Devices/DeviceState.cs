/*
 * Holds a device's status flags (projected, downloaded, identified, disabled, not present, general
 * error, power on) packed into one private bit set. Every property reads or writes a single bit
 * through GetBit and SetBit, and every write calls a virtual hook that subclasses can override to
 * react to changes. Equality and hashing compare the whole bit set, so two states are equal
 * exactly when all seven flags match.
 */
using System;
using System.ComponentModel;
using System.Text;

namespace DaliControl.Core.Devices
{
    public class DeviceState : IEquatable<DeviceState>
    {
        /// <summary>
        /// Each member owns one distinct bit, so any combination fits in one value; None means
        /// every flag is clear.
        /// </summary>
        [Flags]
        private enum BitFlags
        {
            None = 0,
            Projected = 1 << 0,
            Downloaded = 1 << 1,
            Identified = 1 << 2,
            Disabled = 1 << 3,
            Error_NotPresent = 1 << 4,
            Error_General = 1 << 5,
            PowerOn = 1<<6
        }

        /// <summary>
        /// Starts as None, so flags no constructor sets, such as Downloaded and PowerOn, read as
        /// false.
        /// </summary>
        private BitFlags _flags;

        /// <summary>
        /// Use this constructor to set default values for the flags.
        /// </summary>
        /// <param name="projected">If true, then projected, else unprojected (default true)</param>
        public DeviceState(bool projected)
        {
            // default values
            Identified = false;
            // Each assignment goes through SetBit and so calls OnBitChanged; an overriding
            // subclass sees these calls while the object is still being constructed.
            Projected = projected;
            Error_General = false;
            Error_NotPresent = false;
            Disabled = false;
        }

        /// <summary>
        /// Use this constructor to set default values for the flags.
        /// </summary>
        public DeviceState()
        {
            // default values
            Identified = false;
            // Same defaults as the other constructor with Projected fixed to true; the false
            // assignments only repeat the None starting value but still raise OnBitChanged.
            Projected = true;
            Error_General = false;
            Error_NotPresent = false;
            Disabled = false;
        }

        /// <summary>
        /// Create a new sate instance as copy of this special instance.
        /// </summary>
        /// <param name="other"></param>
        public DeviceState(DeviceState other)
        {
            // A null source leaves every flag clear; otherwise the whole bit set is copied at
            // once, without calling OnBitChanged.
            if (other != null)
            {
                _flags = other._flags;
            }
        }

        /// <summary>
        /// Test for equals with another device
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Null and objects of other types give false; a DeviceState is compared by its flags
            // through the typed overload.
            if (obj is DeviceState == false)
            {
                return false;
            }
            return this.Equals((DeviceState)obj);
        }

        /// <summary>
        /// Calculate hash 
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hashes only the bit set, matching Equals, so equal states hash alike.
            return _flags.GetHashCode();
        }

        // notifies about change, can be overridden by subclasses
        protected virtual void OnBitChanged()
        {
        }



        // gets the value of the wished bit
        private bool GetBit(BitFlags flag)
        {
            // True when the flag's bit is set; for example with flags 9 (Projected and Disabled),
            // asking for Disabled (8) gives 9 & 8 = 8, so true.
            return (_flags & flag) != 0;
        }
        // sets the value of the wished bit
        private void SetBit(BitFlags flag, bool value)
        {
            // Clears the bit, then ORs it back in only when value is true; for flags 9, clearing
            // Disabled gives (9 & ~8) | 0 = 1. OnBitChanged runs on every call, even when the bit
            // does not change.
            _flags = (_flags & ~flag) | (value ? flag : 0);
            OnBitChanged();
        }

        ///<summary>
        /// Device loaded from device (asi, usb, e
        /// </summary>
        ///<remarks>
        /// 0 when not projected, otherwise 1 
        ///
        /// In der Projektansicht steht dann "nicht projektiert"
        /// </remarks>
        [Category("DeviceState")]
        public bool Projected
        {
            get { return GetBit(BitFlags.Projected); }
            set { SetBit(BitFlags.Projected, value); }
        }

        /// <summary>
        /// Device is downloaded.
        /// </summary>
        /// <remarks>
        /// 0 when not downloaded
        /// 
        /// Eine Art Betriebsbereitschaft. (kennt Adresse etc...)
        /// </remarks>
        [Category("DeviceState")]
        public bool Downloaded
        {
            get { return GetBit(BitFlags.Downloaded); }
            set { SetBit(BitFlags.Downloaded, value); }
        }
        // set when Id, Adress or Groups are challenged *and* read correctly (and not set before). Reset after a download
        /// <summary>
        /// Device is identified
        /// </summary>
        /// <remarks>
        /// 0 when Id, Adress or Groups are not read or read with error.
        /// To show in project view
        /// </remarks>
        [Category("DeviceState")]
        public bool Identified
        {
            get { return GetBit(BitFlags.Identified); }
            set { SetBit(BitFlags.Identified, value); }
        }
        // Controlgear is temporarily disabled (like "ignore" in DaliConfig)
        // this flag is not shown in projekt view! (Since my "flags" src branch this might be shown by a synthetic state in the project view)
        /// <summary>
        /// Device is disabled
        /// </summary>
        /// <remarks>
        /// Controlgear is temporarily disabled (like "ignore" in DaliConfig)
        /// this flag is not shown in projekt view! (Since my "flags" src branch this might be shown by a synthetic state in the project view)
        /// </remarks>
        [Category("DeviceState")]
        public bool Disabled
        {
            get { return GetBit(BitFlags.Disabled); }
            set { SetBit(BitFlags.Disabled, value); }
        }
        /// <summary>
        /// Device has a general error
        /// </summary>
        /// <remarks>
        /// general device error (controlgear failure)
        /// (when unset (0) the device is ok)
        /// </remarks>
        [Category("DeviceState")]
        public bool Error_General
        {
            get { return GetBit(BitFlags.Error_General); }
            set { SetBit(BitFlags.Error_General, value); }
        }
        /// <summary>
        /// Device is not present
        /// </summary>
        /// <remarks>
        ///  when projected but phantom
        ///  in der Projektansicht steht dann "nicht vorhanden"
        /// </remarks>
        [Category("DeviceState")]
        public bool Error_NotPresent
        {
            get { return GetBit(BitFlags.Error_NotPresent); }
            set { SetBit(BitFlags.Error_NotPresent, value); }
        }
        ///<summary>
        /// Device is on / off
        /// </summary>
        [Category("DeviceState")]
        public bool PowerOn
        {
            get { return GetBit(BitFlags.PowerOn); }
            set { SetBit(BitFlags.PowerOn, value); }
        }

        /// <summary>
        /// Presentation wichtig...
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder txt = new StringBuilder();

            // Lists all seven flags in a fixed order as their bool values, for display.
            txt.AppendFormat("Projected-{0}/Downloaded-{1}/Identified-{2}/Disabled{3}/Error_General-{4}/Error_NotPresent{5}/PowerOn{6}",
                Projected, Downloaded, Identified, Disabled, Error_General, Error_NotPresent, PowerOn);

            return txt.ToString();
        }


        ///<summary>
        /// Test for equality
        ///</summary>
        public bool Equals(DeviceState other)
        {
            // Casting to object makes this a plain reference check for null.
            if ((object)other == null)
            {
                return false;
            }
            // Flags are compared as one value, so states differing in any single bit are unequal.
            if (_flags != other._flags)
            {
                return false;
            }
            return true;
        }
    }
}
