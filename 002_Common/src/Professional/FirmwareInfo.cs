/*
 * Holds firmware details that the firmware update class fills, either from a loaded update file or
 * from the connected device. Every property is a plain read-write pair with no checks. Size starts
 * at 0 and the date at the moment of creation, so these values remain when a caller sets only
 * version, hardware and product.
 */
using System;
using RenteLor;

namespace Professional
{
    public class FirmwareInfo : ISyrovioFirmwareInfo
    {
        #region attributes

        private String name;
        private Int32 size = 0;
        /// <summary>
        /// Takes the local clock time at construction, not a value read from the file or the
        /// device.
        /// </summary>
        private DateTime dateTime = DateTime.Now;
        private String version;
        private Hardware hardware;
        private Product product;

        #endregion

        #region ISyrovioFirmwareInfo Members

        public DateTime FirmwareUpdateDate
        {
          get
          {
            return dateTime;
          }
          set
          {
            dateTime = value;
          }
        }

        public String FirmwareUpdateName
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public Int32 FirmwareUpdateSize
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

       public String FirmwareUpdateVersion
       {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }

       public Hardware Hardware
       {
           get
           {
               return hardware;
           }
           set
           {
               hardware = value;
           }
       }

       public Product Product
       {
           get
           {
               return product;
           }
           set
           {
               product = value;
           }
       }

        #endregion
    }
}
