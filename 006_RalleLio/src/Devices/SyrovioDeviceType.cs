/*
 * Wraps an eDeviceType value so it can carry a localized display name and be compared with either
 * another wrapper or a bare enum value. Every comparison, including Equals and GetHashCode, goes
 * by the wrapped enum alone. Two separate instances for the same type are therefore equal and hash
 * alike.
 */
using System;
using RenteLor;
using RalleLio.Properties;

namespace RalleLio.Devices
{

    class SyrovioDeviceType
    {
        private eDeviceType _device;

        /// <summary>
        /// Hält die Namen der einzelnen SyrovioDevices in der Reihenfolge des enm eDeviceType
        /// bereit.
        /// </summary>
        private static readonly String [] _deviceNames =    {
                                                                Resources.ResourceManager.GetString("DevTypeNameBallast"),         
                                                                Resources.ResourceManager.GetString("DevTypeNameCoupler")
                                                            };
        public SyrovioDeviceType(eDeviceType device)
        {
            _device = device;
        }

        public eDeviceType DeviceType
        {
            get
            {
                return _device;
            }
            set
            {
                _device = value;
            }
        }

        public String DeviceText
        {
            get
            {
                // The enum's integer value indexes the name table, so the table must follow
                // eDeviceType's order: the first entry is the ballast name and the second the
                // coupler name. The names are read from resources once, when the static field is
                // initialized, so a later culture change is not reflected.
                return _deviceNames[(int)_device];
            }
        }

        /// <summary>
        /// The == and != overloads read _device from each wrapper operand, so every wrapper passed
        /// to them must be non-null.
        /// </summary>
        public static bool operator == (SyrovioDeviceType a, SyrovioDeviceType b)
        {
            return a._device == b._device;
        }

        public static bool operator == (SyrovioDeviceType a, eDeviceType b)
        {
            return a._device == b;
        }
        public static bool operator == (eDeviceType a, SyrovioDeviceType b)
        {
            return a == b._device;
        }

        public static bool operator != (SyrovioDeviceType a, SyrovioDeviceType b)
        {
            return !(a._device == b._device);
        }

        public static bool operator != (SyrovioDeviceType a, eDeviceType b)
        {
            return !(a._device == b);
        }
        public static bool operator != (eDeviceType a, SyrovioDeviceType b)
        {
            return !(a == b._device);
        }

        public override int GetHashCode()
        {
            return _device.GetHashCode();
        }

        /// <summary>
        /// Returns false for null or for any object that is not a SyrovioDeviceType, including a
        /// bare eDeviceType.
        /// </summary>
        public override bool Equals(Object obj)
        {
            SyrovioDeviceType other = obj as SyrovioDeviceType;
            if (Object.ReferenceEquals(other, null))
            {
                return false;
            }

            return _device == other._device;
        }
    }
}
